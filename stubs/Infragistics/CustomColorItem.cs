// Stand-in for the commercial WinForms control suite (no package registry serves it): one custom
// colour a colour picker offers.
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
	public class CustomColorItem
	{
		public Color Color { get; set; }
	}
}
