using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace NorreTec
{
	/// <summary>
	/// jhKalendarMesic jednoměsíční kalendář
	/// </summary>
	public class jhKalendarMesic : System.Windows.Forms.UserControl
	{
		private const int MaxCols = 7;
		private const int MaxRows = 8;

		private ToolTip tooltip = new ToolTip();

		private System.Windows.Forms.Button buttonLeft;
		private System.Windows.Forms.Button buttonRight;
		private System.Windows.Forms.Timer timer1;
		private int LastHour = DateTime.Now.Hour;
		private System.Windows.Forms.Timer timer2;

		// Požadované velikosti sloupců/řádků
		private int[] ColSizes = new int[MaxCols];
		private int[] RowSizes = new int[MaxRows];
		// Pole obdelníků pro sloupce/řádky
		private System.Drawing.Rectangle[,] Rects = new Rectangle[MaxRows, MaxCols];
		// Pole s názvy dní
		private String[] Dny = new String[] { DayOfWeek.Monday.ToString(), DayOfWeek.Tuesday.ToString(), DayOfWeek.Wednesday.ToString(), DayOfWeek.Thursday.ToString(), DayOfWeek.Friday.ToString(), DayOfWeek.Saturday.ToString(), DayOfWeek.Sunday.ToString() };
		// Pole s názvy dní
		private String[] DnyShort = new String[] { DayOfWeek.Monday.ToString().Substring(0, 2), DayOfWeek.Tuesday.ToString().Substring(0, 2), DayOfWeek.Wednesday.ToString().Substring(0, 2), DayOfWeek.Thursday.ToString().Substring(0, 2), DayOfWeek.Friday.ToString().Substring(0, 2), DayOfWeek.Saturday.ToString().Substring(0, 2), DayOfWeek.Sunday.ToString().Substring(0, 2) };
		// Názvy měsíců
		private String[] Mesice = new String[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };

		// Momentálně viditelné státní svátky
		System.Collections.Hashtable AktualniStatniSvatky = new System.Collections.Hashtable();
		// Momentálně viditelné křesťanské svátky
		System.Collections.Hashtable AktualniKrestanskySvatky = new System.Collections.Hashtable();
		// Momentálně viditelné lidské svátky (jmeninový)
		System.Collections.Hashtable AktualniLidskySvatky = new System.Collections.Hashtable();
		// Momentálně viditelné dny
		System.Collections.Hashtable AktualniDny = new System.Collections.Hashtable();

		// Aktuální velikost fontu
		private int m_FontSize = 12;
		// Šířka řádku
		private int rWidth = 0;
		// Výška řádku
		private int rHeight = 0;

		// Poslední nakeshovany rok
		private int LastYear = -1; // Pro správná jména

		// Flag pro nastavení umístění myší na správné datum po otevření kalendáře
		private bool SetCurrPos = false;

		// Kreslit/nekreslit jména pod čísly
		private bool m_DrawNames = true;

		// Zobrazit šipky vlevo a vpravo
		private bool m_ShowButtons = true;
		#region Barvy pro kalendář

		// Barva mřížky
		private Color m_GridColor = Color.Black;
		// Barva pozadí dneška
		private Color m_TodayBackColor = Color.LightBlue;
		// Barva pozadí vybraného dne
		private Color m_SelectedBackColor = Color.Gray;
		// Barva pozadí normální
		private Color m_NormalBackColor = Color.White;
		// Barva pozadí pro soboty
		private Color m_SobotaBackColor = Color.LightBlue;
		// Barva pozadí pro neděle
		private Color m_NedeleBackColor = Color.LightSalmon;
		// Barva pozadí pro Dnešek
		private Color m_DnesBackColor = Color.LightSkyBlue;
		// Barva pozadí pro státní svátky
		private Color m_StatniSvatekBackColor = Color.White;
		// Barva pozadí pro křesťanské svátky
		private Color m_KrestSvatekBackColor = Color.White;
		// Barva písma normální
		private Color m_NormalForeColor = Color.Black;
		// Barva písma pro soboty
		private Color m_SobotaForeColor = Color.Black;
		// Barva písma pro neděle
		private Color m_NedeleForeColor = Color.Black;
		// Barva písma pro Dnešek
		private Color m_DnesForeColor = Color.Black;
		// Barva písma pro státní svátky
		private Color m_StatniSvatekForeColor = Color.Green;
		// Barva písma pro křesťanské svátky
		private Color m_KrestSvatekForeColor = Color.Salmon;
		#endregion

		// Zobrazovaný měsíc
		// Začátek měsíce ke zobrazení
		private DateTime m_StartDate = DateTime.Now;

		// Dnešní datum
		private DateTime m_Today = DateTime.Now;
		/// <summary>
		/// This field is static, so every instance of the control shares one selected day.
		/// </summary>
		private static DateTime m_SelectedDay = DateTime.Now;
		public delegate void SelectionChanged(object sender, DateTime dt);
		public SelectionChanged SelectionWasChanged = null;
		public SelectionChanged TodayWasChanged = null;

		private System.ComponentModel.IContainer components = null;

		public jhKalendarMesic()
		{
			// The Christian holidays for the selected year are loaded before the first paint can
			// ask for them.
			KrestanskejSvatek.Read(m_SelectedDay.Year);
			DoubleBuffered = true;
			this.InitializeComponent();
		}

		public void SetTexts()
		{
			Invalidate(true);
		}

		#region Properties
		#region Zobrazit/nezobrazit šipky a písmo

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
		#endregion
		#region Datum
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
		/// <summary>
		/// Vybrany den
		/// </summary>
		public static DateTime SelectedDay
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
		#endregion
		#region Barvy
		#region Mřížka, okraje okolo dne
		/// <summary>
		/// Barva mřížky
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
		/// <summary>
		/// Barva pozadí normální
		/// </summary>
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
		/// <summary>
		/// Barva pozadí pro vybraného dne
		/// </summary>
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
		/// <summary>
		/// Barva pozadí pro dnešek
		/// </summary>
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
		#endregion
		#region Specialni dny - nedele, ...
		/// <summary>
		/// Barva pozadí pro soboty
		/// </summary>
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
		/// <summary>
		/// Barva pozadí pro neděle
		/// </summary>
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
		/// <summary>
		/// Barva pozadí pro dnešek
		/// </summary>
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
		/// <summary>
		/// Barva pozadí pro svátky
		/// </summary>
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
		/// <summary>
		/// Barva pozadí pro křesťanské svátky
		/// </summary>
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
		#endregion
		#region Barva textu
		/// <summary>
		/// Barva písma normální
		/// </summary>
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
		/// <summary>
		/// Barva písma pro soboty
		/// </summary>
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
		/// <summary>
		/// Barva písma pro neděle
		/// </summary>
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
		/// <summary>
		/// Barva písma pro dnešek
		/// </summary>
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
		/// <summary>
		/// Barva písma pro státní svátky
		/// </summary>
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
		/// <summary>
		/// Barva písma pro křesťanské svátky
		/// </summary>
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
		#endregion
		#endregion
		#endregion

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
			this.buttonLeft.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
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
			this.buttonRight.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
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
			// jhKalendarMesic
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.buttonRight);
			this.Controls.Add(this.buttonLeft);
			this.Name = "jhKalendarMesic";
			this.Size = new System.Drawing.Size(96, 174);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.jhKalendarMesic_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.jhKalendarMesic_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.jhKalendarMesic_MouseMove);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
				tooltip.Dispose();
			}
			base.Dispose(disposing);
		}

		public void SelectDay(DateTime dt)
		{
			// The comparison includes the time of day. Two values on the same date but at
			// different times still count as a change.
			if (SelectedDay != dt)
			{
				SetCurrPos = true;
				// StartDate may be any day of the month. DrawDays uses only its year and month.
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
		/// Spocita a nastavi velikost, kterou budou mit jednotlive sloupce
		/// </summary>
		private void CountSizes()
		{
			// Each cell gets a seventh of the width minus one pixel, rounded down, so the grid can
			// fall short of the right edge. With the default 96 x 174 size, w is 0.95, each column
			// 13 px and rWidth 91.
			double w = (Width - 1) / 100.0;
			double h = (Height - 1) / 100.0;
			this.rWidth = 0;
			this.rHeight = 0;
			for (int i = 0; i < MaxCols; i++)
			{
				ColSizes[i] = (int)(100.0 / MaxCols * w);
				rWidth += ColSizes[i];
			}
			for (int i = 0; i < MaxRows; i++)
			{
				// With a height of 174, h is 1.73 and each row is (int)21.63 = 21 px, so rHeight
				// is 168.
				RowSizes[i] = (int)(100.0 / MaxRows * h);
				rHeight += RowSizes[i];
			}
			int x = 0, y = 0;
			// This starts at 100 so that the Math.Min calls below can only lower it. The result is
			// the largest size that fits every cell.
			FontSize = 100;
			// Ziskani obdelniku
			for (int i = 0; i < MaxCols; i++)
			{
				y = 0;
				for (int j = 0; j < MaxRows; j++)
				{
					if (j == 0)
					{
						// Row 0 holds the month title, so all seven of its entries are the same
						// full-width rectangle.
						Rects[j, i] = new Rectangle(0, 0, rWidth, RowSizes[0]);
					}
					else
					{
						Rects[j, i] = new Rectangle(x, y, ColSizes[i], RowSizes[j]);
					}
					// Horni radek je pouzit pro vykresleni jmena mesice
					y += RowSizes[j];
					// Zjistim nejvetsi velikost pisma do vsech obdelniku
					FontSize = Math.Min(FontSize, (int)(Rects[j, i].Height * 0.66) - 2);
					// The width limit usually decides the size. A 13 px cell gives 13 / 2.5 - 2 =
					// 3.2, so FontSize is 3, while the 21 px height would allow 11.
					FontSize = Math.Min(FontSize, (int)(Rects[j, i].Width / 2.5 - 2.0));
				}
				x += ColSizes[i];
			}
		}
		/// <summary>
		/// Vykresleni mrizky
		/// </summary>
		/// <param name="g">Graphics</param>
		private void DrawGrid(Graphics g)
		{
			Pen p = new Pen(GridColor);
			// Vykreslim obdelniky
			for (int i = 0; i < MaxRows; i++)
			{
				for (int j = 0; j < MaxCols; j++)
				{
					g.DrawRectangle(p, Rects[i, j]);
				}
			}
			p.Dispose();
		}
		/// <summary>
		/// Vykresleni kalendare
		/// </summary>
		/// <param name="g">Graphics</param>
		private void DrawDays(Graphics g)
		{
			try
			{
				// The lookup tables are rebuilt on every paint. Mouse hit tests then only find
				// entries for the month that is currently visible.
				AktualniStatniSvatky.Clear();
				AktualniKrestanskySvatky.Clear();
				AktualniLidskySvatky.Clear();
				AktualniDny.Clear();
				// Seznam brushu, které budu používat
				SolidBrush ForeBrush = new SolidBrush(NormalForeColor);
				SolidBrush SobotaForeBrush = new SolidBrush(SobotaForeColor);
				SolidBrush NedeleForeBrush = new SolidBrush(NedeleForeColor);
				SolidBrush DnesForeBrush = new SolidBrush(DnesForeColor);
				SolidBrush KrestForeBrush = new SolidBrush(KrestSvatekForeColor);
				SolidBrush StatForeBrush = new SolidBrush(StatniSvatekForeColor);
				// Barva pozadi
				SolidBrush BackBrush = new SolidBrush(NormalBackColor);
				SolidBrush SobotaBackBrush = new SolidBrush(SobotaBackColor);
				SolidBrush NedeleBackBrush = new SolidBrush(NedeleBackColor);
				SolidBrush DnesBackBrush = new SolidBrush(DnesBackColor);
				SolidBrush KrestBackBrush = new SolidBrush(KrestSvatekBackColor);
				SolidBrush StatBackBrush = new SolidBrush(StatniSvatekBackColor);
				SolidBrush TodayBackBrush = new SolidBrush(TodayBackColor);

				StringFormat f = new StringFormat();
				f.Alignment = StringAlignment.Center;
				f.LineAlignment = StringAlignment.Center;
				Font fnt = new Font(this.Font.Name, m_FontSize, FontStyle.Bold | FontStyle.Italic);
				// Nazvy dni
				for (int i = 0; i < MaxCols; i++)
				{
					// DnyShort comes from the DayOfWeek enum names, which do not depend on
					// culture, so "Sa" and "Su" always match Saturday and Sunday.
					if (DnyShort[i] == "Sa")
					{
						g.FillRectangle(SobotaBackBrush, Rects[1, i]);
						g.DrawString(Translate.T(DnyShort[i]), fnt, SobotaForeBrush, new RectangleF(Rects[1, i].X, Rects[1, i].Y, Rects[1, i].Width, Rects[1, i].Height), f);
					}
					else if (DnyShort[i] == "Su")
					{
						g.FillRectangle(NedeleBackBrush, Rects[1, i]);
						g.DrawString(Translate.T(DnyShort[i]), fnt, NedeleForeBrush, new RectangleF(Rects[1, i].X, Rects[1, i].Y, Rects[1, i].Width, Rects[1, i].Height), f);
					}
					else
					{
						g.FillRectangle(BackBrush, Rects[1, i]);
						g.DrawString(Translate.T(DnyShort[i]), fnt, ForeBrush, new RectangleF(Rects[1, i].X, Rects[1, i].Y, Rects[1, i].Width, Rects[1, i].Height), f);
					}
				}
				// Vypocitam si velikost fontu
				fnt = new Font(this.Font.Name, m_FontSize / 1.1f);
				Font subFont = new Font(this.Font.Name, (float)(m_FontSize / 3.2));
				Font smallFont = new Font(this.Font.Name, (float)m_FontSize / 5);

				if (ShowButtons)
				{
					// Povolim tlacitka
					buttonLeft.Font = subFont;
					buttonRight.Font = subFont;
					// The right button is kept 5 px from the edge, because its width changes with
					// the font.
					buttonRight.Location = new Point(this.Width - buttonRight.Width - 5, buttonRight.Location.Y);
					buttonLeft.Visible = true;
					buttonRight.Visible = true;
				}
				else
				{
					buttonLeft.Visible = false;
					buttonRight.Visible = false;
				}
				// Prvni radek je jmeno mesice
				int act_month = m_StartDate.Month;
				DateTime dt = new DateTime(m_StartDate.Year, m_StartDate.Month, 1);
				int left = buttonLeft.Width + buttonLeft.Location.X + 1;
				// The title is centred in the space between the two arrow buttons.
				g.DrawString(Translate.T(Mesice[dt.Month - 1]) + " " + dt.Year.ToString(), fnt, ForeBrush, new RectangleF(left, Rects[0,0].Y, buttonRight.Location.X - left, Rects[0,0].Height), f);

				// Dalsi radky jsou dny
				for (int cislo = 1; cislo <= DateTime.DaysInMonth(m_StartDate.Year, m_StartDate.Month); cislo++)
				{
					int currentDay = 0;
					Brush br = BackBrush;
					Brush foreBr = ForeBrush;
					Color currColor = NormalBackColor;
					switch (dt.DayOfWeek)
					{
						case DayOfWeek.Monday: currentDay = 0; break;
						case DayOfWeek.Tuesday: currentDay = 1; break;
						case DayOfWeek.Wednesday: currentDay = 2; break;
						case DayOfWeek.Thursday: currentDay = 3; break;
						case DayOfWeek.Friday: currentDay = 4; break;
						case DayOfWeek.Saturday: currentDay = 5; br = SobotaBackBrush; foreBr = SobotaForeBrush; currColor = SobotaBackColor; break;
						case DayOfWeek.Sunday: currentDay = 6; br = NedeleBackBrush; foreBr = NedeleForeBrush; currColor = NedeleBackColor; break;
					}
					// Radek tydne
					int weeknr = 2 + ((dt.Day + (7 - currentDay) - 2) / 7);
					// Jestli je to svatek nebo dnes
					bool isNarodni = false;
					StatniSvatek NarSvatek = StatniSvatek.Get(dt);
					if (NarSvatek != null) // Je to statni svatek
					{
						foreBr = StatForeBrush;
						AktualniStatniSvatky[Rects[weeknr, currentDay]] = NarSvatek;
					}
					// A Christian holiday overrides the national-holiday number colour. isNarodni
					// remembers the national holiday so that the name line below can still use the
					// national colour.
					KrestanskejSvatek krest = KrestanskejSvatek.Get(dt);
					if (krest != null && krest.Jmeno != "")
					{
						if (NarSvatek != null) isNarodni = true;
						foreBr = KrestForeBrush;
						AktualniKrestanskySvatky[Rects[weeknr, currentDay]] = krest;
					}
					if (dt.Year == SelectedDay.Year && dt.Month == SelectedDay.Month && dt.Day == SelectedDay.Day)
					{
						// The selected day is hatched over its normal background, so a selected
						// Saturday or Sunday still shows its weekend colour.
						HatchBrush brush = new HatchBrush(HatchStyle.ForwardDiagonal, SelectedBackColor, currColor);
						br = brush;
						// SetCurrPos is raised only by SelectDay. It moves the mouse pointer to
						// the selected cell once, on the next paint.
						if (SetCurrPos)
						{
							// Nastavim pozici mysy doprosted obrazku
							Cursor.Position = PointToScreen(new Point(Rects[weeknr, currentDay].X + Rects[weeknr, currentDay].Width / 2,
								Rects[weeknr, currentDay].Y + Rects[weeknr, currentDay].Height / 2));
							SetCurrPos = false;
						}
					}
					g.FillRectangle(br, Rects[weeknr, currentDay]);
					if (dt.Year == Today.Year && dt.Month == Today.Month && dt.Day == Today.Day)
					{
						currColor = TodayBackColor;
						// The today frame is drawn after the cell fill so that the fill cannot
						// cover it.
						Pen p2 = new Pen(TodayBackBrush, 5);
						g.DrawRectangle(p2, Rects[weeknr, currentDay]);
					}
					// Vyber jmena k tomu dni, a vykresleni
					LidskejSvatek jmeno = LidskejSvatek.Get(dt);
					if (jmeno != null)
					{
						AktualniLidskySvatky[Rects[weeknr, currentDay]] = jmeno;
					}
					string JmenoText = "";
					if (DrawNames)
					{
						if (jmeno != null)
						{
							g.DrawString(cislo.ToString(), fnt, foreBr, new RectangleF(Rects[weeknr, currentDay].X, Rects[weeknr, currentDay].Y, Rects[weeknr, currentDay].Width, (float)(2.0 * Rects[weeknr, currentDay].Height / 3.0)), f);
							if (isNarodni) foreBr = StatForeBrush;
							JmenoText = jmeno.Jmeno;
							SizeF len = g.MeasureString(JmenoText, subFont);
							// If the name would overflow the cell in subFont, the smaller
							// smallFont (FontSize / 5) is used instead. The number keeps the
							// top two thirds of the cell and the name takes the bottom third.
							if (Rects[weeknr, currentDay].Width < len.Width)
							{
								g.DrawString(JmenoText, smallFont, foreBr, new RectangleF(Rects[weeknr, currentDay].X, Rects[weeknr, currentDay].Y + (float)(2.0 * Rects[weeknr, currentDay].Height / 3.0), Rects[weeknr, currentDay].Width, (float)(Rects[weeknr, currentDay].Height / 3.0)), f);
							}
							else
							{
								g.DrawString(JmenoText, subFont, foreBr, new RectangleF(Rects[weeknr, currentDay].X, Rects[weeknr, currentDay].Y + (float)(2.0 * Rects[weeknr, currentDay].Height / 3.0), Rects[weeknr, currentDay].Width, (float)(Rects[weeknr, currentDay].Height / 3.0)), f);
							}
						}
						else
						{
							g.DrawString(cislo.ToString(), fnt, foreBr, new RectangleF(Rects[weeknr, currentDay].X, Rects[weeknr, currentDay].Y, Rects[weeknr, currentDay].Width, (float)(2.0 * Rects[weeknr, currentDay].Height / 3.0)), f);
						}
					}
					else
					{
						g.DrawString(cislo.ToString(), fnt, foreBr, new RectangleF(Rects[weeknr, currentDay].X, Rects[weeknr, currentDay].Y, Rects[weeknr, currentDay].Width, Rects[weeknr, currentDay].Height), f);
					}
					// Rectangles are compared by value as Hashtable keys. A click on any point
					// inside the cell therefore finds this date again.
					AktualniDny[Rects[weeknr, currentDay]] = dt;
					// The loop adds one day at a time, starting from the 1st at midnight, so cislo
					// and dt.Day stay equal.
					dt += new TimeSpan(1, 0, 0, 0);
				}
			}
			catch
			{
			}
		}
		#region UserControl events

		private void jhKalendarMesic_Paint(object sender, PaintEventArgs e)
		{
			CountSizes();
			// Font cannot be created with a size of zero or less. A tiny control can drive
			// CountSizes below 1, so 8 is used as a floor.
			if (m_FontSize <= 0) m_FontSize = 8;
			// The days are filled before the grid lines are drawn, so the lines stay visible on
			// top of the cell backgrounds.
			DrawDays(e.Graphics);
			DrawGrid(e.Graphics);
		}

		private void jhKalendarMesic_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			foreach (Rectangle r in Rects)
			{
				if (e.X >= r.X && e.X < r.X + r.Width && e.Y >= r.Y && e.Y < r.Y + r.Height)
				{
					// Header cells and empty cells have no entry in AktualniDny, so clicks on them
					// are ignored.
					if (AktualniDny[r] is DateTime)
					{
						DateTime dt = (DateTime)AktualniDny[r];
						SelectedDay = dt;
						Invalidate(true);
						if (SelectionWasChanged != null) SelectionWasChanged(this, SelectedDay);
					}
				}
			}
		}

		private void jhKalendarMesic_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool FoundG = false;
			foreach (Rectangle r in Rects)
			{
				// Jestli je prave zobrazen svatek, nebo jmeno
				if (e.X >= r.X && e.X <= r.X + r.Width && e.Y >= r.Y && e.Y <= r.Y + r.Height)
				{
					DateTime Date = DateTime.Now;
					// Bude tu statni svatek
					StatniSvatek ss = AktualniStatniSvatky[r] as StatniSvatek;
					// Bude tu krestanský svatek
					KrestanskejSvatek ks = AktualniKrestanskySvatky[r] as KrestanskejSvatek;
					// Bude tu lidsky svatek
					LidskejSvatek jmeno = AktualniLidskySvatky[r] as LidskejSvatek;
					FoundG = true;
					// Zobrazit nejakou informaci?
					string s = ""; // Text
					if (ss != null)
					{
						s += Translate.T("National holiday: ") + Translate.T(ss.Jmeno);
						Date = ss.Den;
					}
					if (ss != null && ks != null) s += "\r\n";
					if (ks != null && ks.Jmeno != "")
					{
						s += Translate.T("Christian holiday : ") + Translate.T(ks.Jmeno);
						Date = ks.Den;
					}
					if (jmeno != null)
					{
						if (ss != null || ks != null) s += "\r\n";
						s += Translate.T("Name day : ") + jmeno.VsechnyJmena;
						Date = jmeno.Den;
					}
					if (s != "")
					{
						// The tooltip width is only estimated, at 5 px per character.
						int width = s.Length * 5;
						// To prevent overflowing the TOOLTIP is displayed on the oposite side in case if is too close to the end of screen

						int left, top;
						// Near the right edge of the primary screen the tooltip is centred on the
						// pointer. Near the left edge it starts at the pointer.
						if (this.PointToScreen(e.Location).X >= (Screen.PrimaryScreen.Bounds.Width - width/2))
						{
							left = e.X - width / 2;
							top = e.Y + 20;
						}
						if (this.PointToScreen(e.Location).X < width / 2)
						{
							left = e.X;
							top = e.Y + 20;
						}
						else
						{
							left = e.X - width/2;
							top = e.Y + 20;
						}
						// Do not show a new hint until the previous is closed
						if (!tooltip.Active || tooltip.ToolTipTitle != Date.ToString("dd.MM."))
						{
							tooltip.ToolTipTitle = Date.ToString("dd.MM.");
							tooltip.Show(s, this, left, top, 20000);
						}
					}
					else
					{
						if (tooltip.Active)
						{
							tooltip.ToolTipTitle = "";
							tooltip.Hide(this);
						}
					}
					// At most one cell is handled per move. Header rectangles overlap each other,
					// so this stops a second pass.
					break;
				}
			}
			// Jestli nic nebylo nalezeno, tak zavru tooltip
			if (!FoundG)
			{
				if (tooltip.Active)
				{
					tooltip.ToolTipTitle = "";
					tooltip.Hide(this);
				}
			}
		}

		private void buttonLeft_Click(object sender, System.EventArgs e)
		{
			// One calendar month; AddMonths keeps the day within the shorter month.
			StartDate = StartDate.AddMonths(-1);
			Invalidate(true);
		}

		private void buttonRight_Click(object sender, System.EventArgs e)
		{
			StartDate = StartDate.AddMonths(1);
			Invalidate(true);
		}
		#endregion

		// Refresh Today
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Timer1 ticks every second. This block runs once, on the tick when the hour first
			// becomes 0, which is the date rollover.
			if ( LastHour != DateTime.Now.Hour && DateTime.Now.Hour == 0)
			{
				// TimeSpan.Hours is the hours part of the difference (0 to 23), not the total
				// number of hours.
				if ((DateTime.Now - SelectedDay).Hours <= 24)
				{
					Today = DateTime.Now;
					SelectedDay = Today;
					Invalidate(true);
					if (TodayWasChanged != null) TodayWasChanged(this, Today);
				}
			}
			LastHour = DateTime.Now.Hour;
		}

		// Vypocita jmeniny
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			// Timer2 uses the default WinForms interval of 100 ms. While this view is shown, it
			// recomputes the feasts when the shared table holds another year or language, including
			// when the user pages across a year boundary.
			if (Visible && Liturgie.CheckYear(StartDate.Year))
			{
				LastYear = StartDate.Year;
				Liturgie.SetYear(LastYear);
				Invalidate(true);
			}
		}

		public void CloseTooltip()
		{
			if (tooltip.Active)
			{
				tooltip.ToolTipTitle = "";
				tooltip.Hide(this);
			}
		}
	}
}
