using System;
using System.Windows.Forms;
using Rallato.PORep;

namespace Rallato.Controls
{
	/// <summary>
	/// The six sextants as check boxes, the upper arch on top and the patient's right on the
	/// left: 1 upper right, 2 upper anterior, 3 upper left, 4 lower left, 5 lower anterior,
	/// 6 lower right.
	/// </summary>
	public class SextantSelectionControl : AreaSelectionControl
	{
		public CheckBox sex1CB;
		public CheckBox sex2CB;
		public CheckBox sex3CB;
		public CheckBox sex4CB;
		public CheckBox sex5CB;
		public CheckBox sex6CB;

		public SextantSelectionControl()
		{
			sex1CB = NewBox("S1", 8, 24, 52);
			sex2CB = NewBox("S2", 60, 24, 52);
			sex3CB = NewBox("S3", 112, 24, 52);
			sex4CB = NewBox("S4", 112, 72, 52);
			sex5CB = NewBox("S5", 60, 72, 52);
			sex6CB = NewBox("S6", 8, 72, 52);
			SetBoxes(sex1CB, sex2CB, sex3CB, sex4CB, sex5CB, sex6CB);
		}

		/// <summary>
		/// The checked sextants; setting checks exactly the given ones.
		/// </summary>
		public EProcedureSextant[] SelectedSextants
		{
			get { return Array.ConvertAll(SelectedAreas, delegate(int area) { return (EProcedureSextant)area; }); }
			set { SelectedAreas = Array.ConvertAll(value, delegate(EProcedureSextant sextant) { return (int)sextant; }); }
		}
	}
}
