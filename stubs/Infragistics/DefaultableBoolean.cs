// Stand-in for the commercial WinForms control suite (no package registry serves it): a boolean
// setting that can also be left to its default.
namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}
}
