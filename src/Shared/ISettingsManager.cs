using System.Collections;

namespace Rallato.Common.Interfaces.Settings
{
	/// <summary>
	/// Keeps the themes a theme dialog offers.
	/// </summary>
	public interface ISettingsManager
	{
		/// <summary>
		/// The theme in force; setting it puts the theme in force.
		/// </summary>
		ITheme CurrentTheme { get; set; }

		/// <summary>
		/// The built-in and the saved themes.
		/// </summary>
		IEnumerable Themes { get; }

		/// <summary>
		/// Asks the user for a name and saves the theme under it. The user may also rename and
		/// delete saved themes there. Returns the theme when it was saved, else null.
		/// </summary>
		ITheme SaveTheme(ITheme theme);

		/// <summary>
		/// Lets the user rename and delete the saved themes.
		/// </summary>
		void ManageThemes();
	}
}
