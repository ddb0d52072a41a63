/*
 * Runs a modal dialog for editing chart display settings. Every colour picker, checkbox and
 * tooth-style change is written straight into ChartAppearance, so the chart follows each edit
 * live. Each real change also marks the theme as modified and appends " [Modified]" to the theme
 * name. Launch builds the form and loads the current theme with modify mode off, so loading does
 * not count as an edit. Cancel puts back the colours captured when the last theme was applied. The
 * eleven pickers share one custom-colour palette, which is written to a per-user file of four
 * bytes per colour when the form closes.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;

using Rallato.Customizer;
using Rallato.Shared.Settings.Chart;
using Rallato.Common.Interfaces.Settings;
using Rallato.Shared.Legacy;
using Rallato.Shared.Forms;

namespace Rallato.Chart.DisplaySetup
{
	/// <summary>
	/// Dialog built on the theme form base, registered under CUST_THEME_NAME with XMLDisplayTheme
	/// as its theme type. It also implements ICustomizable so the last selected theme name is saved
	/// and restored.
	/// </summary>
	public class SetupChartDisplayForm : Rallato.Customizer.ThemeManager.ThemeFormBase, Rallato.Customizer.ICustomizable
	{
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ginigivaCheck;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker txColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker completedColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker existingColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker conditionColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker existingOtherColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker backgroundColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker gingivaColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker selectedColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker ToothNumberColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker clinicalColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker examColorPicker;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor usePNColorCheck;
		private System.Windows.Forms.ComboBox TeethStyleComboBox;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor BackgroundCheck;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor legendCheck;

		/// <summary>
		/// Colour snapshot taken in ApplyDisplayTheme and written back to ChartAppearance by
		/// Cancel. ApplyDisplayTheme overwrites it each time, so it holds the colours of the theme
		/// applied most recently.
		/// </summary>
		private System.Drawing.Color orgTxColor;
		private System.Drawing.Color orgCompColor;
		private System.Drawing.Color orgExColor;
		private System.Drawing.Color orgExOthColor;
		private System.Drawing.Color orgCondColor;
		private System.Drawing.Color orgCliColor;
		private System.Drawing.Color orgExamColor;
		private System.Drawing.Color orgSelColor;
		private System.Drawing.Color orgInnerColor;
		private System.Drawing.Color orgGingivaColor;
		private System.Drawing.Color orgNumberColor;

		/// <summary>
		/// The same string is passed to the base constructor and returned by LookupKey, so both
		/// look up one customization entry.
		/// </summary>
		private const string CUST_THEME_NAME = "ChartDisplayThemes";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// While false, AppendMod leaves the theme name as it is but still sets the modified bit.
		/// Code that loads a theme into the controls turns it off around the load.
		/// </summary>
		private bool m_modifyMode = false;
		/// <summary>
		/// The theme in force when the dialog opened. Cancel restores its title, and Launch calls
		/// ApplyRegistrySettings on it.
		/// </summary>
		private XMLDisplayTheme m_previousTheme = null;

		/// <summary>
		/// Key passed to GetCustomFileName to build the per-user palette file name.
		/// </summary>
		private const string CUSTOMCOLORS = "CustomColors";
		/// <summary>
		/// Palette shared by all colour pickers. Its length is taken from txColorPicker in the
		/// constructor, and the save and load loops rely on every picker having at least that many
		/// custom colours.
		/// </summary>
		private System.Drawing.Color[] customColors;

		/// <summary>
		/// Combo box item that pairs a tooth set with its label. ToString supplies the text shown
		/// in the list, and the TeethSet field lets code find and read a selection by enum value.
		/// </summary>
		private class TeethStyleTuple
		{
			public Rallato.Shared.Settings.Chart.EToothSets TeethSet;
			public string DisplayString;
			public TeethStyleTuple(Rallato.Shared.Settings.Chart.EToothSets tset,string display)
			{
				this.TeethSet = tset;
				this.DisplayString = display;
			}

			public override string ToString()
			{
				return this.DisplayString;
			}
		}

		/// <summary>
		/// Private, so the form can only be opened through Launch. InitializeComponent must run
		/// first, because the palette array is sized from txColorPicker, which exists only after
		/// that call.
		/// </summary>
		private SetupChartDisplayForm(ISettingsManager loadedThemeManager) : base(CUST_THEME_NAME, typeof(XMLDisplayTheme), loadedThemeManager, EThemeManagerFlavor.Rallato2002)
		{
			InitializeComponent();
			customColors = new Color[txColorPicker.CustomColors.Length];
			PopulateTeethStyleComboBox();
			DoExtraContructionStuff();
		}

		/// <summary>
		/// The order of these items sets their indexes. ApplyDisplayTheme matches by enum value,
		/// not by index, so reordering them does not affect theme loading.
		/// </summary>
		private void PopulateTeethStyleComboBox()
		{
			TeethStyleComboBox.Items.Add(new TeethStyleTuple(EToothSets.Shaded,"Shaded"));
			TeethStyleComboBox.Items.Add(new TeethStyleTuple(EToothSets.LightlyShaded,"Lightly Shaded"));
			TeethStyleComboBox.Items.Add(new TeethStyleTuple(EToothSets.ShadedGray,"Shaded Gray"));
			TeethStyleComboBox.Items.Add(new TeethStyleTuple(EToothSets.Outline,"Outline"));
			TeethStyleComboBox.Items.Add(new TeethStyleTuple(EToothSets.ColoredOutline,"Colored Outline"));
		}

		#region Public/Static interface...
		/// <summary>
		/// Opens the dialog modally for the manager's current theme and returns only after the
		/// dialog closes.
		/// </summary>
		public static void Launch(ISettingsManager loadedThemeManager)
		{
			XMLDisplayTheme theme = (XMLDisplayTheme)loadedThemeManager.CurrentTheme;
			// Called on the same theme object whose ApplyRegistrySettings runs on Cancel below.
			theme.LoadRegistrySettings();
			using SetupChartDisplayForm instance = new SetupChartDisplayForm(loadedThemeManager);
			instance.m_previousTheme = theme;
			loadedThemeManager.CurrentTheme = instance.m_previousTheme;
			// Loads the theme with modify mode off. Setting each control fires its change handler,
			// which updates ChartAppearance without adding " [Modified]" to the name.
			instance.m_modifyMode = false;
			instance.ApplyDisplayTheme(instance.m_previousTheme);
			instance.m_modifyMode = true;
			// A result of OK needs no further step here, since the handlers have already written
			// every edit into ChartAppearance.
			if(instance.ShowDialog() == DialogResult.Cancel)
				instance.m_previousTheme.ApplyRegistrySettings();
		}
		#endregion

		#region Private helper methods...
		/// <summary>
		/// Copies a theme into the controls and snapshots every colour for Cancel. Each assignment
		/// fires the matching change handler, so ChartAppearance is updated as a side effect.
		/// </summary>
		private void ApplyDisplayTheme(XMLDisplayTheme applyMe)
		{
			ginigivaCheck.Checked = applyMe.ShowGingivaLines;
			orgTxColor = txColorPicker.Color = applyMe.TreatmentPlanColor;
			orgCompColor = completedColorPicker.Color = applyMe.CompletedWorkColor;
			orgExColor = existingColorPicker.Color = applyMe.ExistingWorkColor;
			orgCondColor = conditionColorPicker.Color = applyMe.ConditionColor;
			orgExOthColor = existingOtherColorPicker.Color = applyMe.ExistingOtherWorkColor;
			orgInnerColor = backgroundColorPicker.Color = applyMe.InnerColor;
			orgGingivaColor = gingivaColorPicker.Color = applyMe.GingivaColor;
			orgSelColor = selectedColorPicker.Color = applyMe.SelectionColor;
			orgNumberColor = ToothNumberColorPicker.Color = applyMe.NumberColor;
			orgCliColor = clinicalColorPicker.Color = applyMe.ClinicalNotesColor;
			orgExamColor = examColorPicker.Color = applyMe.ExamsColor;
			usePNColorCheck.Checked = applyMe.UseColorsInProgressNotes;

			// Selects the combo item whose tooth set matches the theme. If none matches, the
			// current selection stays as it is.
			for(int i=0; i<TeethStyleComboBox.Items.Count; i++)
			{
				if(((TeethStyleTuple)TeethStyleComboBox.Items[i]).TeethSet==applyMe.TeethSet)
				{
					TeethStyleComboBox.SelectedIndex = i;
					break;
				}
			}
			// Only Gradient checks the box; every other style clears it. GetThemeFromForm writes
			// back only Gradient or Solid, so any other style becomes Solid after a round trip.
			if(applyMe.BackgroundStyle.Equals(EBackgroundStyle.Gradient))
			{
				BackgroundCheck.Checked = true;
			}
			else
			{
				BackgroundCheck.Checked = false;
			}
			legendCheck.Checked = applyMe.ShowLandRLegend;
			ginigivaCheck.Checked = applyMe.ShowGingivaLines;
		}

		/// <summary>
		/// Builds a new theme from the current control values for the base class to save. A tooth
		/// style must be selected, because SelectedItem is cast directly to TeethStyleTuple.
		/// </summary>
		private XMLDisplayTheme GetThemeFromForm()
		{
			XMLDisplayTheme parms = new XMLDisplayTheme();
			parms.TreatmentPlanColor = txColorPicker.Color;
			parms.CompletedWorkColor = completedColorPicker.Color;
			parms.ExistingWorkColor = existingColorPicker.Color;
			parms.ConditionColor = conditionColorPicker.Color;
			parms.ExistingOtherWorkColor = existingOtherColorPicker.Color;
			parms.InnerColor = backgroundColorPicker.Color;
			parms.GingivaColor = gingivaColorPicker.Color;
			parms.SelectionColor = selectedColorPicker.Color;
			parms.NumberColor = ToothNumberColorPicker.Color;
			parms.ClinicalNotesColor = clinicalColorPicker.Color;
			parms.ExamsColor = examColorPicker.Color;
			parms.UseColorsInProgressNotes = usePNColorCheck.Checked;
			parms.TeethSet = ((TeethStyleTuple)TeethStyleComboBox.SelectedItem).TeethSet;
			if(BackgroundCheck.Checked)
			{
				parms.BackgroundStyle = EBackgroundStyle.Gradient;
			}
			else
			{
				parms.BackgroundStyle = EBackgroundStyle.Solid;
			}
			parms.ShowLandRLegend = legendCheck.Checked;
			parms.ShowGingivaLines = ginigivaCheck.Checked;
			// The title is whatever the theme box shows, which can include the " [Modified]"
			// suffix added by AppendMod.
			parms.Title = themeComboBox.Text;
			return parms;
		}
		#endregion
		
		#region Private event handlers for color pickers...
		/// <summary>
		/// All colour handlers follow one pattern: remember the old ChartAppearance value, write
		/// the picker's colour, and call AppendMod only if the value changed. Re-applying the same
		/// colour therefore does not mark the theme modified.
		/// </summary>
		private void txColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.TreatmentPlanColor;
			ChartAppearance.TreatmentPlanColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.TreatmentPlanColor) AppendMod();
		}

		private void completedColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.CompletedWorkColor;
			ChartAppearance.CompletedWorkColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.CompletedWorkColor) AppendMod();
		}

		private void existingColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.ExistingWorkColor;
			ChartAppearance.ExistingWorkColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.ExistingWorkColor) AppendMod();
		}

		private void existingOtherColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.ExistingOtherWorkColor;
			ChartAppearance.ExistingOtherWorkColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.ExistingOtherWorkColor) AppendMod();
		}

		private void conditionColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.ConditionColor;
			ChartAppearance.ConditionColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.ConditionColor) AppendMod();
		}

		private void backgroundColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.InnerColor;
			ChartAppearance.InnerColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.InnerColor) AppendMod();
		}

		private void gingivaColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.GingivaColor;
			ChartAppearance.GingivaColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.GingivaColor) AppendMod();
		}

		private void selectedColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.SelectionColor;
			ChartAppearance.SelectionColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.SelectionColor) AppendMod();
		}

		private void ToothNumberColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.NumberColor;
			ChartAppearance.NumberColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.NumberColor) AppendMod();
		}

		private void clinicalColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.ClinicalNotesColor;
			ChartAppearance.ClinicalNotesColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.ClinicalNotesColor) AppendMod();
		}

		private void examColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			Color previous = ChartAppearance.ExamsColor;
			ChartAppearance.ExamsColor = (sender as UltraColorPicker).Color;
			if(previous != ChartAppearance.ExamsColor) AppendMod();
		}
		#endregion
		
		#region Private event handlers for other features...
		private void usePNColorCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			bool previous = ChartAppearance.UseColorsInProgressNotes;
			ChartAppearance.UseColorsInProgressNotes = (sender as UltraCheckEditor).Checked;
			if(previous != ChartAppearance.UseColorsInProgressNotes) AppendMod();
		}

		private void ginigivaCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			bool previous = ChartAppearance.ShowGingivaLines;
			ChartAppearance.ShowGingivaLines = ginigivaCheck.Checked;
			if(previous != ChartAppearance.ShowGingivaLines) AppendMod();
		}

		/// <summary>
		/// Unlike the other handlers, this one calls AppendMod without checking for a change, so
		/// any toggle marks the theme modified.
		/// </summary>
		private void BackgroundCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if(BackgroundCheck.Checked)
			{
				ChartAppearance.BackgroundStyle = EBackgroundStyle.Gradient;
			}
			else
			{
				ChartAppearance.BackgroundStyle = EBackgroundStyle.Solid;
			}
			AppendMod();
		}

		private void legendCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// The live setting is LandRLegends, while the theme field it mirrors is
			// ShowLandRLegend.
			bool previous = ChartAppearance.LandRLegends;
			ChartAppearance.LandRLegends = legendCheck.Checked;
			if(previous != ChartAppearance.LandRLegends) AppendMod();
		}

		private void TeethStyleComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only a different tooth set counts as a change. Selecting the same style again does
			// not mark the theme.
			EToothSets ts = ChartAppearance.TeethSet;
			ChartAppearance.TeethSet = ((TeethStyleTuple)TeethStyleComboBox.SelectedItem).TeethSet;
			if(ts!=ChartAppearance.TeethSet) AppendMod();
		}
		#endregion
		
		#region OK, Cancel and the X...
		/// <summary>
		/// Closing with OK keeps the values the handlers have already written to ChartAppearance.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// Restores the original theme name first, so a name with " [Modified]" is not what
			// GetSaveSetting records.
			if((m_previousTheme!=null)&&(m_previousTheme.Title!=null)) themeComboBox.Text = m_previousTheme.Title;
			DialogResult = DialogResult.Cancel;
			// Only the colours are restored here. The checkbox and tooth-style settings are not
			// reset by this handler.
			ChartAppearance.TreatmentPlanColor = orgTxColor;
			ChartAppearance.CompletedWorkColor = orgCompColor;
			ChartAppearance.ExistingWorkColor = orgExColor;
			ChartAppearance.ConditionColor = orgCondColor;
			ChartAppearance.ExistingOtherWorkColor = orgExOthColor;
			ChartAppearance.InnerColor = orgInnerColor;
			ChartAppearance.GingivaColor = orgGingivaColor;
			ChartAppearance.SelectionColor = orgSelColor;
			ChartAppearance.NumberColor = orgNumberColor;
			ChartAppearance.ClinicalNotesColor = orgCliColor;
			ChartAppearance.ExamsColor = orgExamColor;
			this.Close();
		}
		#endregion

		#region ICustomizable Members...

		/// <summary>
		/// Returning false means the customization settings are always saved.
		/// </summary>
		public bool SkipSave(CustomizationInfo CustInfo)
		{
			return false;
		}

		/// <summary>
		/// Reads the theme name stored by GetSaveSetting under "LastSelectedTheme" and shows it in
		/// the theme box. m_previousTheme must already be set when this runs.
		/// </summary>
		public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
		{
			Rallato.Customizer.CustomizerCollection coll = (Rallato.Customizer.CustomizerCollection)savedSettings;
			m_previousTheme.Title = (string)coll.GetItem("LastSelectedTheme");
			themeComboBox.Text = m_previousTheme.Title;

			// An empty stored name falls back to the built-in default theme name.
			if(m_previousTheme.Title.Length <= 0)
				themeComboBox.Text = "Blue Haven [Default]";
		}
		/// <summary>
		/// Stores the current theme box text under "LastSelectedTheme", the key
		/// ApplyResourceSetting reads back.
		/// </summary>
		public object GetSaveSetting(CustomizationInfo CustInfo)
		{
			Rallato.Customizer.CustomizerCollection coll = new Rallato.Customizer.CustomizerCollection();

			coll.AddItem("LastSelectedTheme", themeComboBox.Text);
			return coll;
		}

		public string LookupKey{get{return CUST_THEME_NAME;}}
		#endregion

		/// <summary>
		/// Appends the suffix only once. For example, "Blue Haven [Default]" becomes "Blue Haven
		/// [Default] [Modified]", and later calls find "[Modified]" and leave it alone. The
		/// modified bit is set even when modify mode is off.
		/// </summary>
		private void AppendMod()
		{
			if(m_modifyMode)
			{
				if(themeComboBox.Text.IndexOf("[Modified]") == -1)
					themeComboBox.Text = themeComboBox.Text + " [Modified]";
			}
			SetThemeModifiedBit();
		}

		/// <summary>
		/// Fills the theme box with title strings from the manager's themes.
		/// </summary>
		private void PopulateListBox()
		{
			themeComboBox.Items.Clear();
			foreach(XMLDisplayTheme objTheme in _themeManager.Themes)
				themeComboBox.Items.Add( objTheme.Title );
		}

		private void SetupChartDisplayForm_Load(object sender, System.EventArgs e)
		{
			LoadCustomColors(Rallato.Customizer.Customization.GetCustomFileName(Password.GetLoggedUserId(), null, CUSTOMCOLORS, false));
		}

		/// <summary>
		/// Runs on both OK and Cancel, so palette edits are saved for the logged-in user however
		/// the dialog closes.
		/// </summary>
		private void SetupChartDisplayForm_Closed(object sender, System.EventArgs e)
		{
			string userID = Password.GetLoggedUserId();
			string custFileName = Rallato.Customizer.Customization.GetCustomFileName(userID, null, CUSTOMCOLORS, false);

			SaveCustomColors(custFileName);
		}

		/// <summary>
		/// Applies the chosen theme with modify mode off so the name is not marked as modified. The
		/// selected item must be an ITheme that is also an XMLDisplayTheme, and a null selection is
		/// ignored.
		/// </summary>
		private void themeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ITheme currentTheme = (ITheme)themeComboBox.SelectedItem;

			if(currentTheme != null)
			{
				m_modifyMode = false;
				ChartAppearance.ThemeName = currentTheme.ThemeName;
				ApplyDisplayTheme((XMLDisplayTheme)currentTheme);
				m_modifyMode = true;
			}
		}

		#region Colors...
		private bool FindThemeByName(out XMLDisplayTheme foundTheme, string name)
		{
			foundTheme = new XMLDisplayTheme();
			return false;
		}

		/// <summary>
		/// Every picker's drop-down handlers load the shared palette before opening and copy it
		/// back after closing. A custom colour defined in one picker therefore appears in the next
		/// picker opened.
		/// </summary>
		private void  txColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref txColorPicker);
		}

		private void  txColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref txColorPicker);
		}

		private void  completedColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref completedColorPicker);
		}

		private void  completedColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref completedColorPicker);
		}

		private void  existingColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref existingColorPicker);
		}

		private void  existingColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref existingColorPicker);
		}

		private void  existingOtherColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref existingOtherColorPicker);
		}

		private void  existingOtherColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref existingOtherColorPicker);
		}

		private void  conditionColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref conditionColorPicker);
		}

		private void  conditionColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref conditionColorPicker);
		}

		private void  backgroundColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref backgroundColorPicker);
		}

		private void  backgroundColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref backgroundColorPicker);
		}

		private void  gingivaColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref gingivaColorPicker);
		}

		private void  gingivaColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref gingivaColorPicker);
		}

		private void  selectedColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref selectedColorPicker);
		}

		private void  selectedColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref selectedColorPicker);
		}

		private void  ToothNumberColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref ToothNumberColorPicker);
		}

		private void  ToothNumberColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref ToothNumberColorPicker);
		}

		private void  clinicalColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref clinicalColorPicker);
		}

		private void  clinicalColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref clinicalColorPicker);
		}

		private void  examColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			LoadColorPickerCustomColors(ref examColorPicker);
		}

		private void  examColorPicker_AfterCloseUp(object sender, System.EventArgs e)
		{
			SaveColorPickerCustomColors(ref examColorPicker);
		}

		/// <summary>
		/// Copies the shared palette into the picker, one slot per entry of customColors.
		/// </summary>
		private void LoadColorPickerCustomColors(ref UltraColorPicker cpe)
		{
			for(int i=0;i<customColors.Length;i++)
			{
				cpe.CustomColors[i].Color = customColors[i];
			}
		}

		/// <summary>
		/// Copies the picker's custom colours back into the shared palette so the next picker and
		/// the save on close see them.
		/// </summary>
		private void SaveColorPickerCustomColors(ref UltraColorPicker cpe)
		{
			for(int i=0;i<customColors.Length;i++)
			{
				customColors[i] = cpe.CustomColors[i].Color;
			}
		}

		/// <summary>
		/// Writes each palette colour as four bytes in the order alpha, red, green, blue, so the
		/// file is four bytes per colour long. FileMode.Create replaces any existing file. Errors
		/// are written to the console and are not raised.
		/// </summary>
		private void SaveCustomColors(string path)
		{
			try
			{
				int argb;
				FileStream fs = new FileStream(path, FileMode.Create);

				for(int i=0; i<customColors.Length; i++)
				{
					// For example, Color.FromArgb(255, 16, 32, 64) gives 0xFF102040, which is
					// written as the bytes FF 10 20 40.
					argb = customColors[i].ToArgb();
					fs.WriteByte((byte)((argb >> 24) & 0x000000ff));
					fs.WriteByte((byte)((argb >> 16) & 0x000000ff));
					fs.WriteByte((byte)((argb >>  8) & 0x000000ff));
					fs.WriteByte((byte)((argb      ) & 0x000000ff));
				}					
				fs.Close();
			}
			catch(Exception ex)
			{
				Console.WriteLine("Error saving custom colors: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Reads back the layout written by SaveCustomColors, four bytes per colour in ARGB order.
		/// Read errors are written to the console and leave the remaining entries as they were.
		/// </summary>
		private void LoadCustomColors(string path)
		{
			if(File.Exists(path))
			{
				try
				{
					byte alpha;
					byte red;
					byte green;
					byte blue;

					FileStream fs = new FileStream(path,FileMode.Open);

					for(int i=0;i<customColors.Length;i++)
					{
						
						// At end of file ReadByte returns -1, which the byte cast turns into 255.
						// A short file therefore fills the missing channels with 255 rather than
						// failing.
						alpha = (byte)fs.ReadByte();
						red = (byte)fs.ReadByte();
						green = (byte)fs.ReadByte();
						blue = (byte)fs.ReadByte();
						customColors[i] =  Color.FromArgb(alpha, red, green, blue);
					}
					fs.Close();
				}
				catch(Exception ex)
				{
					Console.WriteLine("Error loading custom colors: {0}", ex.Message);
				}
			}
			else
			{
				// With no saved file, every palette slot starts as opaque white.
				Color cl = Color.FromArgb(255,255,255,255);
				for(int i=0;i<customColors.Length;i++)
				{
					customColors[i] = cl;
				}
			}
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.existingOtherColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.conditionColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.existingColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.completedColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.txColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.ToothNumberColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.selectedColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.gingivaColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.backgroundColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.usePNColorCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.examColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.clinicalColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ginigivaCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.TeethStyleComboBox = new System.Windows.Forms.ComboBox();
			this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
			this.BackgroundCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.legendCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.existingOtherColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.conditionColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.existingColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.completedColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ToothNumberColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectedColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gingivaColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.backgroundColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.examColorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clinicalColorPicker)).BeginInit();
			this.SuspendLayout();
			// 
			// saveThemeButton
			// 
			this.saveThemeButton.Location = new System.Drawing.Point(16, 424);
			this.saveThemeButton.Size = new System.Drawing.Size(88, 24);
			this.saveThemeButton.TabIndex = 19;
			this.saveThemeButton.Text = "S&ave Theme...";
			// 
			// manageThemeButton
			// 
			this.manageThemeButton.Location = new System.Drawing.Point(107, 424);
			this.manageThemeButton.Size = new System.Drawing.Size(108, 24);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(298, 424);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// themeComboBox
			// 
			this.themeComboBox.Location = new System.Drawing.Point(5, 25);
			this.themeComboBox.SelectedIndexChanged += new System.EventHandler(this.themeComboBox_SelectedIndexChanged);
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(218, 424);
			this.OKButton.TabIndex = 0;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox1.Controls.Add(this.existingOtherColorPicker);
			this.ultraGroupBox1.Controls.Add(this.conditionColorPicker);
			this.ultraGroupBox1.Controls.Add(this.existingColorPicker);
			this.ultraGroupBox1.Controls.Add(this.completedColorPicker);
			this.ultraGroupBox1.Controls.Add(this.txColorPicker);
			this.ultraGroupBox1.Location = new System.Drawing.Point(8, 48);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(176, 256);
			this.ultraGroupBox1.TabIndex = 3;
			this.ultraGroupBox1.Text = "Paint Colors:";
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.Location = new System.Drawing.Point(16, 208);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(128, 16);
			this.ultraLabel5.TabIndex = 7;
			this.ultraLabel5.Text = "&Conditions/Diagnoses:";
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Location = new System.Drawing.Point(16, 160);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel4.TabIndex = 6;
			this.ultraLabel4.Text = "Existing &Other:";
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(16, 112);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel3.TabIndex = 5;
			this.ultraLabel3.Text = "&Existing:";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(16, 64);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel2.TabIndex = 4;
			this.ultraLabel2.Text = "Completed &Work:";
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(16, 16);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel1.TabIndex = 3;
			this.ultraLabel1.Text = "&Treatment Plan:";
			// 
			// existingOtherColorPicker
			// 
			this.existingOtherColorPicker.Location = new System.Drawing.Point(16, 176);
			this.existingOtherColorPicker.Name = "existingOtherColorPicker";
			this.existingOtherColorPicker.Size = new System.Drawing.Size(144, 21);
			this.existingOtherColorPicker.TabIndex = 6;
			this.existingOtherColorPicker.Text = "Control";
			this.existingOtherColorPicker.ColorChanged += new System.EventHandler(this.existingOtherColorPicker_ColorChanged);
			this.existingOtherColorPicker.AfterCloseUp += new System.EventHandler(this.existingOtherColorPicker_AfterCloseUp);
			this.existingOtherColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.existingOtherColorPicker_BeforeDropDown);
			// 
			// conditionColorPicker
			// 
			this.conditionColorPicker.Location = new System.Drawing.Point(16, 224);
			this.conditionColorPicker.Name = "conditionColorPicker";
			this.conditionColorPicker.Size = new System.Drawing.Size(144, 21);
			this.conditionColorPicker.TabIndex = 7;
			this.conditionColorPicker.Text = "Control";
			this.conditionColorPicker.ColorChanged += new System.EventHandler(this.conditionColorPicker_ColorChanged);
			this.conditionColorPicker.AfterCloseUp += new System.EventHandler(this.conditionColorPicker_AfterCloseUp);
			this.conditionColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.conditionColorPicker_BeforeDropDown);
			// 
			// existingColorPicker
			// 
			this.existingColorPicker.Location = new System.Drawing.Point(16, 128);
			this.existingColorPicker.Name = "existingColorPicker";
			this.existingColorPicker.Size = new System.Drawing.Size(144, 21);
			this.existingColorPicker.TabIndex = 5;
			this.existingColorPicker.Text = "Control";
			this.existingColorPicker.ColorChanged += new System.EventHandler(this.existingColorPicker_ColorChanged);
			this.existingColorPicker.AfterCloseUp += new System.EventHandler(this.existingColorPicker_AfterCloseUp);
			this.existingColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.existingColorPicker_BeforeDropDown);
			// 
			// completedColorPicker
			// 
			this.completedColorPicker.Location = new System.Drawing.Point(16, 80);
			this.completedColorPicker.Name = "completedColorPicker";
			this.completedColorPicker.Size = new System.Drawing.Size(144, 21);
			this.completedColorPicker.TabIndex = 4;
			this.completedColorPicker.Text = "Control";
			this.completedColorPicker.ColorChanged += new System.EventHandler(this.completedColorPicker_ColorChanged);
			this.completedColorPicker.AfterCloseUp += new System.EventHandler(this.completedColorPicker_AfterCloseUp);
			this.completedColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.completedColorPicker_BeforeDropDown);
			// 
			// txColorPicker
			// 
			this.txColorPicker.Location = new System.Drawing.Point(16, 32);
			this.txColorPicker.Name = "txColorPicker";
			this.txColorPicker.Size = new System.Drawing.Size(144, 21);
			this.txColorPicker.TabIndex = 3;
			this.txColorPicker.Text = "Control";
			this.txColorPicker.ColorChanged += new System.EventHandler(this.txColorPicker_ColorChanged);
			this.txColorPicker.AfterCloseUp += new System.EventHandler(this.txColorPicker_AfterCloseUp);
			this.txColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.txColorPicker_BeforeDropDown);
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.ultraLabel9);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel8);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel7);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel6);
			this.ultraGroupBox2.Controls.Add(this.ToothNumberColorPicker);
			this.ultraGroupBox2.Controls.Add(this.selectedColorPicker);
			this.ultraGroupBox2.Controls.Add(this.gingivaColorPicker);
			this.ultraGroupBox2.Controls.Add(this.backgroundColorPicker);
			this.ultraGroupBox2.Location = new System.Drawing.Point(192, 48);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(184, 208);
			this.ultraGroupBox2.TabIndex = 12;
			this.ultraGroupBox2.Text = "Screen Colors:";
			// 
			// ultraLabel9
			// 
			this.ultraLabel9.Location = new System.Drawing.Point(16, 160);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel9.TabIndex = 15;
			this.ultraLabel9.Text = "Tooth &Numbers:";
			// 
			// ultraLabel8
			// 
			this.ultraLabel8.Location = new System.Drawing.Point(16, 112);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel8.TabIndex = 14;
			this.ultraLabel8.Text = "Se&lection:";
			// 
			// ultraLabel7
			// 
			this.ultraLabel7.Location = new System.Drawing.Point(16, 64);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel7.TabIndex = 13;
			this.ultraLabel7.Text = "&Gingiva:";
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.Location = new System.Drawing.Point(16, 16);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel6.TabIndex = 12;
			this.ultraLabel6.Text = "&Background:";
			// 
			// ToothNumberColorPicker
			// 
			this.ToothNumberColorPicker.Location = new System.Drawing.Point(16, 176);
			this.ToothNumberColorPicker.Name = "ToothNumberColorPicker";
			this.ToothNumberColorPicker.Size = new System.Drawing.Size(152, 21);
			this.ToothNumberColorPicker.TabIndex = 15;
			this.ToothNumberColorPicker.Text = "Control";
			this.ToothNumberColorPicker.ColorChanged += new System.EventHandler(this.ToothNumberColorPicker_ColorChanged);
			this.ToothNumberColorPicker.AfterCloseUp += new System.EventHandler(this.ToothNumberColorPicker_AfterCloseUp);
			this.ToothNumberColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.ToothNumberColorPicker_BeforeDropDown);
			// 
			// selectedColorPicker
			// 
			this.selectedColorPicker.Location = new System.Drawing.Point(16, 128);
			this.selectedColorPicker.Name = "selectedColorPicker";
			this.selectedColorPicker.Size = new System.Drawing.Size(152, 21);
			this.selectedColorPicker.TabIndex = 14;
			this.selectedColorPicker.Text = "Control";
			this.selectedColorPicker.ColorChanged += new System.EventHandler(this.selectedColorPicker_ColorChanged);
			this.selectedColorPicker.AfterCloseUp += new System.EventHandler(this.selectedColorPicker_AfterCloseUp);
			this.selectedColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.selectedColorPicker_BeforeDropDown);
			// 
			// gingivaColorPicker
			// 
			this.gingivaColorPicker.Location = new System.Drawing.Point(16, 80);
			this.gingivaColorPicker.Name = "gingivaColorPicker";
			this.gingivaColorPicker.Size = new System.Drawing.Size(152, 21);
			this.gingivaColorPicker.TabIndex = 13;
			this.gingivaColorPicker.Text = "Control";
			this.gingivaColorPicker.ColorChanged += new System.EventHandler(this.gingivaColorPicker_ColorChanged);
			this.gingivaColorPicker.AfterCloseUp += new System.EventHandler(this.gingivaColorPicker_AfterCloseUp);
			this.gingivaColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.gingivaColorPicker_BeforeDropDown);
			// 
			// backgroundColorPicker
			// 
			this.backgroundColorPicker.Location = new System.Drawing.Point(16, 32);
			this.backgroundColorPicker.Name = "backgroundColorPicker";
			this.backgroundColorPicker.Size = new System.Drawing.Size(152, 21);
			this.backgroundColorPicker.TabIndex = 12;
			this.backgroundColorPicker.Text = "Control";
			this.backgroundColorPicker.ColorChanged += new System.EventHandler(this.backgroundColorPicker_ColorChanged);
			this.backgroundColorPicker.AfterCloseUp += new System.EventHandler(this.backgroundColorPicker_AfterCloseUp);
			this.backgroundColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.backgroundColorPicker_BeforeDropDown);
			// 
			// ultraGroupBox3
			// 
			this.ultraGroupBox3.Controls.Add(this.usePNColorCheck);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel11);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel10);
			this.ultraGroupBox3.Controls.Add(this.examColorPicker);
			this.ultraGroupBox3.Controls.Add(this.clinicalColorPicker);
			this.ultraGroupBox3.Location = new System.Drawing.Point(192, 256);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.Size = new System.Drawing.Size(184, 152);
			this.ultraGroupBox3.TabIndex = 16;
			this.ultraGroupBox3.Text = "Progress Note Colors:";
			// 
			// usePNColorCheck
			// 
			this.usePNColorCheck.Location = new System.Drawing.Point(16, 24);
			this.usePNColorCheck.Name = "usePNColorCheck";
			this.usePNColorCheck.Size = new System.Drawing.Size(144, 24);
			this.usePNColorCheck.TabIndex = 16;
			this.usePNColorCheck.Text = "Use &Paint Colors for Progress Notes";
			this.usePNColorCheck.UseMnemonics = true;
			this.usePNColorCheck.CheckedChanged += new System.EventHandler(this.usePNColorCheck_CheckedChanged);
			// 
			// ultraLabel11
			// 
			this.ultraLabel11.Location = new System.Drawing.Point(16, 104);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(152, 16);
			this.ultraLabel11.TabIndex = 18;
			this.ultraLabel11.Text = "E&xams ( Perio, CR, Images):";
			// 
			// ultraLabel10
			// 
			this.ultraLabel10.Location = new System.Drawing.Point(16, 56);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(120, 16);
			this.ultraLabel10.TabIndex = 17;
			this.ultraLabel10.Text = "Gene&ral Clinical Notes:";
			// 
			// examColorPicker
			// 
			this.examColorPicker.Location = new System.Drawing.Point(16, 120);
			this.examColorPicker.Name = "examColorPicker";
			this.examColorPicker.Size = new System.Drawing.Size(152, 21);
			this.examColorPicker.TabIndex = 18;
			this.examColorPicker.Text = "Control";
			this.examColorPicker.ColorChanged += new System.EventHandler(this.examColorPicker_ColorChanged);
			this.examColorPicker.AfterCloseUp += new System.EventHandler(this.examColorPicker_AfterCloseUp);
			this.examColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.examColorPicker_BeforeDropDown);
			// 
			// clinicalColorPicker
			// 
			this.clinicalColorPicker.Location = new System.Drawing.Point(16, 72);
			this.clinicalColorPicker.Name = "clinicalColorPicker";
			this.clinicalColorPicker.Size = new System.Drawing.Size(152, 21);
			this.clinicalColorPicker.TabIndex = 17;
			this.clinicalColorPicker.Text = "Control";
			this.clinicalColorPicker.ColorChanged += new System.EventHandler(this.clinicalColorPicker_ColorChanged);
			this.clinicalColorPicker.AfterCloseUp += new System.EventHandler(this.clinicalColorPicker_AfterCloseUp);
			this.clinicalColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.clinicalColorPicker_BeforeDropDown);
			// 
			// ginigivaCheck
			// 
			this.ginigivaCheck.Location = new System.Drawing.Point(24, 325);
			this.ginigivaCheck.Name = "ginigivaCheck";
			this.ginigivaCheck.Size = new System.Drawing.Size(152, 20);
			this.ginigivaCheck.TabIndex = 9;
			this.ginigivaCheck.Text = "&Show Lines on Gingiva";
			this.ginigivaCheck.UseMnemonics = true;
			this.ginigivaCheck.CheckedChanged += new System.EventHandler(this.ginigivaCheck_CheckedChanged);
			// 
			// TeethStyleComboBox
			// 
			this.TeethStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TeethStyleComboBox.Location = new System.Drawing.Point(22, 384);
			this.TeethStyleComboBox.Name = "TeethStyleComboBox";
			this.TeethStyleComboBox.Size = new System.Drawing.Size(121, 21);
			this.TeethStyleComboBox.TabIndex = 11;
			this.TeethStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.TeethStyleComboBox_SelectedIndexChanged);
			// 
			// ultraLabel12
			// 
			this.ultraLabel12.Location = new System.Drawing.Point(20, 368);
			this.ultraLabel12.Name = "ultraLabel12";
			this.ultraLabel12.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel12.TabIndex = 11;
			this.ultraLabel12.Text = "Tooth St&yle";
			// 
			// BackgroundCheck
			// 
			this.BackgroundCheck.Location = new System.Drawing.Point(24, 305);
			this.BackgroundCheck.Name = "BackgroundCheck";
			this.BackgroundCheck.Size = new System.Drawing.Size(168, 20);
			this.BackgroundCheck.TabIndex = 8;
			this.BackgroundCheck.Text = "&Use Gradient on Background";
			this.BackgroundCheck.UseMnemonics = true;
			this.BackgroundCheck.CheckedChanged += new System.EventHandler(this.BackgroundCheck_CheckedChanged);
			// 
			// legendCheck
			// 
			this.legendCheck.Location = new System.Drawing.Point(24, 345);
			this.legendCheck.Name = "legendCheck";
			this.legendCheck.Size = new System.Drawing.Size(160, 20);
			this.legendCheck.TabIndex = 10;
			this.legendCheck.Text = "S&how L and R Legend";
			this.legendCheck.UseMnemonics = true;
			this.legendCheck.CheckedChanged += new System.EventHandler(this.legendCheck_CheckedChanged);
			// 
			// SetupChartDisplayForm
			// 
			this.ClientSize = new System.Drawing.Size(383, 456);
			this.ControlBox = false;
			this.Controls.Add(this.legendCheck);
			this.Controls.Add(this.BackgroundCheck);
			this.Controls.Add(this.ultraLabel12);
			this.Controls.Add(this.TeethStyleComboBox);
			this.Controls.Add(this.ginigivaCheck);
			this.Controls.Add(this.ultraGroupBox3);
			this.Controls.Add(this.ultraGroupBox2);
			this.Controls.Add(this.ultraGroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SetupChartDisplayForm";
			this.Text = "Chart Display Setup";
			this.Load += new System.EventHandler(this.SetupChartDisplayForm_Load);
			this.Closed += new System.EventHandler(this.SetupChartDisplayForm_Closed);
			this.Controls.SetChildIndex(this.manageThemeButton, 0);
			this.Controls.SetChildIndex(this.saveThemeButton, 0);
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			this.Controls.SetChildIndex(this.ultraGroupBox2, 0);
			this.Controls.SetChildIndex(this.ultraGroupBox3, 0);
			this.Controls.SetChildIndex(this.OKButton, 0);
			this.Controls.SetChildIndex(this.cancelButton, 0);
			this.Controls.SetChildIndex(this.ginigivaCheck, 0);
			this.Controls.SetChildIndex(this.TeethStyleComboBox, 0);
			this.Controls.SetChildIndex(this.ultraLabel12, 0);
			this.Controls.SetChildIndex(this.BackgroundCheck, 0);
			this.Controls.SetChildIndex(this.legendCheck, 0);
			this.Controls.SetChildIndex(this.saveReserveButton, 0);
			this.Controls.SetChildIndex(this.manageReserveButton, 0);
			this.Controls.SetChildIndex(this.themeComboBox, 0);
			this.Controls.SetChildIndex(this.themesLabel, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.existingOtherColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.conditionColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.existingColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.completedColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ultraGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ToothNumberColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectedColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gingivaColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.backgroundColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			this.ultraGroupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.examColorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clinicalColorPicker)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Maps keyboard mnemonic letters to the controls whose labels carry the same underlined
		/// letter. Checkboxes are toggled as well as focused. Returning true consumes the key, and
		/// letters not listed return false without calling the base method.
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			bool bRetval = true;

			switch(char.ToUpper(charCode))
			{
				case 'D':
					themeComboBox.Focus();
					break;
				case 'T':
					txColorPicker.Focus();
					break;
				case 'W':
					completedColorPicker.Focus();
					break;
				case 'E':
					existingColorPicker.Focus();
					break;
				case 'O':
					existingOtherColorPicker.Focus();
					break;
				case 'C':
					conditionColorPicker.Focus();
					break;
				case 'U':
					// Toggling the check fires BackgroundCheck_CheckedChanged, which updates the
					// background style and marks the theme modified.
					if(BackgroundCheck.Checked)
					{
						BackgroundCheck.Checked = false;
					}
					else
					{
						BackgroundCheck.Checked = true;
					}
					BackgroundCheck.Focus();
					break;
				case 'S':
					if(ginigivaCheck.Checked)
					{
						ginigivaCheck.Checked = false;
					}
					else
					{
						ginigivaCheck.Checked = true;
					}
					ginigivaCheck.Focus();
					break;
				case 'H':
					if(legendCheck.Checked)
					{
						legendCheck.Checked = false;
					}
					else
					{
						legendCheck.Checked = true;
					}
					legendCheck.Focus();
					break;
				case 'Y':
					TeethStyleComboBox.Focus();
					break;
				case 'A':
					saveThemeButton.Focus();
					break;
				case 'B':
					backgroundColorPicker.Focus();
					break;
				case 'G':
					gingivaColorPicker.Focus();
					break;
				case 'L':
					selectedColorPicker.Focus();
					break;
				case 'N':
					ToothNumberColorPicker.Focus();
					break;
				case 'P':
					if(usePNColorCheck.Checked)
					{
						usePNColorCheck.Checked = false;
					}
					else
					{
						usePNColorCheck.Checked = true;
					}
					usePNColorCheck.Focus();
					break;
				case 'R':
					clinicalColorPicker.Focus();
					break;
				case 'X':
					examColorPicker.Focus();
					break;
				// Any other letter is left unhandled.
				default:
					bRetval = false;
					break;
			}

			return(bRetval);
		}

		/// <summary>
		/// Base-class hook used when the base applies a theme. Any theme passed in must be an
		/// XMLDisplayTheme, the type given to the base constructor.
		/// </summary>
		protected override void ApplyThemeToDialog(ITheme theme)
		{
			ApplyDisplayTheme((XMLDisplayTheme)theme);
		}
		
		/// <summary>
		/// Base-class hook that supplies a new theme built from the current control values.
		/// </summary>
		protected override void GetThemeFromDialog(ref ITheme outTheme)
		{
			outTheme = GetThemeFromForm();
		}
	}
}
