using System;
using System.Web;
using System.Collections;
using System.Globalization;
using NorreTec;
namespace NorreTec
{
	/// <summary>
	/// LidskejSvatek is a standard week's mark, not linked with the
	/// year, since it is supposed the years are from 01.01.2000.
	/// </summary>
	public class LidskejSvatek
	{
		public string Jmeno;
		public string VsechnyJmena;
		public string Popis;
		public DateTime Den = new DateTime();


		public LidskejSvatek(string iJmeno, string iPopis, DateTime iDen, string iVsechnyJmena)
		{
			// VsechnyJmena holds every name field of the line, joined by single spaces.
			VsechnyJmena = iVsechnyJmena;
			Jmeno = iJmeno;
			Popis = iPopis;
			Den = new DateTime(2000, iDen.Month, iDen.Day);
			// Registers itself under the language index CurrIdx. Read sets that index and creates
			// the table before any construction.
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
		public static LidskejSvatek Get(DateTime dt)
		{
			return Table[Translate.CurrentLang][Key(dt)] as LidskejSvatek;
		}
		

		/// <summary>
		/// The Lidske Svatky are generated from file into this hash table
		/// 
		/// </summary>
		/// <param name="data"></param>
		public static void Read(string data, int currlang)
		{
			CultureInfo ci = new CultureInfo("cs-CZ");

			// currlang must be between 0 and 9 to fit the array.
			CurrIdx = currlang;

			string VsechnyJmena = "";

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
					string date = row[0].Trim() + "2000";
					string jmeno = row[1].Trim();
					// The description is never filled from the file, so it is always empty.
					string desc = "";
					
					// With only two fields, the list of all names is just the single name.
					VsechnyJmena = jmeno;
					if (row.Length > 2) 
					{
						VsechnyJmena = "";
						for (int i = 1; i < row.Length; i++)
						{
							VsechnyJmena += row[i].Trim() + (i < row.Length-1 ? " " : "");
						}
					}
					
					// Lines that do not parse are skipped without any error. A later line for the
					// same date replaces the earlier one.
					try
					{
						DateTime dt = DateTime.Parse(date, ci);
						new LidskejSvatek(jmeno, desc, dt, VsechnyJmena);
					}
					catch
					{
					}
				}//if
			}//foreach
		}
	} // class LidskejSvatek
	
}
