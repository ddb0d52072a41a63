/*
 * Tests of the chart's display themes. One test carries a theme captured from the appearance
 * settings through a saved layout file. The others drive the Chart Colors dialog and its Save
 * Theme and Manage Themes dialogs with ModalDriver. Results are read back through the static
 * ChartAppearance properties, the app settings and a fresh DisplayThemeManager. Dialog steps are
 * queued on the driver before the launch call, because the launch stays in the modal loop until
 * those steps close the dialogs. AssertDone then fails the test if a step threw or was left
 * unused.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Rallato.Chart.DisplaySetup;
using Rallato.Customizer;
using Rallato.Shared.Nondb;
using Rallato.Shared.Settings.Chart;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class DisplayTests
	{
		/// <summary>
		/// A theme taken from the settings in force survives a layout file and puts them back,
		/// in Pelnero.ini too, announcing each change once.
		/// </summary>
		[Fact]
		public void ThemeRoundTripsThroughSettingsAndLayoutFile()
		{
			using (new TestData())
			{
				// These three values differ from the ones set after saving, so applying the saved
				// theme changes each of them and the counter below ends at 3.
				ChartAppearance.TreatmentPlanColor = Color.FromArgb(1, 2, 3);
				ChartAppearance.TeethSet = EToothSets.Outline;
				ChartAppearance.ThemeName = "Mine";
				DisplayTheme theme = new DisplayTheme();
				// Copies the values now in force into the theme, which the layout then stores
				// under the key that is read back after loading.
				theme.LoadRegistrySettings();
				CustomizerCollection layout = new CustomizerCollection();
				layout.AddItem("CDispPref", theme);
				string file = Customization.GetCustomFileName("tester", "Chart", "Startup", false);
				layout.Save(file);

				ChartAppearance.TreatmentPlanColor = Color.Red;
				ChartAppearance.TeethSet = EToothSets.Shaded;
				ChartAppearance.ThemeName = "Blue Sky";
				int changes = 0;
				// The handler is kept in a variable so the same instance can be removed in the
				// finally block; the event is static and would otherwise go on counting beyond
				// this test.
				EventHandler counter = delegate { changes++; };
				ChartAppearance.AppearanceChanged += counter;
				try
				{
					((DisplayTheme)CustomizerCollection.Load(file).GetItem("CDispPref")).ApplyRegistrySettings();
				}
				finally
				{
					ChartAppearance.AppearanceChanged -= counter;
				}
				// One notification per setting that differed: the colour, the tooth set and the
				// name each changed once.
				Assert.Equal(3, changes);
				Assert.Equal(Color.FromArgb(1, 2, 3), ChartAppearance.TreatmentPlanColor);
				Assert.Equal(EToothSets.Outline, ChartAppearance.TeethSet);
				Assert.Equal("Mine", ChartAppearance.ThemeName);
				// The colour is stored as its red, green and blue components; for example,
				// FromArgb(1, 2, 3) is written as "1, 2, 3".
				Assert.Equal("1, 2, 3", RegFuncs.GetAppSettingsString("ChartDisplay", "TreatmentPlanColor", ""));
				Assert.Equal("Outline", RegFuncs.GetAppSettingsString("ChartDisplay", "TeethSet", ""));
			}
		}
		/// <summary>
		/// The selector's text shows the chosen theme's title, with " [Modified]" added once an
		/// edit departs from that theme.
		/// </summary>
		private static string ThemeText(Form form)
		{
			return ModalDriver.Find<ComboBox>(form, "themeComboBox").Text;
		}

		/// <summary>
		/// Passes over the first eight themes a fresh manager lists; the tests expect what remains
		/// to be only the themes saved by name, so it is empty before any save.
		/// </summary>
		private static string[] SavedTitles()
		{
			return new DisplayThemeManager().Themes.Cast<DisplayTheme>().Skip(8).Select(theme => theme.Title).ToArray();
		}

		/// <summary>
		/// Setup &gt; Chart Colors: an edit reaches the chart at once and marks the theme
		/// modified; Cancel puts the colours and the tooth style back.
		/// </summary>
		[Fact]
		public void EditsShowAtOnceAndCancelPutsThemBack()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				driver.On<SetupChartDisplayForm>(form =>
				{
					Assert.Equal("Blue Haven Default", ThemeText(form));
					ModalDriver.Find<UltraColorPicker>(form, "txColorPicker").Color = Color.Lime;
					// Index 3 of the tooth style list gives the Outline set, as the next
					// assertions check; both edits reach ChartAppearance before OK or Cancel is
					// pressed.
					ModalDriver.Find<ComboBox>(form, "TeethStyleComboBox").SelectedIndex = 3;
					Assert.Equal(Color.Lime, ChartAppearance.TreatmentPlanColor);
					Assert.Equal(EToothSets.Outline, ChartAppearance.TeethSet);
					Assert.Equal("Blue Haven Default [Modified]", ThemeText(form));
					ModalDriver.Click(form, "cancelButton");
				});
				SetupChartDisplayForm.Launch(new DisplayThemeManager());
				driver.AssertDone();
				// Cancel puts back the values that were in force when the dialog opened, which are
				// red and the shaded set here.
				Assert.Equal(Color.Red, ChartAppearance.TreatmentPlanColor);
				Assert.Equal(EToothSets.Shaded, ChartAppearance.TeethSet);
				Assert.Equal("Blue Haven Default", ChartAppearance.ThemeName);
			}
		}

		/// <summary>
		/// Save Theme refuses a built-in theme's name and saves under a new one; the theme is
		/// then listed, in force and shown when the dialog opens next.
		/// </summary>
		[Fact]
		public void ThemeSavedUnderNewNameIsListedAndCurrentNextTime()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				// The steps run in order: edit and ask to save, try a built-in name, acknowledge
				// the refusal box, then save under a new name. Save Theme opens again after the
				// refusal, and the second SaveThemeForm step takes it.
				driver.On<SetupChartDisplayForm>(form =>
				{
					ModalDriver.Find<UltraColorPicker>(form, "txColorPicker").Color = Color.Lime;
					ModalDriver.Click(form, "saveThemeButton");
				}).On<SaveThemeForm>(dialog =>
				{
					// The proposed name is the current theme's title with the modified suffix.
					Assert.Equal("Blue Haven Default [Modified]", ModalDriver.Find<UltraTextEditor>(dialog, "themeNameEditor").Text);
					ModalDriver.Find<UltraTextEditor>(dialog, "themeNameEditor").Text = "Blue Sky";
					ModalDriver.Click(dialog, "okButton");
				}).OnMessageBox(DialogResult.OK).On<SaveThemeForm>(dialog =>
				{
					ModalDriver.Find<UltraTextEditor>(dialog, "themeNameEditor").Text = "Mine";
					ModalDriver.Click(dialog, "okButton");
				}).On<SetupChartDisplayForm>(form =>
				{
					Assert.Equal("Mine", ThemeText(form));
					ModalDriver.Click(form, "OKButton");
				});
				SetupChartDisplayForm.Launch(new DisplayThemeManager());
				driver.AssertDone();
				Assert.Equal(new[] { "Mine" }, SavedTitles());
				Assert.Equal("Mine", ChartAppearance.ThemeName);
				driver.On<SetupChartDisplayForm>(form =>
				{
					Assert.Equal("Mine", ThemeText(form));
					ModalDriver.Click(form, "cancelButton");
				});
				// A second launch, with a fresh manager, must open on the theme now in force.
				SetupChartDisplayForm.Launch(new DisplayThemeManager());
				driver.AssertDone();
				// The saved theme kept the edited colour, as read from another fresh manager's
				// list.
				Assert.Equal(Color.Lime, new DisplayThemeManager().Themes.Cast<DisplayTheme>().Single(theme => theme.Title == "Mine").TreatmentPlanColor);
			}
		}

		/// <summary>
		/// Manage Themes renames a saved theme, refusing a built-in name, and the dialog shows
		/// the theme in force under its new name; Save Theme's list deletes one. Both are kept.
		/// </summary>
		[Fact]
		public void SavedThemesAreRenamedAndDeleted()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				// This one manager serves both the save before launch and the dialog, so the
				// dialog starts from the CurrentTheme set on it.
				DisplayThemeManager manager = new DisplayThemeManager();
				driver.On<SaveThemeForm>(dialog =>
				{
					ModalDriver.Find<UltraTextEditor>(dialog, "themeNameEditor").Text = "Mine";
					ModalDriver.Click(dialog, "okButton");
				});
				// SaveTheme shows Save Theme modally, which is why its naming step is queued
				// first; the last listed theme is then made current.
				manager.SaveTheme(manager.CurrentTheme);
				manager.CurrentTheme = manager.Themes.Cast<DisplayTheme>().Last();

				// Manage Themes is matched as a plain Form; at that point it is the topmost modal
				// form.
				driver.On<SetupChartDisplayForm>(form => ModalDriver.Click(form, "manageThemeButton")).On<Form>(names =>
				{
					ModalDriver.Find<ListBox>(names, "namesListBox").SelectedIndex = 0;
					ModalDriver.Find<TextBox>(names, "nameTextBox").Text = "Blue Sky";
					ModalDriver.Click(names, "okButton");
					// A refused name leaves the dialog open and shows the reason.
					Assert.Equal("\"Blue Sky\" is reserved.", ModalDriver.Find<Label>(names, "messageLabel").Text);
					ModalDriver.Find<TextBox>(names, "nameTextBox").Text = "Yours";
					ModalDriver.Click(names, "okButton");
					// Cancel after the accepted rename only closes the dialog; the rename is kept,
					// as the next step checks.
					ModalDriver.Click(names, "cancelButton");
				}).On<SetupChartDisplayForm>(form =>
				{
					Assert.Contains("Yours", ModalDriver.Find<ComboBox>(form, "themeComboBox").Items.Cast<object>().Select(theme => theme.ToString()));
					Assert.Equal("Yours", ThemeText(form));
					ModalDriver.Click(form, "saveThemeButton");
				}).On<SaveThemeForm>(dialog =>
				{
					ListBox themes = ModalDriver.Find<ListBox>(dialog, "themesListBox");
					// Only the saved theme appears in Save Theme's list; the built-in ones are not
					// listed.
					Assert.Equal(new object[] { "Yours" }, themes.Items.Cast<object>());
					themes.SelectedIndex = 0;
					// The list's first context-menu item deletes the selected theme once its
					// confirmation box is answered Yes by the next step.
					themes.ContextMenu.MenuItems[0].PerformClick();
				}).OnMessageBox(DialogResult.Yes).On<SaveThemeForm>(dialog =>
				{
					ModalDriver.Click(dialog, "cancelButton");
				}).On<SetupChartDisplayForm>(form => ModalDriver.Click(form, "cancelButton"));
				SetupChartDisplayForm.Launch(manager);
				driver.AssertDone();
				// The deletion was persisted, because a fresh manager no longer lists it.
				Assert.Empty(SavedTitles());
			}
		}
	}
}
