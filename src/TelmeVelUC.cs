/*
 * Hosts three calendar views in tabs titled Week, Month and Year, plus a language picker, and
 * keeps the selected day the same in all three. The constructor loads holiday and name-day tables
 * for five languages. It then builds the controls and routes each view's SelectionWasChanged into
 * SelectedDateChanged, which pushes the date to every view. Picking a language sets
 * Translate.CurrentLang, rebuilds the Christian holiday table and reapplies all captions,
 * including the parent's. A licence flag is read at start and can be set through a dialog in
 * ShowLicense.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;

namespace NorreTec
{
	public class TelmeVelUC : UserControl
	{
		private TabControl tabControl1;
		private TabPage tabPageMesic;
		private TabPage tabPageRok;
		private jhKalendarMesic jhKalendarMesic1;
		private jhKalendarRok jhKalendarRok1;
		private TabPage tabPageTyden;
		private jhKalendarTyden jhKalendarTyden1;
		private ComboBox comboBoxJazyk;
		/// <summary>
		/// False while SetTexts runs, so the combo handler ignores index changes made by code. It
		/// is public, so other code can read it.
		/// </summary>
		public bool Inited = false;
		private Timer timer1;
		private Timer timer2;
		private int LicenceTimer = 300;
		private DateTime LastLicenceShow = new DateTime(1900, 01, 01);
		private bool LicenceOK = false;
		/// <summary>
		/// Set while the licence dialog is open, so a second ShowLicense call returns at once
		/// instead of opening another dialog.
		/// </summary>
		private bool licinprogress = false;
		
		/// <summary>
		/// IconText and IconDate are set together by SetIconText, and only when the day has a
		/// holiday or name day. Otherwise they keep their earlier values.
		/// </summary>
		public string IconText = "";
		public DateTime IconDate = DateTime.Now;

		public TelmeVelUC()
		{
			// Tables are indexed by the EnumJazyky value, while lookups use the combo's
			// SelectedIndex. Each enum value must therefore equal that language's position in
			// comboBoxJazyk.
			StatniSvatek.Read(Properties.Resources.statni_svatky_uk, (int)EnumJazyky.UK);
			LidskejSvatek.Read(Properties.Resources.jmena_uk, (int)EnumJazyky.UK);
			StatniSvatek.Read(Properties.Resources.statni_svatky_de, (int)EnumJazyky.DE);
			LidskejSvatek.Read(Properties.Resources.jmena_de, (int)EnumJazyky.DE);
			StatniSvatek.Read(Properties.Resources.statni_svatky_cz, (int)EnumJazyky.CZ);
			LidskejSvatek.Read(Properties.Resources.jmena_cz, (int)EnumJazyky.CZ);
			StatniSvatek.Read(Properties.Resources.statni_svatky_sk, (int)EnumJazyky.SK);
			LidskejSvatek.Read(Properties.Resources.jmena_sk, (int)EnumJazyky.SK);
			StatniSvatek.Read(Properties.Resources.statni_svatky_pl, (int)EnumJazyky.PL);
			LidskejSvatek.Read(Properties.Resources.jmena_pl, (int)EnumJazyky.PL);
			InitializeComponent();
			// Subscriptions come after InitializeComponent because the calendar fields are null
			// until it runs.
			jhKalendarTyden1.SelectionWasChanged += SelectedDateChanged;
			jhKalendarMesic1.SelectionWasChanged += SelectedDateChanged;
			jhKalendarRok1.SelectionWasChanged += SelectedDateChanged;
			SetTexts();
			LoadLicence();
			// Computed once for the year view's selected day. Later date changes do not refresh
			// it.
			SetIconText(jhKalendarRok1.GetSelected());
		}

		public void SetTexts()
		{
			// Inited is cleared while texts change so that setting comboBoxJazyk.SelectedIndex
			// below does not re-enter comboBoxJazyk_SelectedIndexChanged and loop back here.
			Inited = false;
			tabPageMesic.Text = Translate.T("Month");
			tabPageRok.Text = Translate.T("Year");
			tabPageTyden.Text = Translate.T("Week");
			try
			{
				// Reflection lets any parent with a public instance SetTexts refresh its own
				// captions. If the parent has no such method, the call throws and the exception is
				// dropped.
				if (Parent!=null)
					Parent.GetType().InvokeMember("SetTexts", System.Reflection.BindingFlags.InvokeMethod |
								System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance,
								null, Parent, null);
			}
			catch
			{
			}

			jhKalendarTyden1.SetTexts();
			jhKalendarMesic1.SetTexts();
			jhKalendarRok1.SetTexts();
			comboBoxJazyk.SelectedIndex = Translate.CurrentLang;
			Inited = true;
		}

		/// <summary>
		/// Sets the date on all three views, including the one that raised the event.
		/// Invalidate(true) repaints the child controls too.
		/// </summary>
		private void SelectedDateChanged(object sender, DateTime dt)
		{
			jhKalendarTyden1.SelectDay(dt);
			jhKalendarMesic1.SelectDay(dt);
			jhKalendarRok1.SelectDay(dt);
			Invalidate(true);
		}

		public void SelectDay(DateTime dt)
		{
			jhKalendarTyden1.SelectDay(dt);
			jhKalendarMesic1.SelectDay(dt);
			jhKalendarRok1.SelectDay(dt);
			Invalidate(true);
		}

		public string GetInfo()
		{
			// Both dates are read from the year view, which SelectDay keeps in step with the
			// others.
			return "( " + Translate.T("Today") + ": " + jhKalendarRok1.GetToday().ToShortDateString() +
			    "  -  " + Translate.T("Selected Day") + ": " + jhKalendarRok1.GetSelected().ToShortDateString() +
			    " )   ";
		}

		public string TranslateT(string txt)
		{
			return Translate.T(txt);
		}

		private void comboBoxJazyk_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!Inited) return;
			Translate.CurrentLang = comboBoxJazyk.SelectedIndex;
			// The Christian holiday table is not split by language. It is rebuilt for the current
			// calendar year, not the selected one.
			KrestanskejSvatek.Read(DateTime.Now.Year);
			SetTexts();
		}

		/// <summary>
		/// Unlike the combo handler, this does not call SetTexts. Captions keep the old language
		/// until SetTexts is called.
		/// </summary>
		public void SetLang(int l)
		{
			Translate.CurrentLang = l;
			KrestanskejSvatek.Read(DateTime.Now.Year);
		}

		public int GetLang()
		{
			return Translate.CurrentLang;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
		}

		private string GetLicInputValue()
		{
			if (PublicViolation.GetKeys() == null || PublicViolation.GetKeys().Length == 0)
				return PublicViolation.ReadAnotherKey();
			else
				return (PublicViolation.GetKeys())[0];
		}

		/// <summary>
		/// Applies GetCRC to the same key that GetLicInputValue returns: the first stored key, or
		/// ReadAnotherKey when none are stored.
		/// </summary>
		private string GetLicOutValue()
		{
			if (PublicViolation.GetKeys() == null || PublicViolation.GetKeys().Length == 0)
				return(PublicViolation.GetCRC(PublicViolation.ReadAnotherKey()));
			else
				return (PublicViolation.GetCRC((PublicViolation.GetKeys())[0]));
		}

		private void SaveLicence(string s)
		{
			PublicViolation.PutLicense(s);
		}
		
		private void LoadLicence()
		{
			// LicenceOK is read from storage only here. ShowLicense later sets it directly after a
			// successful dialog.
			LicenceOK = PublicViolation.GetLicense();
		}
		
		
		private void timer2_Tick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Only the year view's MouseLeave is wired to this handler, but it closes the tooltips of
		/// all three views.
		/// </summary>
		private void jhKalendarRok1_MouseLeave(object sender, EventArgs e)
		{
			jhKalendarTyden1.CloseTooltip();
			jhKalendarMesic1.CloseTooltip();
			jhKalendarRok1.CloseTooltip();
		}

		/// <summary>
		/// Does nothing if the licence is already accepted or a dialog is open. On success, the
		/// value passed in as right is saved.
		/// </summary>
		public void ShowLicense()
		{
			if (licinprogress) return;
			if (!LicenceOK)
			{
				licinprogress = true;
				Licence l = new Licence();
				
				l.intext = GetLicInputValue();
				l.right = GetLicOutValue();

				l.ShowDialog();
				if (l.ok)
				{
					LicenceOK = true;
					SaveLicence(l.right);
				}
				licinprogress = false;
			}

		}

		public bool LicOK()
		{
			// Reads PublicViolation.LicenseOK, not the LicenceOK field, so the two can differ.
			return PublicViolation.LicenseOK;
		}

		/// <summary>
		/// Najde svátek podle zadaného řetězce. 
		/// Pokud najde, nastaví kalendář na příslušný den.
		/// </summary>
		public bool FindName(string name)
		{
			DateTime dt = DateTime.Now;
			bool found = false;
			try
			{
				// Searches name days first, then Christian holidays, then national holidays,
				// moving on only if the earlier table had no match. The loops never break, so the
				// last match found in a table wins. Matching is a case-insensitive substring test.
				// The date uses the month view's selected year: a 6 December match while 2024 is
				// selected gives 6 Dec 2024.
				System.Collections.IDictionaryEnumerator im = LidskejSvatek.Table[Translate.CurrentLang].GetEnumerator();
				while (im.MoveNext())
				{
					LidskejSvatek l = im.Value as LidskejSvatek;
					// A 29 February entry is passed over in a year that has no such day.
					if (l != null && l.Jmeno.IndexOf(name, System.StringComparison.CurrentCultureIgnoreCase) >= 0
						&& l.Den.Day <= DateTime.DaysInMonth(jhKalendarMesic1.GetSelected().Year, l.Den.Month))
					{
						dt = new DateTime(jhKalendarMesic1.GetSelected().Year, l.Den.Month,l.Den.Day);
						found = true;
					}
				}

				if (!found)
				{
					im = KrestanskejSvatek.Table.GetEnumerator();
					while (im.MoveNext())
					{
						KrestanskejSvatek k = im.Value as KrestanskejSvatek;
						if (k != null && k.Jmeno.IndexOf(name, System.StringComparison.CurrentCultureIgnoreCase) >= 0)
						{
							dt = new DateTime(jhKalendarMesic1.GetSelected().Year, k.Den.Month,k.Den.Day);
							found = true;
						}
					}
				}
				if (!found)
				{
					im = StatniSvatek.Table[Translate.CurrentLang].GetEnumerator();
					while (im.MoveNext())
					{
						StatniSvatek s = im.Value as StatniSvatek;
						if (s != null && s.Jmeno.IndexOf(name, System.StringComparison.CurrentCultureIgnoreCase) >= 0)
						{
							dt = new DateTime(jhKalendarMesic1.GetSelected().Year, s.Den.Month,s.Den.Day);
							found = true;
						}
					}
				}
				if (found)
				{
					jhKalendarTyden1.SelectDay(dt);
					jhKalendarMesic1.SelectDay(dt);
					jhKalendarRok1.SelectDay(dt);
					Invalidate(true);
				}
			}
			catch (Exception)
			{
			}
			return found;
		}

		private void SetIconText(DateTime dt)
		{
			// Builds up to three lines joined by CRLF: national holiday, then Christian holiday if
			// its name is non-empty, then all name days.
			StatniSvatek svatek =StatniSvatek.Table[Translate.CurrentLang][StatniSvatek.Key(dt)] as StatniSvatek;
			KrestanskejSvatek ksvatek = KrestanskejSvatek.Table[KrestanskejSvatek.Key(dt)] as KrestanskejSvatek;
			LidskejSvatek jmena = LidskejSvatek.Table[Translate.CurrentLang][LidskejSvatek.Key(dt)] as LidskejSvatek;
			string ss = "";
			if (svatek != null)
			{
				ss = ss + Translate.T("National holiday: ") + Translate.T(svatek.Jmeno);
			}
			// The break goes in only when both holidays are present, so a lone Christian holiday
			// starts without a leading newline.
			if (svatek!=null && ksvatek !=null && ksvatek.Jmeno != "")
				ss += "\r\n";
			if (ksvatek != null && ksvatek.Jmeno != "")
			{
				ss = ss + Translate.T("Christian holiday : ") + Translate.T(ksvatek.Jmeno);
			}
			if (jmena != null)
			{
				if (ss != "")
					ss += "\r\n";
				ss = ss + Translate.T("Name day : ") + jmena.VsechnyJmena;
			}

			if (ss != "")
			{
				IconText = ss;
				IconDate = dt;
			}

		}



		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// components owns the two timers, so they are disposed with the control.
				components.Dispose();
			}
			base.Dispose(disposing);
		}



		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// comboBoxJazyk is added before tabControl1, which puts it in front, at the top right over
		/// the tab strip.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageRok = new System.Windows.Forms.TabPage();
			this.jhKalendarRok1 = new NorreTec.jhKalendarRok();
			this.tabPageMesic = new System.Windows.Forms.TabPage();
			this.jhKalendarMesic1 = new NorreTec.jhKalendarMesic();
			this.tabPageTyden = new System.Windows.Forms.TabPage();
			this.jhKalendarTyden1 = new NorreTec.jhKalendarTyden();
			this.comboBoxJazyk = new System.Windows.Forms.ComboBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.tabControl1.SuspendLayout();
			this.tabPageRok.SuspendLayout();
			this.tabPageMesic.SuspendLayout();
			this.tabPageTyden.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageRok);
			this.tabControl1.Controls.Add(this.tabPageMesic);
			this.tabControl1.Controls.Add(this.tabPageTyden);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.tabControl1.HotTrack = true;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(800, 612);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageRok
			// 
			this.tabPageRok.BackColor = System.Drawing.Color.LightGray;
			this.tabPageRok.Controls.Add(this.jhKalendarRok1);
			this.tabPageRok.Location = new System.Drawing.Point(4, 24);
			this.tabPageRok.Name = "tabPageRok";
			this.tabPageRok.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageRok.Size = new System.Drawing.Size(792, 584);
			this.tabPageRok.TabIndex = 1;
			this.tabPageRok.Text = "Rok";
			// 
			// jhKalendarRok1
			// 
			this.jhKalendarRok1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.jhKalendarRok1.DnesBackColor = System.Drawing.Color.LightSkyBlue;
			this.jhKalendarRok1.DnesForeColor = System.Drawing.Color.Black;
			this.jhKalendarRok1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.jhKalendarRok1.DrawNames = false;
			this.jhKalendarRok1.FontSize = 9;
			this.jhKalendarRok1.GridColor = System.Drawing.Color.Black;
			this.jhKalendarRok1.KrestSvatekBackColor = System.Drawing.Color.White;
			this.jhKalendarRok1.KrestSvatekForeColor = System.Drawing.Color.Salmon;
			this.jhKalendarRok1.Location = new System.Drawing.Point(3, 3);
			this.jhKalendarRok1.Name = "jhKalendarRok1";
			this.jhKalendarRok1.NedeleBackColor = System.Drawing.Color.LightSalmon;
			this.jhKalendarRok1.NedeleForeColor = System.Drawing.Color.Black;
			this.jhKalendarRok1.NormalBackColor = System.Drawing.Color.White;
			this.jhKalendarRok1.NormalForeColor = System.Drawing.Color.Black;
			this.jhKalendarRok1.SelectedBackColor = System.Drawing.Color.Gray;
			this.jhKalendarRok1.ShowButtons = true;
			this.jhKalendarRok1.Size = new System.Drawing.Size(786, 578);
			this.jhKalendarRok1.SobotaBackColor = System.Drawing.Color.LightBlue;
			this.jhKalendarRok1.SobotaForeColor = System.Drawing.Color.Black;
			this.jhKalendarRok1.StatniSvatekBackColor = System.Drawing.Color.White;
			this.jhKalendarRok1.StatniSvatekForeColor = System.Drawing.Color.Green;
			this.jhKalendarRok1.TabIndex = 0;
			this.jhKalendarRok1.TodayBackColor = System.Drawing.Color.Yellow;
			this.jhKalendarRok1.MouseLeave += new System.EventHandler(this.jhKalendarRok1_MouseLeave);
			// 
			// tabPageMesic
			// 
			this.tabPageMesic.BackColor = System.Drawing.Color.LightGray;
			this.tabPageMesic.Controls.Add(this.jhKalendarMesic1);
			this.tabPageMesic.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.tabPageMesic.Location = new System.Drawing.Point(4, 24);
			this.tabPageMesic.Name = "tabPageMesic";
			this.tabPageMesic.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageMesic.Size = new System.Drawing.Size(792, 584);
			this.tabPageMesic.TabIndex = 0;
			this.tabPageMesic.Text = "Měsíc";
			// 
			// jhKalendarMesic1
			// 
			this.jhKalendarMesic1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.jhKalendarMesic1.DnesBackColor = System.Drawing.Color.LightSkyBlue;
			this.jhKalendarMesic1.DnesForeColor = System.Drawing.Color.Black;
			this.jhKalendarMesic1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.jhKalendarMesic1.DrawNames = true;
			this.jhKalendarMesic1.FontSize = 48;
			this.jhKalendarMesic1.GridColor = System.Drawing.Color.Black;
			this.jhKalendarMesic1.KrestSvatekBackColor = System.Drawing.Color.White;
			this.jhKalendarMesic1.KrestSvatekForeColor = System.Drawing.Color.Salmon;
			this.jhKalendarMesic1.Location = new System.Drawing.Point(3, 3);
			this.jhKalendarMesic1.Margin = new System.Windows.Forms.Padding(4);
			this.jhKalendarMesic1.Name = "jhKalendarMesic1";
			this.jhKalendarMesic1.NedeleBackColor = System.Drawing.Color.LightSalmon;
			this.jhKalendarMesic1.NedeleForeColor = System.Drawing.Color.Black;
			this.jhKalendarMesic1.NormalBackColor = System.Drawing.Color.White;
			this.jhKalendarMesic1.NormalForeColor = System.Drawing.Color.Black;
			this.jhKalendarMesic1.SelectedBackColor = System.Drawing.Color.Gray;
			this.jhKalendarMesic1.ShowButtons = true;
			this.jhKalendarMesic1.Size = new System.Drawing.Size(186, 66);
			this.jhKalendarMesic1.SobotaBackColor = System.Drawing.Color.LightBlue;
			this.jhKalendarMesic1.SobotaForeColor = System.Drawing.Color.Black;
			this.jhKalendarMesic1.StatniSvatekBackColor = System.Drawing.Color.White;
			this.jhKalendarMesic1.StatniSvatekForeColor = System.Drawing.Color.Green;
			this.jhKalendarMesic1.TabIndex = 0;
			this.jhKalendarMesic1.TodayBackColor = System.Drawing.Color.Yellow;
			// 
			// tabPageTyden
			// 
			this.tabPageTyden.Controls.Add(this.jhKalendarTyden1);
			this.tabPageTyden.Location = new System.Drawing.Point(4, 24);
			this.tabPageTyden.Name = "tabPageTyden";
			this.tabPageTyden.Size = new System.Drawing.Size(792, 584);
			this.tabPageTyden.TabIndex = 2;
			this.tabPageTyden.Text = "Týden";
			this.tabPageTyden.UseVisualStyleBackColor = true;
			// 
			// jhKalendarTyden1
			// 
			this.jhKalendarTyden1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.jhKalendarTyden1.DnesBackColor = System.Drawing.Color.LightSkyBlue;
			this.jhKalendarTyden1.DnesForeColor = System.Drawing.Color.Black;
			this.jhKalendarTyden1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.jhKalendarTyden1.DrawNames = true;
			this.jhKalendarTyden1.FontSize = 27;
			this.jhKalendarTyden1.GridColor = System.Drawing.Color.Black;
			this.jhKalendarTyden1.KrestSvatekBackColor = System.Drawing.Color.White;
			this.jhKalendarTyden1.KrestSvatekForeColor = System.Drawing.Color.Red;
			this.jhKalendarTyden1.Location = new System.Drawing.Point(0, 0);
			this.jhKalendarTyden1.Name = "jhKalendarTyden1";
			this.jhKalendarTyden1.NedeleBackColor = System.Drawing.Color.LightSalmon;
			this.jhKalendarTyden1.NedeleForeColor = System.Drawing.Color.Black;
			this.jhKalendarTyden1.NormalBackColor = System.Drawing.Color.White;
			this.jhKalendarTyden1.NormalForeColor = System.Drawing.Color.Black;
			this.jhKalendarTyden1.SelectedBackColor = System.Drawing.Color.Gray;
			this.jhKalendarTyden1.ShowButtons = true;
			this.jhKalendarTyden1.Size = new System.Drawing.Size(192, 72);
			this.jhKalendarTyden1.SobotaBackColor = System.Drawing.Color.LightBlue;
			this.jhKalendarTyden1.SobotaForeColor = System.Drawing.Color.Black;
			this.jhKalendarTyden1.StatniSvatekBackColor = System.Drawing.Color.White;
			this.jhKalendarTyden1.StatniSvatekForeColor = System.Drawing.Color.Green;
			this.jhKalendarTyden1.TabIndex = 0;
			this.jhKalendarTyden1.TodayBackColor = System.Drawing.Color.Yellow;
			// 
			// comboBoxJazyk
			// 
			this.comboBoxJazyk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxJazyk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxJazyk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.comboBoxJazyk.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.comboBoxJazyk.FormattingEnabled = true;
			this.comboBoxJazyk.Items.AddRange(new object[] {
            "English",
            "Deutsch",
            "Čeština",
            "Slovenština",
            "Polska"});
			this.comboBoxJazyk.Location = new System.Drawing.Point(719, 2);
			this.comboBoxJazyk.Name = "comboBoxJazyk";
			this.comboBoxJazyk.Size = new System.Drawing.Size(78, 20);
			this.comboBoxJazyk.TabIndex = 1;
			this.comboBoxJazyk.SelectedIndexChanged += new System.EventHandler(this.comboBoxJazyk_SelectedIndexChanged);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Enabled = true;
			this.timer2.Interval = 10000;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// TelmeVelUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.LightGray;
			this.Controls.Add(this.comboBoxJazyk);
			this.Controls.Add(this.tabControl1);
			this.Name = "TelmeVelUC";
			this.Size = new System.Drawing.Size(800, 612);
			this.tabControl1.ResumeLayout(false);
			this.tabPageRok.ResumeLayout(false);
			this.tabPageMesic.ResumeLayout(false);
			this.tabPageTyden.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
