/*
 * Drives TelmeVelUC and Licence through their public methods and, where nothing public exists,
 * through reflection on private members and handlers. Helpers find child controls depth-first,
 * raise clicks without showing a form, and pump the message loop when views must paint. Tests
 * cover day selection shared by the year, month and week views, name search, language switching,
 * arrow paging and feast lookup. Parallel runs are turned off because the language, tables and
 * selection are static.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NorreTec;
using Xunit;

// The library keeps its language, tables and the month view's selection in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorreTec.Tests
{
	public class TelmeVelUCTests
	{
		/// <summary>
		/// Depth-first search that returns the first match in child order, or null if nothing in
		/// the tree matches.
		/// </summary>
		static T Find<T>(Control root, Func<T, bool> match) where T : Control
		{
			foreach (Control c in root.Controls)
			{
				T t = c as T;
				if (t != null && match(t)) return t;
				t = Find(c, match);
				if (t != null) return t;
			}
			return null;
		}

		static void Click(Button b)
		{
			// Calling OnClick directly raises Click even when the form has never been shown or its
			// controls have no handle.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });
		}

		static void Pump()
		{
			// Runs queued window messages for one second, so that painting and posted work finish
			// before the asserts.
			DateTime end = DateTime.Now.AddSeconds(1);
			while (DateTime.Now < end) Application.DoEvents();
		}

		static DateTime Shown(Control view)
		{
			// Reads the private m_StartDate that a year or month view uses for its shown period.
			return (DateTime)view.GetType().GetField("m_StartDate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
		}

		static void AssertSelectedEverywhere(TelmeVelUC uc, DateTime dt)
		{
			Assert.Equal(dt, Find<jhKalendarRok>(uc, v => true).GetSelected());
			Assert.Equal(dt, Find<jhKalendarMesic>(uc, v => true).GetSelected());
			Assert.Equal(dt, Find<jhKalendarTyden>(uc, v => true).GetSelected());
		}

		/// <summary>
		/// SetTexts is public on this form so the control can refresh its host after a language
		/// change. Refreshed counts those calls.
		/// </summary>
		class Host : Form
		{
			public int Refreshed = 0;
			public void SetTexts() { Refreshed++; }
		}

		[Fact]
		public void SelectDay_is_shown_in_all_views_and_reported_by_GetInfo()
		{
			TelmeVelUC uc = new TelmeVelUC();
			uc.SetLang((int)EnumJazyky.UK);
			DateTime dt = new DateTime(2026, 3, 15);
			uc.SelectDay(dt);
			AssertSelectedEverywhere(uc, dt);
			// The English info line has fixed spacing, including three trailing spaces.
			Assert.Equal("( Today: " + DateTime.Now.ToShortDateString() + "  -  Selected day: " + dt.ToShortDateString() + " )   ", uc.GetInfo());
		}

		[Fact]
		public void FindName_selects_a_name_day_or_national_holiday_of_the_selected_year_or_changes_nothing()
		{
			TelmeVelUC uc = new TelmeVelUC();
			uc.SetLang((int)EnumJazyky.CZ);
			uc.SelectDay(new DateTime(2027, 1, 10));
			// The search is case-insensitive, and it stays within 2027, the year of the selected
			// day.
			Assert.True(uc.FindName("václav"));
			AssertSelectedEverywhere(uc, new DateTime(2027, 9, 28));

			uc.SetLang((int)EnumJazyky.SK);
			Assert.True(uc.FindName("ústavy"));
			AssertSelectedEverywhere(uc, new DateTime(2027, 9, 1));
			Assert.Equal("Deň Ústavy Slovenskej republiky", StatniSvatek.Get(new DateTime(2027, 9, 1)).Jmeno);

			// An unknown name returns false and leaves the selection on the last found day.
			Assert.False(uc.FindName("Qwxzq"));
			AssertSelectedEverywhere(uc, new DateTime(2027, 9, 1));
		}

		[Fact]
		public void Language_switch_translates_tabs_texts_and_refreshes_the_host()
		{
			Host host = new Host();
			TelmeVelUC uc = new TelmeVelUC();
			host.Controls.Add(uc);
			TabControl tabs = Find<TabControl>(uc, t => true);

			uc.SetLang((int)EnumJazyky.DE);
			uc.SetTexts();
			Assert.Equal(1, uc.GetLang());
			Assert.Equal(new[] { "Jahr", "Monat", "Woche" }, new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text, tabs.TabPages[2].Text });
			Assert.Equal("Dezember", uc.TranslateT("December"));
			Assert.Equal("Sonntag", Translate.T("neděle"));
			// Text with no translation comes back unchanged.
			Assert.Equal("Kein Eintrag", uc.TranslateT("Kein Eintrag"));
			// SetIconText is private, so Christmas Day 2026 is passed to it through reflection.
			typeof(TelmeVelUC).GetMethod("SetIconText", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(uc, new object[] { new DateTime(2026, 12, 25) });
			Assert.Contains("Kirchlicher Feiertag: ERSTER WEIHNACHTSTAG", uc.IconText);
			Assert.Equal(1, host.Refreshed);

			// Choosing a language in the combo box switches it just as SetLang does, and it
			// refreshes the host a second time.
			Find<ComboBox>(uc, c => true).SelectedIndex = (int)EnumJazyky.PL;
			Assert.Equal((int)EnumJazyky.PL, uc.GetLang());
			Assert.Equal("Tydzień", tabs.TabPages[2].Text);
			Assert.Equal(2, host.Refreshed);
		}

		[Fact]
		public void Licence_dialog_accepts_only_the_right_key()
		{
			Licence l = new Licence();
			l.right = "40321";
			// The read-only box holds the machine key, so the editable one is the licence key.
			TextBox key = Find<TextBox>(l, t => !t.ReadOnly);
			Button ok = Find<Button>(l, b => b.Text == "OK");
			key.Text = "40322";
			Click(ok);
			Assert.False(l.ok);
			key.Text = "40321";
			Click(ok);
			Assert.True(l.ok);
		}

		[Fact]
		public void Month_arrows_step_one_calendar_month()
		{
			TelmeVelUC uc = new TelmeVelUC();
			jhKalendarMesic mesic = Find<jhKalendarMesic>(uc, v => true);
			// From 31 January, one step forward must land in February 2026 and not skip to March.
			uc.SelectDay(new DateTime(2026, 1, 31));
			Click(Find<Button>(mesic, b => b.Text == ">>"));
			Assert.Equal("2026-02", Shown(mesic).ToString("yyyy-MM"));
			uc.SelectDay(new DateTime(2026, 3, 31));
			Click(Find<Button>(mesic, b => b.Text == "<<"));
			Assert.Equal("2026-02", Shown(mesic).ToString("yyyy-MM"));
		}

		[Fact]
		public void Month_view_at_default_size_draws_all_days_of_a_six_week_month()
		{
			jhKalendarMesic mesic = new jhKalendarMesic();
			mesic.SelectDay(new DateTime(2026, 8, 15));
			// Drawing to a bitmap forces a paint that fills AktualniDny. August 2026 starts on a
			// Saturday and spans six weeks, so all 31 days must fit at the default size.
			mesic.DrawToBitmap(new System.Drawing.Bitmap(mesic.Width, mesic.Height), mesic.ClientRectangle);
			System.Collections.Hashtable dny = (System.Collections.Hashtable)typeof(jhKalendarMesic).GetField("AktualniDny", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mesic);
			Assert.Equal(31, dny.Count);
			Assert.True(dny.ContainsValue(new DateTime(2026, 8, 31)));
		}

		[Fact]
		public void Feasts_follow_the_year_and_language_of_the_shown_view()
		{
			Form host = new Form();
			TelmeVelUC uc = new TelmeVelUC();
			host.Controls.Add(uc);
			host.Show();
			uc.SelectDay(new DateTime(2030, 11, 20));
			Pump();
			// The hidden month view pages into 2031; the shown year view stays on 2030.
			Button right = Find<Button>(Find<jhKalendarMesic>(uc, v => true), b => b.Text == ">>");
			Click(right);
			Click(right);
			uc.SetLang((int)EnumJazyky.PL);
			Pump();
			host.Close();
			// The Advent Sunday of 2030 in Polish shows that the feasts were reread for the year
			// view's 2030, not for the month view's 2031.
			Assert.Equal("1. niedziela Adwentu (cykl czytań C)", KrestanskejSvatek.Get(new DateTime(2030, 12, 1)).Jmeno);
		}

		[Fact]
		public void Year_arrows_step_one_calendar_year()
		{
			TelmeVelUC uc = new TelmeVelUC();
			jhKalendarRok rok = Find<jhKalendarRok>(uc, v => true);
			// The left arrow moves from 2028 to 2027, and the right arrow moves back again.
			uc.SelectDay(new DateTime(2028, 12, 31));
			Click(Find<Button>(rok, b => b.Text == "<<"));
			Assert.Equal(2027, Shown(rok).Year);
			Click(Find<Button>(rok, b => b.Text == ">>"));
			Assert.Equal(2028, Shown(rok).Year);
		}
	}
}
