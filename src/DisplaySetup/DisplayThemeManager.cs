using System.Collections;
using System.Collections.Generic;
using Rallato.Common.Interfaces.Settings;
using Rallato.Customizer;
using Rallato.Persist;
using Rallato.Shared.Legacy;

namespace Rallato.Chart.DisplaySetup
{
	/// <summary>
	/// The chart's display themes: the built-in ones (the DisplayThemes table) and those the
	/// logged-in user saved (kept in the user's DisplayThemes customization file).
	/// </summary>
	public class DisplayThemeManager : ISettingsManager
	{
		private const string THEMES = "DisplayThemes";

		private List<DisplayTheme> m_builtInThemes;
		private DisplayThemeCollection m_themes = new DisplayThemeCollection();
		private string m_savedThemesFile;

		public DisplayThemeManager()
		{
			m_builtInThemes = new List<DisplayTheme>(XmlTable.Load<XMLDisplayTheme>(THEMES));
			m_themes.AddRange(m_builtInThemes);
			m_savedThemesFile = Customization.GetCustomFileName(Password.GetLoggedUserId(), null, THEMES, false);
			CustomizerCollection saved = CustomizerCollection.Load(m_savedThemesFile);
			if (saved != null)
			{
				m_themes.AddRange((XMLDisplayTheme[])saved.GetItem(THEMES));
			}
		}

		#region ISettingsManager Members
		/// <summary>
		/// The theme in force, read from ChartAppearance; setting it applies it there.
		/// </summary>
		public ITheme CurrentTheme
		{
			get
			{
				XMLDisplayTheme theme = new XMLDisplayTheme();
				theme.LoadRegistrySettings();
				return theme;
			}
			set
			{
				((DisplayTheme)value).ApplyRegistrySettings();
			}
		}

		public IEnumerable Themes
		{
			get { return m_themes; }
		}

		/// <summary>
		/// Opens the Save Theme dialog, and keeps the saved themes as the dialog leaves them.
		/// </summary>
		public ITheme SaveTheme(ITheme theme)
		{
			SaveThemeForm.Launch(m_themes, (DisplayTheme)theme);
			KeepSavedThemes();
			return m_themes.Contains((DisplayTheme)theme) ? theme : null;
		}

		public void ManageThemes()
		{
			List<string> savedTitles = new List<string>();
			List<string> builtInTitles = new List<string>();
			foreach (DisplayTheme theme in m_themes)
			{
				(m_builtInThemes.Contains(theme) ? builtInTitles : savedTitles).Add(theme.Title);
			}
			NamesForm.Manage("Manage Themes", savedTitles.ToArray(), builtInTitles.ToArray(),
				delegate(string title, string newTitle)
				{
					m_themes.Find(theme => theme.Title == title).Title = newTitle;
				},
				delegate(string title)
				{
					m_themes.RemoveAll(theme => theme.Title == title);
				});
			KeepSavedThemes();
		}
		#endregion

		private void KeepSavedThemes()
		{
			CustomizerCollection saved = new CustomizerCollection();
			saved.AddItem(THEMES, m_themes.FindAll(theme => !m_builtInThemes.Contains(theme)).ConvertAll(theme => (XMLDisplayTheme)theme).ToArray());
			saved.Save(m_savedThemesFile);
		}
	}
}
