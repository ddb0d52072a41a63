using System.Collections.Generic;

namespace Rallato.Chart.DisplaySetup
{
	/// <summary>
	/// The display themes a theme can be saved among.
	/// </summary>
	public class DisplayThemeCollection : List<DisplayTheme>
	{
	}
}
