/*
 * Tests for the church-year and holiday tables. Christian feasts are read for one year and looked
 * up by date in the current language. The holiday and name-day parsers keep only lines whose
 * day.month. date is valid.
 */
using System;
using System.Collections;
using NorreTec;
using Xunit;

namespace NorreTec.Tests
{
	public class LiturgieTests
	{
		/// <summary>
		/// Read fills that year's feasts first, so that Get can find the date.
		/// </summary>
		static string Feast(int year, int month, int day)
		{
			KrestanskejSvatek.Read(year);
			return KrestanskejSvatek.Get(new DateTime(year, month, day)).Jmeno;
		}

		[Fact]
		public void Sundays_and_movable_feasts_follow_Christ_the_King()
		{
			Translate.CurrentLang = (int)EnumJazyky.CZ;
			Assert.Equal("1. neděle postní (cyklus čtení A)", Feast(2026, 2, 22));
			Assert.Equal("14. neděle v mezidobí (cyklus čtení A)", Feast(2026, 7, 5));
			Assert.Equal("Slavnost Ježíše Krista Krále", Feast(2026, 11, 22));
			Assert.Equal("1. neděle adventní (cyklus čtení B)", Feast(2026, 11, 29));
			Assert.Equal("Svátek sv. Rodiny", Feast(2022, 12, 30));
			Assert.Equal("1. neděle adventní (cyklus čtení C)", Feast(2000, 12, 3));
		}

		[Fact]
		public void Holiday_and_name_day_lines_that_do_not_parse_are_skipped()
		{
			// Only the first of the four lines parses: the non-date, 31 February and the empty
			// line are dropped. Table index 9 lies outside the five language numbers, so the real
			// tables are untouched.
			StatniSvatek.Read("01.05.;Svátek práce;ostatní svátek\nnot a date;x\n31.02.;Nope\n\n", 9);
			StatniSvatek s = (StatniSvatek)((DictionaryEntry)Assert.Single(StatniSvatek.Table[9])).Value;
			Assert.Equal(new DateTime(2000, 5, 1), s.Den);
			Assert.Equal("ostatní svátek", s.Popis);

			// Only the first line parses. Jmeno is the first name, VsechnyJmena joins all names
			// with a space, and the CRLF ending is not kept.
			LidskejSvatek.Read("07.12.;Ambrož;Benjamín\r\n99.99.;Nikdo\njen text\n", 9);
			LidskejSvatek l = (LidskejSvatek)((DictionaryEntry)Assert.Single(LidskejSvatek.Table[9])).Value;
			Assert.Equal(new DateTime(2000, 12, 7), l.Den);
			Assert.Equal("Ambrož", l.Jmeno);
			Assert.Equal("Ambrož Benjamín", l.VsechnyJmena);
		}
	}
}
