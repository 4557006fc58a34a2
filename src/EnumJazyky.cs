using System;

namespace NorreTec
{
	/// <summary>
	/// Language numbers: the order of Translate.UsedLangs, of the items of comboBoxJazyk and of the
	/// per-language holiday and name-day tables.
	/// </summary>
	public enum EnumJazyky
	{
		UK = 0,
		DE = 1,
		CZ = 2,
		SK = 3,
		PL = 4
	}
}
