/*
 * Draws one week as a grid of two columns. A header row shows the month and year between two
 * navigation buttons, and below it one row per weekday runs from Monday to Sunday. Each paint
 * rebuilds the cell rectangles and font size from the control size, then draws the days and the
 * grid, and refills hashtables that map each cell rectangle to its date or holiday. Mouse clicks
 * look up those rectangles to change the selected day, and the buttons shift StartDate by a week.
 * Two timers react to midnight and to the year held by Liturgie, and repaint when either changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NorreTec
{
    public class jhKalendarTyden : UserControl
    {
        /// <summary>
        /// Row 0 is the header and rows 1 to 7 hold Monday to Sunday; column 0 takes 25 percent of
        /// the width and column 1 the other 75 percent.
        /// </summary>
        private const int MaxCols = 2;
        private const int MaxRows = 8;
        private Button buttonLeft;
        private Button buttonRight;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;

        private ToolTip tooltip = new ToolTip();

        /// <summary>
        /// Hour seen at the previous timer1 tick, so the change to hour 0 is noticed on a single
        /// tick.
        /// </summary>
        private int LastHour = DateTime.Now.Hour;
        private int[] ColSizes = new int[MaxCols];
        private int[] RowSizes = new int[MaxRows];
        /// <summary>
        /// Cell rectangles indexed [row, column], rebuilt by CountSizes on every paint; they are
        /// also the keys of the Aktualni hashtables, so hit tests match the layout of the last
        /// paint.
        /// </summary>
        private Rectangle[,] Rects = new Rectangle[MaxRows, MaxCols];

        string[] Dny = new string[] { DayOfWeek.Monday.ToString(), DayOfWeek.Tuesday.ToString(), DayOfWeek.Wednesday.ToString(),
            DayOfWeek.Thursday.ToString(), DayOfWeek.Friday.ToString(), DayOfWeek.Saturday.ToString(), DayOfWeek.Sunday.ToString() };

        /// <summary>
        /// Two-letter keys taken from the DayOfWeek enum names, not from the current culture, so
        /// they are Mo to Su in Monday order; DrawDays compares them with "Sa" and "Su" and passes
        /// them to Translate.T.
        /// </summary>
        string[] DnyShort = new string[] { DayOfWeek.Monday.ToString().Substring(0, 2), DayOfWeek.Tuesday.ToString().Substring(0, 2), 
            DayOfWeek.Wednesday.ToString().Substring(0, 2),
            DayOfWeek.Thursday.ToString().Substring(0, 2), DayOfWeek.Friday.ToString().Substring(0, 2), 
            DayOfWeek.Saturday.ToString().Substring(0, 2), DayOfWeek.Sunday.ToString().Substring(0, 2)};

        /// <summary>
        /// English month names used as Translate.T keys, indexed by Month - 1.
        /// </summary>
        private String[] Mesice = {"January", "February", "March", "April", "May",
			"June", "July", "August", "September", "October", "November",
			"December"};

        /// <summary>
        /// Cleared and refilled by DrawDays: the two holiday tables map a column 1 cell to the
        /// holiday object drawn in it, and AktualniDny maps both cells of a weekday row to that
        /// row's date.
        /// </summary>
        Hashtable AktualniStatniSvatky = new Hashtable();
        Hashtable AktualniKrestanskySvatky = new Hashtable();
        Hashtable AktualniDny = new Hashtable();

        /// <summary>
        /// Recomputed by CountSizes on every paint, so a value set through FontSize lasts only
        /// until the next paint.
        /// </summary>
        private int m_FontSize = 12;

        private int rWidth = 0;
        private int rHeight = 0;

        int LastYear = -1;

        private bool m_DrawNames = true;
        private bool m_ShowButtons = true;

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

        /// <summary>
        /// Any day of the displayed week; DrawDays derives that week's Monday from it.
        /// </summary>
        private DateTime m_StartDate = DateTime.Now;
        private DateTime m_Today = DateTime.Now;
        private DateTime m_SelectedDay = DateTime.Now;


        /// <summary>
        /// Invoked with this control and the new SelectedDay after a click on a day cell.
        /// </summary>
        public SelectionChanged SelectionWasChanged = null;
        /// <summary>
        /// Invoked by timer1 after midnight with the new Today.
        /// </summary>
        public SelectionChanged TodayWasChanged = null;
        private System.ComponentModel.IContainer components = null;

        public jhKalendarTyden()
        {
            // Called with the current year before any paint queries KrestanskejSvatek.Get.
            KrestanskejSvatek.Read(m_SelectedDay.Year);

            // Double buffering keeps the full redraw done on every paint from flickering.
            DoubleBuffered = true;
            this.InitializeComponent();
        }

        public void SetTexts()
        {
            // Every visible label passes through Translate.T during paint, so repainting this
            // control and its children is enough to show a new CurrentLang.
            this.Invalidate(true);
        }

        public bool ShowButtons
        {
            get
            {
                return m_ShowButtons;
            }
            set
            {
                m_ShowButtons = value;
            }
        }

        public bool DrawNames
        {
            get
            {
                return m_DrawNames;
            }
            set
            {
                m_DrawNames = value;
            }
        }

        public int FontSize
        {
            get
            {
                return m_FontSize;
            }
            set
            {
                m_FontSize = value;
            }
        }

        private DateTime StartDate
        {
            get
            {
                return m_StartDate;
            }
            set
            {
                m_StartDate = value;
            }
        }
        private DateTime Today
        {
            get
            {
                return m_Today;
            }
            set
            {
                m_Today = value;
            }
        }
        private DateTime SelectedDay
        {
            get
            {
                return m_SelectedDay;
            }
            set
            {
                m_SelectedDay = value;
            }
        }

        /// <summary>
        /// The color setters only store the value; it shows at the next paint.
        /// </summary>
        public Color GridColor
        {
            get
            {
                return m_GridColor;
            }
            set
            {
                m_GridColor = value;
            }
        }
        public Color NormalBackColor
        {
            get
            {
                return m_NormalBackColor;
            }
            set
            {
                m_NormalBackColor = value;
            }
        }
        public Color SelectedBackColor
        {
            get
            {
                return m_SelectedBackColor;
            }
            set
            {
                m_SelectedBackColor = value;
            }
        }
        public Color TodayBackColor
        {
            get
            {
                return m_TodayBackColor;
            }
            set
            {
                m_TodayBackColor = value;
            }
        }
        public Color SobotaBackColor
        {
            get
            {
                return m_SobotaBackColor;
            }
            set
            {
                m_SobotaBackColor = value;
            }
        }
        public Color NedeleBackColor
        {
            get
            {
                return m_NedeleBackColor;
            }
            set
            {
                m_NedeleBackColor = value;
            }
        }
        public Color DnesBackColor
        {
            get
            {
                return m_DnesBackColor;
            }
            set
            {
                m_DnesBackColor = value;
            }
        }
        public Color StatniSvatekBackColor
        {
            get
            {
                return m_StatniSvatekBackColor;
            }
            set
            {
                m_StatniSvatekBackColor = value;
            }
        }
        public Color KrestSvatekBackColor
        {
            get
            {
                return m_KrestSvatekBackColor;
            }
            set
            {
                m_KrestSvatekBackColor = value;
            }
        }

        public Color NormalForeColor
        {
            get
            {
                return m_NormalForeColor;
            }
            set
            {
                m_NormalForeColor = value;
            }
        }
        public Color SobotaForeColor
        {
            get
            {
                return m_SobotaForeColor;
            }
            set
            {
                m_SobotaForeColor = value;
            }
        }
        public Color NedeleForeColor
        {
            get
            {
                return m_NedeleForeColor;
            }
            set
            {
                m_NedeleForeColor = value;
            }
        }
        public Color DnesForeColor
        {
            get
            {
                return m_DnesForeColor;
            }
            set
            {
                m_DnesForeColor = value;
            }
        }
        public Color StatniSvatekForeColor
        {
            get
            {
                return m_StatniSvatekForeColor;
            }
            set
            {
                m_StatniSvatekForeColor = value;
            }
        }
        public Color KrestSvatekForeColor
        {
            get
            {
                return m_KrestSvatekForeColor;
            }
            set
            {
                m_KrestSvatekForeColor = value;
            }
        }

        /// <summary>
        /// The comparison includes the time of day, so the same date with another time still resets
        /// StartDate; the view moves to the week of dt at the next paint.
        /// </summary>
        public void SelectDay(DateTime dt)
        {
            if (SelectedDay != dt)
            {
                StartDate = dt;
                SelectedDay = dt;
            }
        }

        public DateTime GetToday()
        {
            return Today;
        }
        public DateTime GetSelected()
        {
            return SelectedDay;
        }

        /// <summary>
        /// Example: a 97 by 174 control gives wScale 0.96 and hScale 1.73, so columns of 24 and 72
        /// pixels and rows of 21 pixels. The font becomes the smallest of 21 / 2.2 - 2, 24 / 4.8 -
        /// 2, 72 / 4.8 - 2 and 96 / 4.8 - 2, each truncated, which is 3.
        /// </summary>
        private void CountSizes()
        {
            double wScale = (this.Width - 1.0) / 100.0;
            double hScale = (this.Height - 1.0) / 100.0;
            rWidth = 0;
            rHeight = 0;
            for (int i = 0; i < MaxCols; i++)
            {
                switch (i)
                {
                    case 0: ColSizes[i] = (int)(25.0 * wScale); rWidth += ColSizes[i]; break;
                    default: ColSizes[i] = (int)(75.0 * wScale); rWidth += ColSizes[i]; break;
                }
            }
            for (int i = 0; i < MaxRows; i++)
            {
                RowSizes[i] = (int)(12.5 * hScale);
                rHeight += RowSizes[i];
            }

            // x grows by each column width and y restarts at 0 for each column, so cell [row, 1]
            // sits right of [row, 0]; FontSize starts at 100 and only shrinks.
            int x = 0, y = 0;
            FontSize = 100;
            for (int col = 0; col < MaxCols; col++)
            {
                y = 0;
                for (int row = 0; row < MaxRows; row++)
                {
                    if (row == 0)
                    {
                        // The header spans both columns at full width, so both of its entries hold
                        // the same rectangle.
                        Rects[row, col] = new Rectangle(0, 0, rWidth, RowSizes[0]);
                    }
                    else
                    {
                        Rects[row, col] = new Rectangle(x, y, ColSizes[col], RowSizes[row]);
                    }
                    y += RowSizes[row];

                    // The size may be at most a cell's height / 2.2 - 2 and its width / 4.8 - 2,
                    // taken over every cell.
                    FontSize = Math.Min(FontSize, (int)((Rects[row, col].Height / 2.2) - 2));
                    FontSize = Math.Min(FontSize, (int)((Rects[row, col].Width / 4.8) - 2));
                }
                x += ColSizes[col];
            }
        }

        void DrawGrid(Graphics g)
        {
            Pen p = new Pen(GridColor);
            for (int col = 0; col < MaxCols; col++)
            {
                for (int row = 0; row < MaxRows; row++)
                {
                    g.DrawRectangle(p, Rects[row, col]);
                }
            }
            p.Dispose();
        }

        /// <summary>
        /// Draws the header, then the seven day rows, and rebuilds the hit-test and holiday tables
        /// as it goes, so they always describe the most recent paint.
        /// </summary>
        void DrawDays(Graphics g)
        {
            try
            {
                AktualniStatniSvatky.Clear();
                AktualniKrestanskySvatky.Clear();
                AktualniDny.Clear();

                SolidBrush normalForeColor = new SolidBrush(NormalForeColor);
                SolidBrush sobotaForeColor = new SolidBrush(SobotaForeColor);
                SolidBrush nedeleForeColor = new SolidBrush(NedeleForeColor);
                SolidBrush dnesForeColor = new SolidBrush(DnesForeColor);
                SolidBrush krestForeColor = new SolidBrush(KrestSvatekForeColor);
                SolidBrush svatekForeColor = new SolidBrush(StatniSvatekForeColor);

                SolidBrush normalBackColor = new SolidBrush(NormalBackColor);
                SolidBrush sobotaBackColor = new SolidBrush(SobotaBackColor);
                SolidBrush nedeleBackColor = new SolidBrush(NedeleBackColor);
                SolidBrush dnesBackColor = new SolidBrush(DnesBackColor);
                SolidBrush krestBackColor = new SolidBrush(KrestSvatekBackColor);
                SolidBrush svatekBackColor = new SolidBrush(StatniSvatekBackColor);
                SolidBrush todayBackColor = new SolidBrush(TodayBackColor);

                StringFormat sfTopLeft = new StringFormat();
                sfTopLeft.Alignment = StringAlignment.Near;
                sfTopLeft.LineAlignment = StringAlignment.Near;
                StringFormat sfBottomLeft = new StringFormat();
                sfBottomLeft.Alignment = StringAlignment.Near;
                sfBottomLeft.LineAlignment = StringAlignment.Far;
                StringFormat sfCenterLeft = new StringFormat();
                sfCenterLeft.Alignment = StringAlignment.Near;
                sfCenterLeft.LineAlignment = StringAlignment.Center;
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                
                

                Font dofont = new Font(Font.Name, m_FontSize, FontStyle.Bold | FontStyle.Italic);

                // Going back 6 days and then forward to the first Monday yields the Monday on or
                // before StartDate. A Wednesday goes back to a Thursday and forward four days to
                // the Monday two days before it; a Monday goes back to a Tuesday and forward six
                // days to itself. The time of day of StartDate is kept.
                DateTime date = StartDate - new TimeSpan(6, 0, 0, 0);
                int i = 0;
                while (date.DayOfWeek != DayOfWeek.Monday && i <= 6)
                {
                    date += new TimeSpan(1, 0, 0, 0); i++;
                };
                // The header text is centred in the gap between the right edge of buttonLeft and
                // the left edge of buttonRight.
                int x = buttonLeft.Width + buttonLeft.Location.X + 1;
                String s = Translate.T(Mesice[date.Month - 1]);
                DateTime date1 = date + new TimeSpan(6, 0, 0, 0);
                // A week whose Sunday falls in the next month shows both month names joined by a
                // slash; the year always comes from the Monday.
                if (date.Month != date1.Month) s = s + "/" + Translate.T(Mesice[date1.Month - 1]);
                s = s + " " + date.Year.ToString();

                g.DrawString(s,
                    dofont
                    , normalForeColor
                    , new RectangleF(x,
                    Rects[0, 0].Y, buttonRight.Location.X - x,
                    Rects[0, 0].Height), sf
                );

                // Fonts for the day labels, the names and the holiday texts; with m_FontSize 12
                // they come to about 10.9, 3.75 and 3.08 points.
                dofont = new Font(Font.Name, m_FontSize / 1.1f);
                Font smallFont = new Font(Font.Name, m_FontSize / 3.2f);
                Font verysmallFont = new Font(Font.Name, m_FontSize / 3.9f);


                // date is a Monday, so step i is the weekday DnyShort[i] and lands in row i + 1;
                // irow, computed below from DayOfWeek, gives that same row.
                for (i = 0; i < 7; i++)
                {
                    DateTime dt = date + new TimeSpan(i, 0, 0, 0);

                    if (DnyShort[i] == "Sa")
                    {
                        g.FillRectangle(sobotaBackColor, Rects[i + 1, 0]);
                        // The format pads the day number to two characters, so day 5 reads " 5"
                        // followed by the translated short weekday.
                        g.DrawString(String.Format("{0,2} {1}", dt.Day, Translate.T(DnyShort[i])), dofont, sobotaForeColor
                            , new RectangleF(Rects[i + 1, 0].X, Rects[i + 1, 0].Y, Rects[i + 1, 0].Width, Rects[i + 1, 0].Height), sfTopLeft);
                    }
                    else
                    {
                        if (DnyShort[i] == "Su")
                        {
                            g.FillRectangle(nedeleBackColor, Rects[i + 1, 0]);
                            g.DrawString(String.Format("{0,2} {1}", dt.Day, Translate.T(DnyShort[i])), dofont, nedeleForeColor,
                                new RectangleF(Rects[i + 1, 0].X, Rects[i + 1, 0].Y, Rects[i + 1, 0].Width, Rects[i + 1, 0].Height), sfTopLeft);
                        }
                        else
                        {
                            g.FillRectangle(normalBackColor, Rects[i + 1, 0]);
                            g.DrawString(String.Format("{0,2} {1}", dt.Day, Translate.T(DnyShort[i])), dofont, normalForeColor,
                                new RectangleF(Rects[i + 1, 0].X, Rects[i + 1, 0].Y, Rects[i + 1, 0].Width, Rects[i + 1, 0].Height), sfTopLeft);
                        }
                    }

                    int irow = 0;
                    int icol = 0;
                    // Column 0 of Rects is used only for row headers, and the day cells sit in the
                    // row index set by irow, from 1 for Monday to 7 for Sunday.
                    switch (dt.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            irow = 1;
                            break;
                        case DayOfWeek.Tuesday:
                            irow = 2;
                            break;
                        case DayOfWeek.Wednesday:
                            irow = 3;
                            break;
                        case DayOfWeek.Thursday:
                            irow = 4;
                            break;
                        case DayOfWeek.Friday:
                            irow = 5;
                            break;
                        case DayOfWeek.Saturday:
                            irow = 6;
                            break;
                        case DayOfWeek.Sunday:
                            irow = 7;
                            break;
                    }

                    // Weekend rows use their own colours; cf keeps the plain background colour as
                    // the second colour of the selection hatch.
                    Brush b = normalBackColor;
                    Brush bf = normalForeColor;
                    Color cf = NormalBackColor;
                    switch (dt.DayOfWeek)
                    {
                        case DayOfWeek.Saturday:
                            b = sobotaBackColor;
                            bf = sobotaForeColor;
                            cf = SobotaBackColor;
                            break;
                        case DayOfWeek.Sunday:
                            b = nedeleBackColor;
                            bf = nedeleForeColor;
                            cf = NedeleBackColor;
                            break;
                    }

                    String s0 = "";
                    icol = 0;

                    if (m_DrawNames)
                    {
                        LidskejSvatek ls = LidskejSvatek.Get(dt);

                        if (ls != null)
                        {
                            s0 = ls.VsechnyJmena;
                            SizeF namesSize = g.MeasureString(s0, smallFont);

                            // If the names measured in smallFont are wider than the cell,
                            // verysmallFont is used instead. Either way the names go in the bottom
                            // half of cell [irow, 0].
                            if (Rects[irow, icol].Width < namesSize.Width)
                            {
                                g.DrawString(s0, verysmallFont, bf ,
                                    new RectangleF(
                                    Rects[irow, icol].X + 2,
                                    Rects[irow, icol].Y + (float)(Rects[irow, icol].Height / 2.0),
                                    Rects[irow, icol].Width - 2,
                                    (float)(Rects[irow, icol].Height / 2.0)), sfBottomLeft
                                );
                            }
                            else
                            {
                                g.DrawString(s0, smallFont, bf,
                                    new RectangleF(
                                    Rects[irow, icol].X + 2,
                                    Rects[irow, icol].Y + (float)(Rects[irow, icol].Height / 2.0),
                                    Rects[irow, icol].Width - 2,
                                    (float)(Rects[irow, icol].Height / 2.0)), sfBottomLeft
                                );
                            }
                        }
                    }

                    // Kontrola zde statniho svatku
                    icol = 1;
                    String statniText = "";
                    String krestText = "";
                    StatniSvatek ss = StatniSvatek.Get(dt);
                    // The holiday is also stored under its cell rectangle so it can be found from
                    // that cell after the paint.
                    if (ss != null)
                    {
                        bf = svatekForeColor;
                        AktualniStatniSvatky[Rects[irow, icol]] = ss;
                        statniText += Translate.T("National holiday: ") + Translate.T(ss.Jmeno) + " - " + Translate.T(ss.Popis);
                    }

                    KrestanskejSvatek ks = KrestanskejSvatek.Get(dt);
                    // An entry whose Jmeno is empty counts as no Christian holiday.
                    if ((ks != null) && (ks.Jmeno != ""))
                    {
                        bf = krestForeColor;
                        AktualniKrestanskySvatky[Rects[irow, icol]] = ks;
                        krestText += Translate.T("Christian holiday : ") + Translate.T(ks.Jmeno);
                    }

                    // Compared by year, month and day, since dt and SelectedDay may carry
                    // different times; the hatch mixes SelectedBackColor with the weekday
                    // background.
                    if ((dt.Year == SelectedDay.Year) && (dt.Month == SelectedDay.Month) && (dt.Day == SelectedDay.Day))
                    {
                        HatchBrush selectedBrush = new HatchBrush(HatchStyle.ForwardDiagonal, SelectedBackColor, cf);
                        b = selectedBrush;
                    }

                    g.FillRectangle(b, Rects[irow, icol]);
                    // Today is marked by a 6 pixel border drawn over the fill, not by a fill, so a
                    // selected today shows both the hatch and the border.
                    if ((dt.Year == Today.Year) && (dt.Month == Today.Month) && (dt.Day == Today.Day))
                    {
                        cf = TodayBackColor;
                        Pen todayPen = new Pen(todayBackColor, 6);
                        g.DrawRectangle(todayPen, Rects[irow, icol]);
                    }

                    // The national holiday text takes the top half of the right cell and the
                    // Christian one the bottom half, so both can appear on one day.
                    if (statniText != "")
                    {
                        g.DrawString(statniText, verysmallFont, svatekForeColor
                            , new RectangleF(
                            Rects[irow, icol].X + 2, Rects[irow, icol].Y,
                            Rects[irow, icol].Width - 2, Rects[irow, icol].Height / 2), sfCenterLeft);
                    }

                    if (krestText != "")
                    {
                        g.DrawString(krestText, verysmallFont, krestForeColor,
                            new RectangleF(
                            Rects[irow, icol].X + 2, (Rects[irow, icol].Y + Rects[irow, icol].Height / 2),
                            Rects[irow, icol].Width - 2, Rects[irow, icol].Height / 2), sfCenterLeft
                            );
                    }


                    // Both cells of the row map to the date, so a click anywhere in a weekday row
                    // selects it; the header row is never added.
                    AktualniDny[Rects[irow, 0]] = dt;
                    AktualniDny[Rects[irow, 1]] = dt;
                };

                if (ShowButtons)
                {
                    buttonLeft.Font = smallFont;
                    buttonRight.Font = smallFont;
                    // buttonRight is placed 5 pixels from the right edge on each paint, so it
                    // follows resizing.
                    buttonRight.Location = new Point(Width - buttonRight.Width - 5, buttonRight.Location.Y);
                    buttonLeft.Visible = true;
                    buttonRight.Visible = true;
                }
                else
                {
                    buttonLeft.Visible = false;
                    buttonRight.Visible = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CountSizes must run first because DrawDays reads Rects and m_FontSize. A size of 0 or
        /// less, which a very small control gives, becomes 8 because Font needs a positive size.
        /// The grid is drawn last so its lines stay on top of the fills.
        /// </summary>
        private void jhKalendarTyden_Paint(object sender, PaintEventArgs e)
        {
            CountSizes();
            if (m_FontSize <= 0) m_FontSize = 8;
            DrawDays(e.Graphics);
            DrawGrid(e.Graphics);
        }

        /// <summary>
        /// Hit-tests every cell against the map built in the last paint. The right and bottom edges
        /// belong to the next cell, so a point on a shared border matches one cell only.
        /// </summary>
        private void jhKalendarTyden_MouseDown(object sender, MouseEventArgs e)
        {
            foreach (Rectangle rF in Rects)
            {
                if (e.X >= rF.X && e.X < rF.X + rF.Width && e.Y >= rF.Y && e.Y < rF.Y + rF.Height)
                {
                    // A cell absent from the map, such as the header or any cell before the first
                    // paint, yields null and is ignored; StartDate is not changed, so the shown
                    // week stays put.
                    if (AktualniDny[rF] is DateTime)
                    {
                        DateTime dt = (DateTime)(AktualniDny[rF]);
                        SelectedDay = dt;
                        Invalidate(true);
                        if (SelectionWasChanged != null) SelectionWasChanged(this, SelectedDay);
                    }
                }
            }
        }

        private void jhKalendarTyden_MouseMove(object sender, MouseEventArgs e)
        {
        }
        
        private void buttonLeft_Click(object sender, EventArgs e)
        {
            // Moving StartDate by exactly 7 days makes DrawDays find the Monday of the
            // neighbouring week.
            StartDate -= new TimeSpan(7, 0, 0, 0);
            Invalidate(true);
        }

        private void buttonRight_Click(object sender, EventArgs e)
        {
            StartDate += new TimeSpan(7, 0, 0, 0);
            Invalidate(true);
        }

        /// <summary>
        /// Runs every second; the outer check passes only on the first tick after the clock reaches
        /// hour 0.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if ((LastHour != DateTime.Now.Hour) && (DateTime.Now.Hour == 0))
            {
                if((DateTime.Now-SelectedDay).Hours<=24)
                {
                    // Today and SelectedDay both become the current time and the control repaints
                    // before TodayWasChanged is raised.
                    Today = SelectedDay = DateTime.Now;
                    this.Invalidate(true);
                }
                if (TodayWasChanged != null) TodayWasChanged(this, Today);
            }
            // Updated on every tick so the same midnight is not handled twice.
            LastHour = DateTime.Now.Hour;
        }

        /// <summary>
        /// While this view is shown and the shared table holds another year or language, Liturgie
        /// is pointed at the year of StartDate and the control is repainted.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (Visible && Liturgie.CheckYear(StartDate.Year))
            {
                // LastYear keeps the year last passed to Liturgie.SetYear.
                LastYear = StartDate.Year;
                Liturgie.SetYear(LastYear);
                Invalidate(true);
            }
        }

        /// <summary>
        /// The title is cleared and the tooltip hidden only while it is active.
        /// </summary>
        public void CloseTooltip()
        {
            if (tooltip.Active)
            {
                tooltip.ToolTipTitle = "";
                tooltip.Hide(this);
            }
        }

        /// <summary>
        /// The tooltip was created outside components, so it is disposed here on its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                tooltip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// timer1 runs every 1000 ms, and timer2 has no Interval set, so it uses the Timer default
        /// of 100 ms. Both timers are created with components, so Dispose releases them with it.
        /// buttonRight is anchored to the top right, and DrawDays moves it again on each paint.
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
            this.buttonLeft.Location = new System.Drawing.Point(2, 1);
            this.buttonLeft.Margin = new System.Windows.Forms.Padding(1);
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
            this.buttonRight.Location = new System.Drawing.Point(70, 1);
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
            // jhKalendarTyden
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.buttonRight);
            this.Controls.Add(this.buttonLeft);
            this.Name = "jhKalendarTyden";
            this.Size = new System.Drawing.Size(96, 174);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.jhKalendarTyden_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.jhKalendarTyden_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.jhKalendarTyden_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
