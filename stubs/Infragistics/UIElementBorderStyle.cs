// Stand-in for the commercial WinForms control suite (no package registry serves it): the border
// drawn inside a suite label.
namespace Infragistics.Win
{
	public enum UIElementBorderStyle
	{
		None,
		Etched
	}
}
