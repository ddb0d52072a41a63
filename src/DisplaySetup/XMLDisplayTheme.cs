using Rallato.Common.Interfaces.Settings;

namespace Rallato.Chart.DisplaySetup
{
	/// <summary>
	/// The display theme under the name the display dialog and the theme data use.
	/// </summary>
	public class XMLDisplayTheme : DisplayTheme, ITheme
	{
	}
}
