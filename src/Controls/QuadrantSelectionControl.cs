using System;
using System.Windows.Forms;
using Rallato.PORep;

namespace Rallato.Controls
{
	/// <summary>
	/// The four quadrants as check boxes, laid out as the chart shows the mouth: the patient's
	/// right on the left, the upper arch on top.
	/// </summary>
	public class QuadrantSelectionControl : AreaSelectionControl
	{
		public CheckBox upperRightCB;
		public CheckBox upperLeftCB;
		public CheckBox lowerLeftCB;
		public CheckBox lowerRightCB;

		public QuadrantSelectionControl()
		{
			upperRightCB = NewBox("Upper Right", 8, 16, 76);
			upperLeftCB = NewBox("Upper Left", 84, 16, 76);
			lowerLeftCB = NewBox("Lower Left", 84, 72, 76);
			lowerRightCB = NewBox("Lower Right", 8, 72, 76);
			SetBoxes(upperRightCB, upperLeftCB, lowerLeftCB, lowerRightCB);
		}

		/// <summary>
		/// The checked quadrants; setting checks exactly the given ones.
		/// </summary>
		public EProcedureQuadrant[] SelectedQuadrants
		{
			get { return Array.ConvertAll(SelectedAreas, delegate(int area) { return (EProcedureQuadrant)area; }); }
			set { SelectedAreas = Array.ConvertAll(value, delegate(EProcedureQuadrant quad) { return (int)quad; }); }
		}
	}
}
