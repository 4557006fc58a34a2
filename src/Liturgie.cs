/*
 * Builds a liturgical calendar: for any date, Get works out the season, the Sunday count, the
 * reading cycle and the day's Czech title. Dates become Modified Julian Day numbers, so moveable
 * days are plain offsets from Easter, Christmas Eve and Christ the King. Get returns the title and
 * leaves the season code in DOB, so DOB is only valid after a Get call. CheckYear and SetYear
 * share one lazily created instance, Lit. SetYear fills Svatky and KrestanskejSvatek.Table for a
 * whole year, and only rebuilds when the year or Translate.CurrentLang differs from the cached
 * pair.
 */
using System;
using System.Collections;
using NorreTec;


public class Liturgie
{
    /// <summary>
    /// Working date shared by the conversion methods: MJDout and MJDin both overwrite it, so it
    /// holds whichever date was converted last.
    /// </summary>
    private DateTime dmr;
    private DateTime dnesniden = DateTime.Now;
    private double MJDdnes = 0;
    
    private double MJDnasel = 0;
    private int NEDc = 0;
    private string NEDp = "";
    /// <summary>
    /// Season code set by Get: MEZ, POS, VEL, ADV or VAN, matching the translated adjectives chosen
    /// in Get.
    /// </summary>
    public string DOB = "";
    /// <summary>
    /// Week index from Get, normally 1 to 4; it is 1 after Christmas Eve and 0 from Good Friday up
    /// to the day before Easter's octave Sunday.
    /// </summary>
    private int BRE = 0;
    private string SVA = "";
    private int V = 0;
    /// <summary>
    /// Day number of Christ the King, recomputed by every Get call.
    /// </summary>
    private int R = 0;
    /// <summary>
    /// Language the cached tables were built for; -1 means none yet, so the first CheckYear returns
    /// true.
    /// </summary>
    private static int currlang = -1; 
	/// <summary>
	/// Same objects as KrestanskejSvatek.Table, keyed by KrestanskejSvatek.Key ("MM.dd").
	/// </summary>
	public static Hashtable	Svatky	= new Hashtable();
	public static Liturgie Lit = null;
	private int Year = -1;

    public Liturgie(DateTime idmr)
    {
        dmr = idmr;
        MJDdnes = MJDnasel = MJDout(dmr.Day, dmr.Month, dmr.Year);	
    }

    /// <summary>
    /// Returns the Modified Julian Day, treating January and February as months 13 and 14 of the
    /// previous year so the leap day falls at the end. Example: 1 January 2000 gives 365.25*1999
    /// floored to 730134, plus 30.6*14 floored to 428, plus 1, minus 679019, which is 51544. It
    /// also sets dmr as a side effect.
    /// </summary>
    private double MJDout(int dd, int mm, int rr) 
    {
        dmr = new DateTime(rr, mm, dd);
        double a, b;
        if (2 < mm) 
        {
            a = rr;
            b = mm + 1;
        } 
        else 
        {
            a = rr - 1;
            b = mm + 13;
            }
        return Math.Floor(365.25 * a) + Math.Floor(30.6 * b) + dd - 679019;
    }

    /// <summary>
    /// Inverse of MJDout: turns a day number back into a calendar date and stores it in dmr rather
    /// than returning it.
    /// </summary>
    private void MJDin(double mjd) 
    {
        double a = mjd + 2400001;
        double b = Math.Floor((a - 1867216.25) / 36524.25);
        b = a + 1 + b - Math.Floor(b / 4);
        if (a < 229163) b = a;
        b += 1524;
        double c = Math.Floor((b - 122.1) / 365.25);
        a = Math.Floor(365.25 * c);
        double d = Math.Floor((b - a) / 30.6001);
        int e = (int)(b - a - Math.Floor(30.6 * d));
        int f = (int)(d - 1);
        if (14 <= d) f = (int)(d - 13);
        int g = (int)(c - 4716);
        if (f <= 2) g = (int)(c - 4715);
        dmr = new DateTime(g, f, e);
    }
        
    /// <summary>
    /// Weekday where 0 is Sunday. Example: 51544 (Saturday 1 January 2000) gives 51540 % 7 = 6.
    /// </summary>
    private int dentmjd(int mjd) 
    {
        return (mjd - 4) % 7;
    }


    /// <summary>
    /// Returns Easter Sunday as a day number using Gauss's Easter algorithm with the constants 24
    /// and 5. Example: for 2000, a=5, b=0, c=5, d=29, e=3 and f=23, which gives 23 April. It calls
    /// MJDout, so it also moves dmr.
    /// </summary>
    private double MJDvelk(int rok) 
    {
        int a = rok % 19;
        int b = rok % 4;
        int c = rok % 7;
        int d = (19 * a + 24) % 30;
        int e = (2 * b + 4 * c + 6 * d + 5) % 7;
        int f = d + e - 9;
        // A non-positive f means Easter falls in March, on day 22+d+e.
        if (0 >= f) 
        {
            f = 22 + d + e;
            return MJDout(f, 3, rok);
        } 
        else 
        {
            int g = f;
            // These are the two Gauss exceptions: 26 April becomes 19 April, and 25 April with
            // d=28 and a>10 becomes 18 April.
            if (f == 26) f = 19;
            if (g == 25 && d == 28 && 10 < a) f = 18;
            return MJDout(f, 4, rok);
        }
    }

    public static bool CheckYear(int year)
    {
		if (Liturgie.Lit == null)
		{
			Liturgie.Lit = new Liturgie(DateTime.Now);
		}
		// True when the year or the current language differs from what SetYear last built; Year
		// starts at -1, so the first call always returns true.
		return (year != Liturgie.Lit.Year 
			|| Liturgie.currlang != Translate.CurrentLang);
    }
    
    public static void SetYear(int year)
    {
    	if (Liturgie.Lit == null)
		{
			Liturgie.Lit = new Liturgie(DateTime.Now);
		}
    	if (year != Liturgie.Lit.Year 
			|| Liturgie.currlang != Translate.CurrentLang)
			{
		        // Both tables are cleared before refilling, because each KrestanskejSvatek
		        // constructor adds itself to its own Table.
		        Liturgie.Svatky.Clear();
				NorreTec.KrestanskejSvatek.Table.Clear();
				Liturgie.Lit.Year = year;
				Liturgie.currlang = Translate.CurrentLang;
				DateTime dt = new DateTime(year, 1, 1);
				// 370 is only a cap: the loop returns once dt rolls into the next year, so it
				// makes 365 or 366 entries.
				for(int i=0; i<370; i++)
				{
					// Get must come before reading DOB, because Get is what sets the season for
					// this day.
					string jmeno = Liturgie.Lit.Get(dt);
					string popis = Liturgie.Lit.DOB;
					Liturgie.Svatky[NorreTec.KrestanskejSvatek.Key(dt)]
						= new NorreTec.KrestanskejSvatek(jmeno, popis, dt);
					dt += new TimeSpan(1, 0, 0, 0);
					if (dt.Year != Liturgie.Lit.Year) return;
				}
			}   
    }

    public string Get(DateTime den)
    // Return is the name of saint.
    {
        double a = MJDout(den.Day, den.Month, den.Year);
        MJDin(a);
        // The date parts are kept here because the MJDvelk and MJDout calls below overwrite dmr.
        int dd = dmr.Day;
        int mm = dmr.Month;
        int rr = dmr.Year;
        double velikono = MJDvelk(rr); 
        double vanoce = MJDout(24, 12, rr);
        // Christ the King: 28 days before the fourth Sunday of Advent, the Sunday on or before 24 December.
        R = (int)vanoce - dentmjd((int)vanoce) - 28;
        // krest is the Sunday on or before 13 January.
        double mjdvanoce = MJDout(13, 1, rr);
        double krest = mjdvanoce - (mjdvanoce - 4) % 7;
        // R+35 is the Sunday after Christmas. If that is 25 December itself (vanoce+1), the feast
        // moves to 30 December. Example 2005: R is 20 November, R+35 is 25 December, so it moves
        // to the 30th.
        double rodina = 35 + R;
        if (vanoce + 1 == rodina) 
        {
            rodina = vanoce + 6;
        }
        DOB = "MEZ";
        double NED = 0;
        // These tests run in order and later matches win. NED counts weeks so that a season's
        // Sundays come out as whole numbers: the first Lent Sunday (Easter-42) gives 1 and Ash
        // Wednesday gives about 0.43.
        if (velikono - 46 <= a && a < velikono - 1) 
        {
            DOB = "POS";
            NED = (a - velikono + 49) / 7;
        }
        // Runs from Holy Saturday through Pentecost (Easter+49), with Easter Sunday as week 1.
        if (velikono - 1 <= a && a <= velikono + 49) 
        {
            DOB = "VEL";
            NED = (a - velikono + 7) / 7;
        }
        // Advent starts at R+7, and its first Sunday gives NED 1.
        if (R + 7 <= a && a <= vanoce) 
        {
            DOB = "ADV";
            NED = (a - R) / 7;
        }
        if (vanoce < a) 
        {
            DOB = "VAN";
            NED = (a - R) / 7;
        }
        // The early-January test comes after the December ones because every reference date uses
        // the same year rr.
        if (a <= krest) 
        {
            DOB = "VAN";
            NED = (a - krest) / 7 + 3;
        }
        // Ordinary time before Lent: the Sunday after krest gives 2.
        if (krest < a && a < velikono - 46) NED = (a - krest) / 7 + 1;
        // Ordinary time after Pentecost counts back from R, so the Sunday before Christ the King
        // gives 33.
        if (velikono + 49 < a && a < R) NED = (a - R) / 7 + 34;
        // Precedence gives 1 + (Floor(NED+3) % 4). Example: NED 1 gives 4 % 4 = 0, so BRE is 1.
        BRE = (int)(1 + Math.Floor(NED + 3) % 4);
        if (vanoce < a) 
        {
            BRE = 1;
        }
        if (velikono - 2 <= a && a < velikono + 7) 
        {
            BRE = 0;
        }
        // Gives cycle A, B or C. Example 2000: before R, (2000+2)%3=1 and j becomes 2, which is B.
        // After R, 2000%3=2 and j becomes 3, which is C, the next church year's cycle.
        int j = (rr + 2) % 3;
        if (R < a) j = rr % 3;
        j++;
        NEDc = 0;
        NEDp = " ";

        string yr="";
        if (DOB == "VAN") yr = Translate.T("vánoční");
        if (DOB == "POS") yr = Translate.T("postní");
        if (DOB == "VEL") yr = Translate.T("velikonoční");
        if (DOB == "ADV") yr = Translate.T("adventní");
        if (DOB == "MEZ") yr = Translate.T("v mezidobí");
        // Titles are assigned in rising precedence, and the last match wins. The fixed memorials
        // come first, so a Sunday title replaces them.
        SVA = "";
        if (dd == 2 && mm == 1) SVA = "Památka sv. B. Velikého a Ř. Naziánského";
        if (dd == 17 && mm == 1) SVA = "Památka sv. Antonína, opata";
        if (dd == 18 && mm == 1) SVA = "Památka P. Marie, Matky jednoty křesťanů";
        if (dd == 24 && mm == 1) SVA = "Památka sv. Františka Saleského";
        if (dd == 25 && mm == 1) SVA = "Svátek Obrácení sv. Pavla";
        if (dd == 26 && mm == 1) SVA = "Památka sv. Timoteje a Tita";
        if (dd == 28 && mm == 1) SVA = "Památka sv. Tomáše Akvinského";
        if (dd == 31 && mm == 1) SVA = "Památka sv. Jana Boska";
        if (dd == 5 && mm == 2) SVA = "Památka sv. Agáty";
        if (dd == 6 && mm == 2) SVA = "Památka sv. Pavla Mikiho a druhů";
        if (dd == 10 && mm == 2) SVA = "Památka sv. Scholastiky";
        if (dd == 22 && mm == 2) SVA = "Svátek Stolce sv. Petra";
        if (dd == 23 && mm == 2) SVA = "Památka sv. Polykarpa";
        if (dd == 23 && mm == 4) SVA = "Svátek sv. Vojtěcha";
        if (dd == 25 && mm == 4) SVA = "Svátek sv. Marka";
        if (dd == 2 && mm == 5) SVA = "Památka sv. Atanáše";
        if (dd == 3 && mm == 5) SVA = "Svátek sv. Filipa a Jakuba";
        if (dd == 14 && mm == 5) SVA = "Svátek sv. Matěje";
        if (dd == 16 && mm == 5) SVA = "Svátek sv. Jana Nepomuckého";
        if (dd == 26 && mm == 5) SVA = "Památka sv. Filipa Neriho";
        if (dd == 31 && mm == 5) SVA = "Svátek Navštívení Panny Marie";
        if (dd == 1 && mm == 6) SVA = "Památka sv. Justina";
        if (dd == 5 && mm == 6) SVA = "Památka sv. Bonifáce";
        if (dd == 11 && mm == 6) SVA = "Památka sv. Barnabáše";
        if (dd == 13 && mm == 6) SVA = "Památka sv. Antonína z Padovy";
        if (dd == 21 && mm == 6) SVA = "Památka sv. Aloise";
        if (dd == 28 && mm == 6) SVA = "Památka sv. Ireneje";
        if (dd == 3 && mm == 7) SVA = "Svátek sv. Tomáše, apoštola";
        if (dd == 5 && mm == 7) SVA = "Slavnost sv. Cyrila a Metoděje";
        if (dd == 11 && mm == 7) SVA = "Svátek sv. Benedikta";
        if (dd == 22 && mm == 7) SVA = "Památka sv. Marie Magdalény";
        if (dd == 25 && mm == 7) SVA = "Svátek sv. Jakuba, apoštola";
        if (dd == 26 && mm == 7) SVA = "Památka sv. Jáchyma a Anny";
        if (dd == 29 && mm == 7) SVA = "Památka sv. Marty";
        if (dd == 31 && mm == 7) SVA = "Památka sv. Ignáce z Loyoly";
        if (dd == 1 && mm == 8) SVA = "Památka sv. Alfonsa z Liguori";
        if (dd == 4 && mm == 8) SVA = "Památka sv. Jana Vianneye";
        if (dd == 8 && mm == 8) SVA = "Památka sv. Dominika";
        if (dd == 10 && mm == 8) SVA = "Svátek sv. Vavřince";
        if (dd == 11 && mm == 8) SVA = "Památka sv. Kláry";
        if (dd == 14 && mm == 8) SVA = "Památka sv. Maxmiliána Marie Kolbeho";
        if (dd == 20 && mm == 8) SVA = "Památka sv. Bernarda";
        if (dd == 21 && mm == 8) SVA = "Památka sv. Pia X.";
        if (dd == 22 && mm == 8) SVA = "Památka Panny Marie Královny";
        if (dd == 24 && mm == 8) SVA = "Svátek sv. Bartoloměje, apoštola";
        if (dd == 27 && mm == 8) SVA = "Památka sv. Moniky";
        if (dd == 28 && mm == 8) SVA = "Památka sv. Augustina";
        if (dd == 29 && mm == 8) SVA = "Umučení sv. Jana Křtitele";
        if (dd == 3 && mm == 9) SVA = "Památka sv. Řehoře Velikého";
        if (dd == 8 && mm == 9) SVA = "Svátek Narození Panny Marie";
        if (dd == 13 && mm == 9) SVA = "Památka sv. Jana Zlatoústého";
        if (dd == 14 && mm == 9) SVA = "Svátek Povýšení svatého kříže";
        if (dd == 15 && mm == 9) SVA = "Památka Panny Marie Bolestné";
        if (dd == 21 && mm == 9) SVA = "Svátek sv. Matouše";
        if (dd == 27 && mm == 9) SVA = "Památka sv. Vincence z Paula";
        if (dd == 29 && mm == 9) SVA = "Svátek sv. Michaela Gabriela Rafaela";
        if (dd == 1 && mm == 10) SVA = "Památka sv. Terezie od Dítěte Ježíše";
        if (dd == 2 && mm == 10) SVA = "Památka sv. andělů strážných";
        if (dd == 4 && mm == 10) SVA = "Památka sv Františka z Assisi";
        if (dd == 15 && mm == 10) SVA = "Památka sv. Terezie od Ježíše";
        if (dd == 17 && mm == 10) SVA = "Památka sv. Ignáce z Antiochie";
        if (dd == 18 && mm == 10) SVA = "Svátek sv. Lukáše, evangelisty";
        if (dd == 28 && mm == 10) SVA = "Svátek sv. Šimona a Judy";
        if (dd == 9 && mm == 11) SVA = "Svátek Posvěcení lateránské baziliky";
        if (dd == 10 && mm == 11) SVA = "Památka sv. Lva Velikého";
        if (dd == 12 && mm == 11) SVA = "Památka sv. Josafata";
        if (dd == 13 && mm == 11) SVA = "Památka sv. Anežky České";
        if (dd == 17 && mm == 11) SVA = "Památka sv. Alžběty Uherské";
        if (dd == 22 && mm == 11) SVA = "Památka sv. Cecílie";
        if (dd == 30 && mm == 11) SVA = "Svátek sv. Ondřeje";
        if (dd == 6 && mm == 12) SVA = "Pam.. sv. Mikuláše";
        if (dd == 7 && mm == 12) SVA = "Památka sv. Ambrože";
        if (dd == 13 && mm == 12) SVA = "Památka sv. Lucie";
        if (dd == 14 && mm == 12) SVA = "Památka sv. Jana od Kříže";
        if (dd == 24 && mm == 12) SVA = "Štědrý den";
        if (dd == 25 && mm == 12) SVA = "Slavnost Narození Páně";
        if (dd == 26 && mm == 12) SVA = "Svátek sv. Štěpána";
        if (dd == 27 && mm == 12) SVA = "Svátek sv. Jana apoštola";
        if (dd == 28 && mm == 12) SVA = "Svátek sv. Mláďátek";

        // On Sundays, NED is floored to the Sunday number and combined with the translated season
        // name and the cycle letter.
        if (dentmjd((int)a) == 0) 
        {
            NEDc = (int)Math.Floor(NED);
            // The Sunday after Christmas gives (R+35-R)/7 = 5, so it is shown as the first
            // Christmas Sunday.
            if (DOB == "VAN" && NEDc == 5) NEDc = 1;
            if (j == 1) NEDp = "A";
            if (j == 2) NEDp = "B";
            if (j == 3) NEDp = "C";
            SVA = NEDc + ". " + Translate.T("neděle") + " " + yr 
                + " (" + Translate.T("cyklus čtení") + " " + NEDp + ")";
        }

        // The assignments from here on override even the Sunday title.
        if (dd == 6 && mm == 8) SVA = "Svátek Proměnění Páně";
        if (dd == 28 && mm == 9) SVA = "Slavnost sv. Václava";
        if (dd == 1 && mm == 11) SVA = "Slavnost Všech svatých";
        if (dd == 2 && mm == 11) SVA = "Vzpomínka na všechny věrné zemřelé";
        //Pohyblive svatky.
        if (a == krest) SVA = "Křest Páně";
        if (a == vanoce + 1) SVA = "BOŽÍ HOD VÁNOČNÍ";
        if (a == rodina) SVA = "Svátek sv. Rodiny";
        if (dd == 1 && mm == 1) SVA = "Slavnost Panny Marie, Matky Boží";
        if (dd == 15 && mm == 8) SVA = "Slavnost Nanebevzetí Panny Marie";
        if (dd == 6 && mm == 1) SVA = "Slavnost Zjevení Páně";
        if (dd == 2 && mm == 2) SVA = "Svátek Uvedení Páně do chrámu";
        // These three solemnities are applied only on weekdays outside Easter-6 to Easter+6. On
        // other days they are dropped, and the earlier title stays.
        if (dentmjd((int)a) == 0 || (velikono - 7 < a && a < velikono + 7)) 
        {
        }
        else
        {
            if (dd == 19 && mm == 3) SVA = "Slavnost sv. Josefa";
            if (dd == 25 && mm == 3) SVA = "Slavnost Zvěstování Páně";
            if (dd == 8 && mm == 12) SVA = "Slavnost Neposkvrněného početí P. Marie";		
        }
        if (dd == 24 && mm == 6) SVA = "Slavnost Narození sv. Jana Křtitele";
        if (dd == 29 && mm == 6) SVA = "Slavnost sv. Petra a Pavla";
        // The Easter-based days and Christ the King come last, so they override every fixed date
        // above.
        if (a == velikono - 46) SVA = "POPELEČNÍ STŘEDA";
        if (a == velikono - 7) SVA = "KVĚTNÁ NEDĚLE";
        if (a == velikono - 3) SVA = "ZELENÝ ČTVRTEK";
        if (a == velikono - 2) SVA = "VELKÝ PÁTEK";
        if (a == velikono - 1) SVA = "BÍLÁ SOBOTA";
        if (a == velikono) SVA = "ZMRTVÝCHVSTÁNÍ PÁNĚ";

        if (a == velikono + 39) SVA = "Slavnost Nanebevstoupení Páně";
        if (a == velikono + 49) SVA = "Slavnost Seslání Ducha Svatého";
        if (a == velikono + 56) SVA = "Slavnost Nejsvětější Trojice";
        if (a == velikono + 60) SVA = "Slavnost Těla a krve Páně";
        if (a == velikono + 68) SVA = "Slavnost Nejsvětějšího srdce Ježíšova";
        if (a == R) SVA = "Slavnost Ježíše Krista Krále";
        // Restores dmr to the requested day, because the helper calls had left it on 13 January.
        dmr = new System.DateTime(rr, mm, dd);
        return SVA;
    }
}
