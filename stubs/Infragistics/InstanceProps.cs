// Stand-in for the commercial WinForms control suite (no package registry serves it): the properties
// of one instance of a tool.
namespace Infragistics.Win.UltraWinToolbars
{
	public class InstanceProps
	{
		/// <summary>
		/// A separator goes before the instance when it is not the first of its menu or toolbar.
		/// </summary>
		public bool IsFirstInGroup { get; set; }
	}
}
