using System;
using System.Web;
using System.Collections;
using System.Globalization;
using NorreTec;
namespace NorreTec
{
	/// <summary>
	/// StatniSvatek is a standard week's mark, not linked with the
	/// year, since it is supposed the years are from 01.01.2000.
	/// </summary>
	public class StatniSvatek
	{
		public string Jmeno;
		public string Popis;
		public DateTime Den = new DateTime();

		public StatniSvatek(string iJmeno, string iPopis, DateTime iDen)
		{
			this.Jmeno = iJmeno;
			this.Popis = iPopis;
			// The year is fixed to 2000, a leap year, so 29 February is accepted as a date.
			this.Den = new DateTime(2000, iDen.Month, iDen.Day);
			// Registers itself in the table of the language at CurrIdx. That table must already
			// exist, which Read ensures before constructing.
			Table[CurrIdx][Key(this.Den)] = this;
		}

		public static Hashtable[] Table = new Hashtable[10];
		public static int CurrIdx = 0; // currently used current language 
		//index for Table 


		/// <summary>
		/// Generate the key for the table from the date
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static string Key(DateTime dt)
		{
			return dt.ToString("MM.dd");
		}

		/// <summary>
		/// Return a name of a feast-day for a passed date.
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static StatniSvatek Get(DateTime dt)
		{
			// Looks up the table of the current language. That table must have been filled by Read
			// for this index.
			return Table[Translate.CurrentLang][Key(dt)] as StatniSvatek;
		}


		/// <summary>
		/// The Statni Svatky are generated from file into this hash table
		/// 
		/// </summary>
		/// <param name="data"></param>
		public static void Read(string data, int langidx)
		{
			// langidx must be between 0 and 9 to match the array size.
			CurrIdx = langidx;
			System.Globalization.CultureInfo ci = new CultureInfo("cs-CZ");

			if (Table[CurrIdx] != null) 
			    Table[CurrIdx].Clear();
			else
			    Table[CurrIdx] = new Hashtable();

			foreach(string l in data.Split('\n'))
			{
				string line = l.Trim(" \t\n\r".ToCharArray());
				string[] row = line.Split(';');
				if (row != null && row.Length > 1)
				{
					// The day and month field gets "2000" appended before it is parsed with Czech
					// culture.
					string date = row[0].Trim() + "2000";
					string name = row[1].Trim();
					string desc = "";
					if (row.Length > 2) desc = row[2].Trim();

					// Lines that do not parse are silently skipped. The constructor adds each
					// parsed entry to the table.
					try
					{
						DateTime dt = DateTime.Parse(date, ci);
						new StatniSvatek(name, desc, dt);
					}
					catch
					{
					}
				}//if
			}//foreach
		}
	} // class StatniSvatek
	
}
