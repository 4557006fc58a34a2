using System;
using System.Web;
using System.Collections;
using NorreTec;
namespace NorreTec
{
	/// <summary>
	/// KrestanskejSvatek is a standard week's mark, not linked with the
	/// year, since it is supposed the years are from 01.01.2000.
	/// </summary>
	public class KrestanskejSvatek
	{
		public string Jmeno;
		public string Popis;
		public DateTime Den = new DateTime();

		public KrestanskejSvatek(string iJmeno, string iPopis, DateTime iDen)
		{
			this.Jmeno = iJmeno;
			this.Popis = iPopis;
			this.Den = new DateTime(2000, iDen.Month, iDen.Day);
			// Registration replaces any earlier entry for the same day and month.
			Table[Key(this.Den)] = this;
		}

		public static Hashtable Table = new Hashtable();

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
		public static KrestanskejSvatek Get(DateTime dt)
		{
			return Table[Key(dt)] as KrestanskejSvatek;
		}


		/// <summary>
		/// The Christian feasts of the year are computed into this hash table
		/// 
		/// </summary>
		/// <param name="year"></param>
		public static void Read(int year)
		{
			// Rebuilds only when the year or the language changed. SetYear also clears Table
			// itself and refills it through the constructor.
			if (Liturgie.CheckYear(year))
			{
				Table.Clear();
				Liturgie.SetYear(year);
			}	
		}
	} // class KrestanskejSvatek
	
}
