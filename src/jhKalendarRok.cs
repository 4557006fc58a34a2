/*
 * Draws one year as twelve month grids in a WinForms control, with months running down three row
 * bands and then across four column bands; the user can pick a day, step the year and see holiday
 * and name-day tooltips. On each paint, CountSizes first cuts the client area into a 25-row by
 * 31-column grid of cell rectangles and fits a font size to the smallest cell. DrawDays then fills
 * the cells and records which date and holidays sit in each rectangle, and DrawGrid outlines every
 * rectangle last. The mouse handlers look cells up in those rectangle-keyed tables, so they
 * reflect only the most recent paint. Two timers move today's date at midnight and call
 * Liturgie.SetYear when Liturgie.CheckYear reports a change for the shown year.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Drawing2D;

namespace NorreTec
{
    public class jhKalendarRok : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Four month bands of 7 day columns each, separated by the empty gap columns 7, 15 and 23:
        /// 4 × 8 − 1 = 31.
        /// </summary>
        private const int MaxCols = 31;
        /// <summary>
        /// One top strip for the year buttons plus three month bands of 8 rows each (title, weekday
        /// header, six week rows): 1 + 3 × 8 = 25.
        /// </summary>
        private const int MaxRows = 25;
        private System.Windows.Forms.Button buttonLeft;
        private System.Windows.Forms.Button buttonRight;

        /// <summary>
        /// Hour seen at the previous timer1 tick; a change to hour 0 marks midnight.
        /// </summary>
        private int LastHour = DateTime.Now.Hour;
        private Timer timer1;
        private ToolTip tooltip = new System.Windows.Forms.ToolTip();
        private int[] ColSizes = new int[MaxCols];
        private int[] RowSizes = new int[MaxRows];
        /// <summary>
        /// Cell rectangles indexed [row, col] and rebuilt by CountSizes; gap columns and the
        /// non-first cells of title rows are never assigned, so they keep Rectangle.Empty.
        /// </summary>
        private System.Drawing.Rectangle[,] Rects = new System.Drawing.Rectangle[MaxRows, MaxCols];
        private string[] Dny = new string[7] { DayOfWeek.Monday.ToString(), DayOfWeek.Tuesday.ToString(), DayOfWeek.Wednesday.ToString(), DayOfWeek.Thursday.ToString(), DayOfWeek.Friday.ToString(), DayOfWeek.Saturday.ToString(), DayOfWeek.Sunday.ToString() };
        /// <summary>
        /// Two-letter English weekday abbreviations, Monday first; DrawDays compares them with "Sa"
        /// and "Su" before passing them to Translate.T for display.
        /// </summary>
        private string[] DnyShort = new string[7] { DayOfWeek.Monday.ToString().Substring(0, 2), DayOfWeek.Tuesday.ToString().Substring(0, 2), DayOfWeek.Wednesday.ToString().Substring(0, 2), DayOfWeek.Thursday.ToString().Substring(0, 2), DayOfWeek.Friday.ToString().Substring(0, 2), DayOfWeek.Saturday.ToString().Substring(0, 2), DayOfWeek.Sunday.ToString().Substring(0, 2) };
        /// <summary>
        /// English month names, index 0 for January, translated at paint time.
        /// </summary>
        private string[] Mesice = new string[12] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        /// <summary>
        /// Cleared and refilled on every DrawDays pass, these tables map a day's cell Rectangle to
        /// its holiday entries, and AktualniDny maps it to its date; Rectangle compares by value,
        /// so the mouse handlers find entries by using the rectangles read back from Rects.
        /// </summary>
        private Hashtable AktualniStatniSvatky = new Hashtable();
        private Hashtable AktualniKrestanskySvatky = new Hashtable();
        private Hashtable AktualniLidskySvatky = new Hashtable();
        private Hashtable AktualniDny = new Hashtable();
        private int m_FontSize = 12;
        private int rWidth = 0, rHeight = 0, LastYear = -1;
        /// <summary>
        /// SetCurrPos is set by SelectDay; the next paint moves the mouse pointer to the centre of
        /// the selected cell and clears the flag.
        /// </summary>
        private bool SetCurrPos = false, m_DrawNames = false, m_ShowButtons = true;
        private IContainer components = null;
        private Color m_GridColor = Color.Black;
        private Color m_TodayBackColor = Color.LightBlue;
        private Color m_SelectedBackColor = Color.Gray;
        private Color m_NormalBackColor = Color.White;
        private Color m_SobotaBackColor = Color.LightBlue;
        private Color m_NedeleBackColor = Color.LightSalmon;
        private Color m_DnesBackColor = Color.LightSkyBlue;
        private Color m_StatniSvatekBackColor = Color.White;
        private Color m_KrestSvatekBackColor = Color.White;
        private Color m_NormalForeColor = Color.Black;
        private Color m_SobotaForeColor = Color.Black;
        private Color m_NedeleForeColor = Color.Black;
        private Color m_DnesForeColor = Color.Black;
        private Color m_StatniSvatekForeColor = Color.Green;
        private Color m_KrestSvatekForeColor = Color.Salmon;
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// Only its year is used when painting; it decides which year is shown.
        /// </summary>
        private DateTime m_StartDate = DateTime.Now;
        /// <summary>
        /// Set at construction and moved forward only by timer1 at midnight.
        /// </summary>
        private DateTime m_Today = DateTime.Now;
        private DateTime m_SelectedDay = DateTime.Now;
        /// <summary>
        /// Invoked with the new date after a click selects a day; SelectDay does not raise it.
        /// </summary>
        public SelectionChanged SelectionWasChanged = null;
        /// <summary>
        /// Invoked by timer1 after midnight with the new today's date.
        /// </summary>
        public SelectionChanged TodayWasChanged = null;

        public jhKalendarRok()
        {
            // Calls KrestanskejSvatek.Read with the current year (m_SelectedDay starts as
            // DateTime.Now) before any paint looks up Christian holidays.
            KrestanskejSvatek.Read(m_SelectedDay.Year);
            this.DoubleBuffered = true; // Tohle by vyřešilo divné přeblikávání
            this.InitializeComponent();
        }
        /// <summary>
        /// Repaints the control and its buttons, so month and weekday names pass through
        /// Translate.T again.
        /// </summary>
        public void SetTexts()
        {
            this.Invalidate(true);
        }
        /// <summary>
        /// Read on every paint; when false, both year buttons are hidden.
        /// </summary>
        public bool ShowButtons { get { return this.m_ShowButtons; } set { this.m_ShowButtons = value; } }
        public bool DrawNames { get { return this.m_DrawNames; } set { this.m_DrawNames = value; } }
        /// <summary>
        /// CountSizes overwrites this on every paint, so a value assigned from outside lasts only
        /// until the next repaint.
        /// </summary>
        public int FontSize { get { return this.m_FontSize; } set { this.m_FontSize = value; } }
        private DateTime StartDate { get { return m_StartDate; } set { m_StartDate = value; } }
        private DateTime Today { get { return m_Today; } set { m_Today = value; } }
        private DateTime SelectedDay { get { return m_SelectedDay; } set { m_SelectedDay = value; } }
        /// <summary>
        /// The colour setters do not repaint; new values appear on the next paint.
        /// </summary>
        public Color GridColor { get { return m_GridColor; } set { m_GridColor = value; } }
        public Color NormalBackColor { get { return m_NormalBackColor; } set { m_NormalBackColor = value; } }
        public Color SelectedBackColor { get { return m_SelectedBackColor; } set { m_SelectedBackColor = value; } }
        public Color TodayBackColor { get { return m_TodayBackColor; } set { m_TodayBackColor = value; } }
        public Color SobotaBackColor { get { return m_SobotaBackColor; } set { m_SobotaBackColor = value; } }
        public Color NedeleBackColor { get { return m_NedeleBackColor; } set { m_NedeleBackColor = value; } }
        public Color DnesBackColor { get { return m_DnesBackColor; } set { m_DnesBackColor = value; } }
        public Color StatniSvatekBackColor { get { return m_StatniSvatekBackColor; } set { m_StatniSvatekBackColor = value; } }
        public Color KrestSvatekBackColor { get { return m_KrestSvatekBackColor; } set { m_KrestSvatekBackColor = value; } }
        public Color NormalForeColor { get { return m_NormalForeColor; } set { m_NormalForeColor = value; } }
        public Color SobotaForeColor { get { return m_SobotaForeColor; } set { m_SobotaForeColor = value; } }
        public Color NedeleForeColor { get { return m_NedeleForeColor; } set { m_NedeleForeColor = value; } }
        public Color DnesForeColor { get { return m_DnesForeColor; } set { m_DnesForeColor = value; } }
        public Color StatniSvatekForeColor { get { return m_StatniSvatekForeColor; } set { m_StatniSvatekForeColor = value; } }
        public Color KrestSvatekForeColor { get { return m_KrestSvatekForeColor; } set { m_KrestSvatekForeColor = value; } }

        /// <summary>
        /// Nastavi na dany den
        /// </summary>
        public void SelectDay(DateTime dt)
        {
            // The comparison includes the time of day. The year of dt becomes the shown year, and
            // the new highlight and cursor jump appear on the next paint, because nothing here
            // invalidates.
            if (this.SelectedDay != dt)
            {
                this.SetCurrPos = true;

                this.StartDate = dt;
                this.SelectedDay = dt;
            }
        }
        /// <summary>
        /// Nejaky den
        /// </summary>
        public DateTime GetToday()
        {
            return this.Today;
        }
        public DateTime GetSelected()
        {
            return this.SelectedDay;
        }
        /// <summary>
        /// Prepocita velikosti
        /// </summary>
        private void CountSizes()
        {
            // Every column gets the same whole-pixel width and every row the same height: e.g.
            // Width 321 gives 3.2 × (100 / 31) ≈ 10.32, truncated to 10, so 31 columns fill 310
            // px; the designer height 174 gives 1.73 × 4 = 6.92 → 6, so 25 rows fill 150 px.
            double PomWidth = (this.Width - 1) / 100.0, PomHeight = (this.Height - 1) / 100.0;

            this.rWidth = 0;
            this.rHeight = 0;

            for (int zz = 0; zz < MaxCols; zz++)
            {
                this.ColSizes[zz] = (int)(100.0 / MaxCols * PomWidth);

                this.rWidth += this.ColSizes[zz];
            }

            for (int zz = 0; zz < MaxRows; zz++)
            {
                this.RowSizes[zz] = (int)(100.0 / MaxRows * PomHeight);

                this.rHeight += this.RowSizes[zz];
            }

            int PomX = 0, PomY = 0;
            // Starts high and is lowered to the size that fits the smallest cell.
            this.FontSize = 100;

            for (int c = 0; c < MaxCols; c++)
            {
                PomY = 0;
                for (int r = 0; r < MaxRows; r++)
                {
                    // Row 0 is one strip as wide as all the columns together and is stored
                    // identically in every column; it holds the year buttons.
                    if (r == 0) // Den v tydnu
                        this.Rects[r, c] = new System.Drawing.Rectangle(0, 0, this.rWidth, this.RowSizes[0]);
                    else
                    {
                        // Rows 1, 9 and 17 are month titles: only columns 0, 8, 16 and 24 get a
                        // rectangle, seven columns wide. On other rows every column except the
                        // gaps 7, 15 and 23 gets its own cell.
                        if (((r - 1) % 8) == 0) // Den v tydnu od Pondeli
                        {
                            if ((c % 8) == 0) // miste textu Mesic
                                this.Rects[r, c] = new System.Drawing.Rectangle(PomX, PomY, this.ColSizes[c] * 7, this.RowSizes[0]);
                        }
                        else if (((c + 1) % 8) != 0)
                            this.Rects[r, c] = new System.Drawing.Rectangle(PomX, PomY, this.ColSizes[c], this.RowSizes[r]);
                    }
                    
                    // Advanced for every row, including rows without a rectangle, so positions
                    // stay aligned with the row sizes.
                    PomY = PomY + this.RowSizes[r];

                    // Limited by height minus 2 and width / 2.3 minus 2: e.g. 10 × 6 px cells give
                    // min(4, 2.35 → 2) = 2, which the floor below raises to 6.
                    if (this.Rects[r,c].Height > 0)
                        this.FontSize = Math.Min(this.FontSize, this.Rects[r, c].Height - 2);
                    if (this.Rects[r,c].Width > 0)
                        this.FontSize = Math.Min(this.FontSize, (int)((this.Rects[r, c].Width / 2.3) - 2));
                }

                PomX = PomX + this.ColSizes[c];
            }

            if (this.FontSize < 6)
                this.FontSize = 6;

        }
        /// <summary>
        /// Vykreslí mřížku kalendáře
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            Pen p = new Pen(this.GridColor);

            // Outlines every entry of Rects, empty ones included; Paint calls this after DrawDays,
            // so the lines lie on top of the fills.
            for (int c = 0; c < MaxCols; c++)
                for (int r = 0; r < MaxRows; r++)
                    g.DrawRectangle(p, this.Rects[r, c]);
            p.Dispose();
        }

        private void DrawDays(Graphics g)
        {
            // Any exception stops the remaining days from being painted in this pass and is
            // discarded; entries already recorded in the tables remain usable.
            try
            {
                // Cleared first, so cells from a previous year or size no longer answer the mouse
                // handlers.
                this.AktualniStatniSvatky.Clear();
                this.AktualniKrestanskySvatky.Clear();
                this.AktualniLidskySvatky.Clear();
                this.AktualniDny.Clear();

                SolidBrush sbNormalForeColor = new SolidBrush(this.NormalForeColor);
                SolidBrush sbSobotaForeColor = new SolidBrush(this.SobotaForeColor);
                SolidBrush sbNedeleForeColor = new SolidBrush(this.NedeleForeColor);
                SolidBrush sbDnesForeColor = new SolidBrush(this.DnesForeColor);
                SolidBrush sbKrestSvatekForeColor = new SolidBrush(this.KrestSvatekForeColor);
                SolidBrush sbStatniSvatekForeColor = new SolidBrush(this.StatniSvatekForeColor);
                
                SolidBrush sbNormalBackColor = new SolidBrush(this.NormalBackColor);
                SolidBrush sbSobotaBackColor = new SolidBrush(this.SobotaBackColor);
                SolidBrush sbNedeleBackColor = new SolidBrush(this.NedeleBackColor);
                SolidBrush sbDnesBackColor = new SolidBrush(this.DnesBackColor);
                SolidBrush sbKrestSvatekBackColor = new SolidBrush(this.KrestSvatekBackColor);
                SolidBrush sbStatniSvatekBackColor = new SolidBrush(this.StatniSvatekBackColor);
                SolidBrush sbTodayBackColor = new SolidBrush(this.TodayBackColor);
                                
                StringFormat SF = new StringFormat();
                SF.Alignment = StringAlignment.Center;
                SF.LineAlignment = StringAlignment.Center;
                // Bold italic header font at the size CountSizes computed.
                Font fnt = new Font(this.Font.Name, this.m_FontSize, FontStyle.Bold | FontStyle.Italic);
                
                for (int t = 0; t < 12; t++)
                {
                    // Row 2, 10 or 18: the weekday header under each title row.
                    int Row = 2 + (t % 3) * 8;

                    for (int r = 0; r < 7; r++)
                    {
                        // Since t % 3 and t % 4 together take all 12 combinations for t = 0..11,
                        // every one of the twelve headers is painted exactly once.
                        int Col = r + (t % 4) * 8;

                        // Weekend cells are found by the untranslated abbreviation, so their
                        // colours follow the day and not the displayed text.
                        if (DnyShort[r] == "Sa")
                        {
                            g.FillRectangle(sbSobotaBackColor, this.Rects[Row, Col]);
                            g.DrawString(Translate.T(DnyShort[r]), fnt, sbSobotaForeColor, new RectangleF(this.Rects[Row, Col].X, this.Rects[Row, Col].Y, this.Rects[Row, Col].Width, this.Rects[Row, Col].Height), SF);
                        }
                        else if (DnyShort[r] == "Su")
                        {
                            g.FillRectangle(sbNedeleBackColor, this.Rects[Row, Col]);
                            g.DrawString(Translate.T(DnyShort[r]), fnt, sbNedeleForeColor, new RectangleF(this.Rects[Row, Col].X, this.Rects[Row, Col].Y, this.Rects[Row, Col].Width, this.Rects[Row, Col].Height), SF);
                        }
                        else
                        {
                            g.FillRectangle(sbNormalBackColor, this.Rects[Row, Col]);
                            g.DrawString(Translate.T(DnyShort[r]), fnt, sbNormalForeColor, new RectangleF(this.Rects[Row, Col].X, this.Rects[Row, Col].Y, this.Rects[Row, Col].Width, this.Rects[Row, Col].Height), SF);
                        }
                    }
                }

                // fnt is reused for month titles, day numbers and the buttons; the other two are
                // for name-day text. E.g. FontSize 12 gives about 10.9, 3.75 and 2, and the last
                // divides as integers before the cast.
                fnt = new Font(this.Font.Name, this.m_FontSize / 1.1f);
                Font font_Maly = new Font(this.Font.Name, this.m_FontSize / 3.2f);
                Font font_Jmeno = new Font(this.Font.Name, (float)(this.m_FontSize / 5));
                if (this.ShowButtons)
                {
                    this.buttonLeft.Font = fnt;
                    this.buttonRight.Font = fnt;
                    // Keeps the right button 3 px from the right end of the top strip, whose width
                    // follows the control width.
                    this.buttonRight.Location = new Point(this.Rects[0, 0].Width - this.buttonRight.Width - 3, this.buttonRight.Location.Y);
                    this.buttonLeft.Visible = true;
                    this.buttonRight.Visible = true;
                }
                else
                {
                    this.buttonLeft.Visible = false;
                    this.buttonRight.Visible = false;
                }

                // c is the month index 0–11: January sits at row 1, column 0, April at row 1,
                // column 8, and December at row 17, column 24.
                for (int c = 0; c < 12; c++)
                {
                    int Row = 1 + (c % 3) * 8, Col = (c / 3) * 8;
                    // DenStart walks through every day of the month at midnight; its Day equals r.
                    DateTime DenStart = new DateTime(this.m_StartDate.Year, c + 1, 1);

                    g.DrawString(Translate.T(Mesice[c]) + " " + DenStart.Year.ToString(), fnt, sbNormalForeColor, new RectangleF(Rects[(c % 3) * 8 + 1, (c / 3) * 8].X, this.Rects[(c % 3) * 8 + 1, (c / 3) * 8].Y, this.Rects[(c % 3) * 8 + 1, (c / 3) * 8].Width, this.Rects[(c % 3) * 8 + 1, (c / 3) * 8].Height), SF);

                    for (int r = 1; r <= DateTime.DaysInMonth(this.m_StartDate.Year, c + 1); r++)
                    {
                        int DenVTydnu = 0;
                        Brush sb = sbNormalBackColor, sbs = sbNormalForeColor;
                        Color dbc = NormalBackColor;

                        // Maps DayOfWeek to a Monday-first column offset 0–6 and picks the weekend
                        // colours; dbc keeps the background colour for the selection hatch.
                        switch (DenStart.DayOfWeek)
                        {
                            case DayOfWeek.Monday: DenVTydnu = 0; break;
                            case DayOfWeek.Tuesday: DenVTydnu = 1; break;
                            case DayOfWeek.Wednesday: DenVTydnu = 2; break;
                            case DayOfWeek.Thursday: DenVTydnu = 3; break;
                            case DayOfWeek.Friday: DenVTydnu = 4; break;
                            case DayOfWeek.Saturday: DenVTydnu = 5; sb = sbSobotaBackColor; sbs = sbSobotaForeColor; dbc = SobotaBackColor; break;
                            case DayOfWeek.Sunday: DenVTydnu = 6; sb = sbNedeleBackColor; sbs = sbNedeleForeColor; dbc = NedeleBackColor; break;
                        }
                        // Week row below the title row, from 2 to 7. If a month starts on Sunday,
                        // day 1 gives (1 + 1 − 2) / 7 = 0 → 2, day 2, a Monday, gives (2 + 7 − 2)
                        // / 7 = 1 → 3, and day 31, a Tuesday, gives (31 + 6 − 2) / 7 = 5 → 7, the
                        // band's last row.
                        int radek = 2 + (DenStart.Day + (7 - DenVTydnu) - 2) / 7;
                        bool SetStatniSvFontColor = false;
                        // A state holiday switches the number to the state colour and is recorded
                        // for the tooltip.
                        StatniSvatek ss = StatniSvatek.Get(DenStart);

                        if (ss != null)
                        {
                            sbs = sbStatniSvatekForeColor;
                            this.AktualniStatniSvatky[this.Rects[Row + radek, Col + DenVTydnu]] = ss;
                        }

                        // A Christian holiday with a non-empty name overrides the number colour;
                        // when a state holiday is also there, SetStatniSvFontColor makes the
                        // name-day line below use the state colour.
                        KrestanskejSvatek ks = KrestanskejSvatek.Get(DenStart);
                        if (ks != null && ks.Jmeno != "")
                        {
                            if (ss != null)
                                SetStatniSvFontColor = true; // pri statnim i krestanskem svatku => svatky; cervene, inak podle statního svátku
                            sbs = sbKrestSvatekForeColor;
                            
                            this.AktualniKrestanskySvatky[this.Rects[Row + radek, Col + DenVTydnu]] = ks;
                        }

                        // Name days are recorded for the tooltip whether or not names are drawn.
                        LidskejSvatek ls = LidskejSvatek.Get(DenStart);
                        if (ls != null)
                        {
                            this.AktualniLidskySvatky[this.Rects[Row + radek, Col + DenVTydnu]] = ls;
                        }
                        
                        // Only the date parts are compared, so the time held in m_SelectedDay does
                        // not matter.
                        if (DenStart.Year == this.m_SelectedDay.Year && DenStart.Month == this.m_SelectedDay.Month && DenStart.Day == this.m_SelectedDay.Day)
                        {
                            // Diagonal stripes of the selection colour over the day's normal or
                            // weekend background.
                            HatchBrush hb = new HatchBrush(HatchStyle.ForwardDiagonal, SelectedBackColor, dbc);

                            sb = hb;

                            // A pending jump from SelectDay is done once, at the selected cell's
                            // centre in screen coordinates.
                            if (this.SetCurrPos)
                            {
                                Cursor.Position = this.PointToScreen(new Point(this.Rects[Row + radek, Col + DenVTydnu].X + this.Rects[Row + radek, Col + DenVTydnu].Width / 2, this.Rects[Row + radek, Col + DenVTydnu].Y + this.Rects[Row + radek, Col + DenVTydnu].Height / 2));
                                this.SetCurrPos = false;
                            }
                        }

                        g.FillRectangle(sb, this.Rects[Row + radek, Col + DenVTydnu]);

                        // Today's border is 5 px wide and drawn over the fill but under the day
                        // number.
                        if (DenStart.Year == this.m_Today.Year && DenStart.Month == this.m_Today.Month && DenStart.Day == this.m_Today.Day)
                        {
                            // zvýraznit dnešní den
                            dbc = TodayBackColor;
                            Pen p = new Pen(sbTodayBackColor,5.0f);
                            g.DrawRectangle(p, this.Rects[Row + radek, Col + DenVTydnu]);
                        }

                        String Jmeniny = "";
                        
                        // With names on and a name day present, the number takes the upper two
                        // thirds of the cell and the name the lower third; otherwise the number is
                        // centred in the whole cell.
                        if (this.m_DrawNames)
                        {
                            if (ls != null)
                            {
                                g.DrawString(r.ToString(), fnt, sbs, new RectangleF(this.Rects[Row + radek, Col + DenVTydnu].X, this.Rects[Row + radek, Col + DenVTydnu].Y, this.Rects[Row + radek, Col + DenVTydnu].Width, (float)(this.Rects[Row + radek, Col + DenVTydnu].Height * 2.0 / 3.0)), SF);

                                if (SetStatniSvFontColor)
                                    sbs = sbStatniSvatekForeColor;

                                Jmeniny = ls.Jmeno;
                                SizeF sz = g.MeasureString(Jmeniny, font_Maly);


                                // If the name is wider than the cell even in font_Maly, the
                                // smaller font_Jmeno is used; the text is not measured again in
                                // that font.
                                if (this.Rects[Row + radek, Col + DenVTydnu].Width < sz.Width)
                                {
                                    g.DrawString(Jmeniny, font_Jmeno, sbs, new RectangleF(this.Rects[Row + radek, Col + DenVTydnu].X, this.Rects[Row + radek, Col + DenVTydnu].Y + (float)(this.Rects[Row + radek, Col + DenVTydnu].Height * 2.0 / 3.0), this.Rects[Row + radek, Col + DenVTydnu].Width, (float)(this.Rects[Row + radek, Col + DenVTydnu].Height / 3.0)), SF);
                                }
                                else
                                {
                                    g.DrawString(Jmeniny, font_Maly, sbs, new RectangleF(this.Rects[Row + radek, Col + DenVTydnu].X, this.Rects[Row + radek, Col + DenVTydnu].Y + (float)(this.Rects[Row + radek, Col + DenVTydnu].Height * 2.0 / 3.0), this.Rects[Row + radek, Col + DenVTydnu].Width, (float)(this.Rects[Row + radek, Col + DenVTydnu].Height / 3.0)), SF);
                                }

                            }
                            else
                                g.DrawString(r.ToString(), fnt, sbs, new RectangleF(this.Rects[Row + radek, Col + DenVTydnu].X, this.Rects[Row + radek, Col + DenVTydnu].Y, this.Rects[Row + radek, Col + DenVTydnu].Width, this.Rects[Row + radek, Col + DenVTydnu].Height), SF);

                        }
                        else
                        {
                            g.DrawString(r.ToString(), fnt, sbs, new RectangleF(this.Rects[Row + radek, Col + DenVTydnu].X, this.Rects[Row + radek, Col + DenVTydnu].Y, this.Rects[Row + radek, Col + DenVTydnu].Width, this.Rects[Row + radek, Col + DenVTydnu].Height), SF);
                        }


                        // MouseDown reads this to turn a clicked rectangle back into a date.
                        this.AktualniDny[this.Rects[Row + radek, Col + DenVTydnu]] = DenStart;

                        DenStart = DenStart.Add(new TimeSpan(1, 0, 0, 0));
                    }

                }
            }
            catch { }
        }

        private void jhKalendarRok_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.CountSizes();
            if (this.m_FontSize <= 0)
                this.m_FontSize = 8;

            this.DrawDays(e.Graphics);
            this.DrawGrid(e.Graphics);

        }
        /// <summary>
        /// Checks every cell; only cells recorded in AktualniDny select a day, so clicks on titles,
        /// headers, gaps or the top strip change nothing.
        /// </summary>
        private void jhKalendarRok_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Rectangle[,] a = this.Rects;
            int m = a.GetUpperBound(0);
            int n = a.GetUpperBound(1);
            int i, j;
            for (i = a.GetLowerBound(0); i <= m; i++)
            {
                for (j = a.GetLowerBound(1); j <= n; j++)
                {
                    System.Drawing.Rectangle r = a[i, j];
                    // The right and bottom edges belong to the next cell, so a point on a shared
                    // border falls in one cell only.
                    if (e.X >= r.X && e.X < r.X + r.Width && e.Y >= r.Y && e.Y < r.Y + r.Height)
                    {
                        // Klik do this.Rects[i, j]
                        if (this.AktualniDny[r] is DateTime)
                        {

                            DateTime dt = (DateTime)this.AktualniDny[r];

                            // změna dne
                            this.SelectedDay = dt;
                            // Repaints so the hatch moves before listeners hear of the change.
                            this.Invalidate(true);

                            if (this.SelectionWasChanged != null)
                                SelectionWasChanged(this, this.SelectedDay);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Obsluha mysi
        /// </summary>
        private void jhKalendarRok_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Rectangle[,] a = this.Rects;
            int m = a.GetUpperBound(0);
            int n = a.GetUpperBound(1);
            int i, j;
            for (i = a.GetLowerBound(0); i <= m; i++)
            {
                for (j = a.GetLowerBound(1); j <= n; j++)
                {
                    System.Drawing.Rectangle r = a[i, j];
                    // Unlike MouseDown, the bounds include the right and bottom edges, and the
                    // search returns at the first hit, so a point on a shared border goes to the
                    // lower row index, then the lower column.
                    if (e.X >= r.X && e.X <= r.X + r.Width && e.Y >= r.Y && e.Y <= r.Y + r.Height)
                    {
                        DateTime den = DateTime.Now;
                        // Tooltip
                        StatniSvatek ss = this.AktualniStatniSvatky[r] as StatniSvatek;
                        KrestanskejSvatek ks = this.AktualniKrestanskySvatky[r] as KrestanskejSvatek;
                        LidskejSvatek ls = this.AktualniLidskySvatky[r] as LidskejSvatek;

                        // Text is built from each table in turn; den ends up as the date of the
                        // last entry found and is used only for the tooltip title.
                        String t = "";
                        if (ss != null)
                        {
                            t += Translate.T("National holiday: ") + Translate.T(ss.Jmeno);
                            den = ss.Den;
                        }

                        if (ss != null && ks != null)
                            t += "\r\n";

                        if (ks != null && ks.Jmeno != "")
                        {
                            t += Translate.T("Christian holiday : ") + Translate.T(ks.Jmeno);
                            den = ks.Den;
                        }

                        if (ls != null)
                        {
                            if (ss != null || ks != null)
                                t += "\r\n";
                            t += Translate.T("Name day : ") + ls.VsechnyJmena;
                            den = ls.Den;
                        }
                         
                        

                        if (t != "")
                        {
                            // E.g. 40 characters give 200 px; unless the pointer's screen X is
                            // below 100, the tooltip is moved 100 px left, which centres it under
                            // the pointer.
                            int delkaTooltipu = t.Length * 5; // horizontalni rozsah tooltipu: o 5 px je tooltip delsi nez delka textu => podle tohoto kriteria vkladani tooltipu na spavny pruh
                            int x;
                            int y;
                            if (this.PointToScreen(e.Location).X < delkaTooltipu / 2)
                            {
                                x = e.X ;
                                y = e.Y + 20;
                            }
                            else
                            {
                                x = e.X - (delkaTooltipu / 2);
                                y = e.Y + 20;
                            }
                            // Nothing here changes Active, and a ToolTip starts active, so the
                            // title comparison decides: each distinct dd.MM. title is shown once,
                            // for up to 20 s.
                            if (!tooltip.Active || tooltip.ToolTipTitle != den.ToString("dd.MM."))
                            {
                                tooltip.ToolTipTitle = den.ToString("dd.MM.");
                                tooltip.Show(t, this, x, y, 20000);
                            }
                        }
                        else
                        {
                            // pokud neni tooltip pod timto mistem, zaroven se kurzor nalezá na dni a ne na Rámečku
                            if (tooltip.Active)
                            {
                                // Clearing the title makes the next day with entries differ from
                                // it, so its tooltip is shown.
                                tooltip.ToolTipTitle = "";
                                tooltip.Hide(this);
                            }
                        }
                        // Stops at the first matching cell, whether or not it had tooltip text.
                        return;
                    }
                }
            }
        }

        private void buttonLeft_Click(object sender, EventArgs e)
        {
            // Moves by one calendar year; the painted year is taken from StartDate.Year.
            this.StartDate = this.StartDate.AddYears(-1);

            this.Invalidate(true);
        }

        private void buttonRight_Click(object sender, EventArgs e)
        {
            // The selected day is left as it is, and its hatch shows only while its year is
            // displayed.
            this.StartDate = this.StartDate.AddYears(1);

            this.Invalidate(true);
        }

        /// <summary>
        /// Runs every second. LastHour is updated on every tick, so the midnight branch runs once:
        /// on the first tick at hour 0 after a tick at another hour.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.LastHour != DateTime.Now.Hour && DateTime.Now.Hour == 0)
            {
                // Uplynula hodina a jedna se o zmenu dne
                if ((DateTime.Now - this.SelectedDay).Hours <= 24)
                {
                    // The selection jumps to the new day as well, replacing any day the user
                    // picked.
                    this.Today = DateTime.Now;
                    this.SelectedDay = DateTime.Now;
                    this.Invalidate(true);

                    if (this.TodayWasChanged != null)
                        TodayWasChanged(this, this.Today);
                }
            }
            this.LastHour = DateTime.Now.Hour;
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Polls at the timer's default interval. While this view is shown, Liturgie.SetYear is
            // called when the shared table holds another year or language, then the control repaints.
            if (this.Visible && Liturgie.CheckYear(this.StartDate.Year))
            {
                LastYear = StartDate.Year;
                Liturgie.SetYear(this.LastYear);

                this.Invalidate(true);
            }
        }
        /// <summary>
        /// Hides the tooltip from outside the control; the cleared title lets MouseMove show it
        /// again even for the same day.
        /// </summary>
        public void CloseTooltip()
        {
            if (this.tooltip.Active)
            {
                this.tooltip.ToolTipTitle = "";
                this.tooltip.Hide(this);
            }
        }
        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the timers held in components, then the tooltip, which is not in that
            // container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                this.tooltip.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonLeft = new System.Windows.Forms.Button();
            this.buttonRight = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // buttonLeft
            // 
            this.buttonLeft.AutoSize = true;
            this.buttonLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonLeft.Location = new System.Drawing.Point(2, -1);
            this.buttonLeft.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Size = new System.Drawing.Size(25, 22);
            this.buttonLeft.TabIndex = 0;
            this.buttonLeft.Text = "<<";
            this.buttonLeft.UseVisualStyleBackColor = true;
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRight.AutoSize = true;
            this.buttonRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRight.Location = new System.Drawing.Point(68, -1);
            this.buttonRight.Margin = new System.Windows.Forms.Padding(1);
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.Size = new System.Drawing.Size(25, 22);
            this.buttonRight.TabIndex = 1;
            this.buttonRight.Text = ">>";
            this.buttonRight.UseVisualStyleBackColor = true;
            this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // jhKalendarRok
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.buttonRight);
            this.Controls.Add(this.buttonLeft);
            this.Name = "jhKalendarRok";
            this.Size = new System.Drawing.Size(96, 174);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.jhKalendarRok_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.jhKalendarRok_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.jhKalendarRok_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
