using System;
using System.Drawing;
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
				ChartAppearance.TreatmentPlanColor = Color.FromArgb(1, 2, 3);
				ChartAppearance.TeethSet = EToothSets.Outline;
				ChartAppearance.ThemeName = "Mine";
				DisplayTheme theme = new DisplayTheme();
				theme.LoadRegistrySettings();
				CustomizerCollection layout = new CustomizerCollection();
				layout.AddItem("CDispPref", theme);
				string file = Customization.GetCustomFileName("tester", "Chart", "Startup", false);
				layout.Save(file);

				ChartAppearance.TreatmentPlanColor = Color.Red;
				ChartAppearance.TeethSet = EToothSets.Shaded;
				ChartAppearance.ThemeName = "Blue Sky";
				int changes = 0;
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
				Assert.Equal(3, changes);
				Assert.Equal(Color.FromArgb(1, 2, 3), ChartAppearance.TreatmentPlanColor);
				Assert.Equal(EToothSets.Outline, ChartAppearance.TeethSet);
				Assert.Equal("Mine", ChartAppearance.ThemeName);
				Assert.Equal("1, 2, 3", RegFuncs.GetAppSettingsString("ChartDisplay", "TreatmentPlanColor", ""));
				Assert.Equal("Outline", RegFuncs.GetAppSettingsString("ChartDisplay", "TeethSet", ""));
			}
		}
	}
}
