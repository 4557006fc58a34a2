/*
 * Delegate type for notifying listeners that a date was selected.
 */
using System;

namespace NorreTec
{
	public delegate void SelectionChanged(object sender, System.DateTime SelectedDate);
}
