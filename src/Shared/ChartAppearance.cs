using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Rallato.POAssist;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Settings.Chart
{
	/// <summary>
	/// The chart's display settings, which the chart draws with. Each is kept in Pelnero.ini,
	/// section [ChartDisplay], under its own name; a change is written there at once and
	/// announced through AppearanceChanged.
	/// </summary>
	public static class ChartAppearance
	{
		private const string SECTION = "ChartDisplay";

		/// <summary>
		/// Every setting with the value it has while Pelnero.ini holds none: the Blue Haven
		/// Default theme. A display theme holds the same settings under the same names.
		/// </summary>
		private static readonly Dictionary<string, object> s_defaults = new Dictionary<string, object>
		{
			{ "ThemeName", "Blue Haven Default" },
			{ "TreatmentPlanColor", Color.Red },
			{ "CompletedWorkColor", Color.Blue },
			{ "ExistingWorkColor", Color.Green },
			{ "ExistingOtherWorkColor", Color.Purple },
			{ "ConditionColor", Color.DarkOrange },
			{ "InnerColor", Color.FromArgb(198, 220, 245) },
			{ "GingivaColor", Color.FromArgb(232, 150, 160) },
			{ "SelectionColor", Color.Yellow },
			{ "NumberColor", Color.Navy },
			{ "ClinicalNotesColor", Color.Teal },
			{ "ExamsColor", Color.SaddleBrown },
			{ "UseColorsInProgressNotes", true },
			{ "ShowGingivaLines", true },
			{ "LandRLegends", true },
			{ "BackgroundStyle", EBackgroundStyle.Gradient },
			{ "TeethSet", EToothSets.Shaded }
		};

		private static Dictionary<string, object> s_values;
		/// <summary>
		/// The settings file s_values was read from.
		/// </summary>
		private static string s_valuesFile;

		/// <summary>
		/// Raised after any setting changes value.
		/// </summary>
		public static event EventHandler AppearanceChanged;

		#region Settings
		public static string ThemeName { get { return (string)GetSetting(); } set { SetSetting(value); } }
		public static Color TreatmentPlanColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		public static Color CompletedWorkColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		public static Color ExistingWorkColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		public static Color ExistingOtherWorkColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		public static Color ConditionColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		/// <summary>
		/// The chart's background.
		/// </summary>
		public static Color InnerColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		public static Color GingivaColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		public static Color SelectionColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		/// <summary>
		/// The tooth numbers' colour.
		/// </summary>
		public static Color NumberColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		public static Color ClinicalNotesColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		public static Color ExamsColor { get { return (Color)GetSetting(); } set { SetSetting(value); } }
		/// <summary>
		/// Whether progress notes show their items in the paint colours.
		/// </summary>
		public static bool UseColorsInProgressNotes { get { return (bool)GetSetting(); } set { SetSetting(value); } }
		public static bool ShowGingivaLines { get { return (bool)GetSetting(); } set { SetSetting(value); } }
		/// <summary>
		/// Whether the chart marks its left and right sides.
		/// </summary>
		public static bool LandRLegends { get { return (bool)GetSetting(); } set { SetSetting(value); } }
		public static EBackgroundStyle BackgroundStyle { get { return (EBackgroundStyle)GetSetting(); } set { SetSetting(value); } }
		public static EToothSets TeethSet { get { return (EToothSets)GetSetting(); } set { SetSetting(value); } }

		/// <summary>
		/// The practice's tooth numbering, which tooth numbers are shown in.
		/// </summary>
		public static ENumberSystem NumberSystem
		{
			get
			{
				return RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.FDI ? ENumberSystem.FDI : ENumberSystem.Universal;
			}
		}
		#endregion

		#region Settings by name
		/// <summary>
		/// The names of the settings a display theme holds.
		/// </summary>
		internal static IEnumerable<string> SettingNames
		{
			get { return s_defaults.Keys; }
		}

		internal static object GetSetting([CallerMemberName] string name = null)
		{
			return Values[name];
		}

		/// <summary>
		/// Writes a setting to Pelnero.ini and raises AppearanceChanged, when its value differs.
		/// </summary>
		internal static void SetSetting(object value, [CallerMemberName] string name = null)
		{
			if (Equals(Values[name], value))
			{
				return;
			}
			Values[name] = value;
			RegFuncs.WriteAppSettingsString(SECTION, name, ToText(value));
			if (AppearanceChanged != null)
			{
				AppearanceChanged(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// A setting's value as kept in files, e.g. "Red", "198, 220, 245", "True", "Gradient".
		/// </summary>
		internal static string ToText(object value)
		{
			return TypeDescriptor.GetConverter(value).ConvertToInvariantString(value);
		}

		/// <summary>
		/// The value of the named setting that ToText wrote as the text.
		/// </summary>
		internal static object FromText(string name, string text)
		{
			return TypeDescriptor.GetConverter(s_defaults[name].GetType()).ConvertFromInvariantString(text);
		}

		/// <summary>
		/// The settings, read from Pelnero.ini when first needed and again whenever another
		/// settings file comes into use.
		/// </summary>
		private static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null || s_valuesFile != RegFuncs.SettingsFile)
				{
					s_valuesFile = RegFuncs.SettingsFile;
					s_values = new Dictionary<string, object>();
					foreach (KeyValuePair<string, object> setting in s_defaults)
					{
						string text = RegFuncs.GetAppSettingsString(SECTION, setting.Key, null);
						s_values[setting.Key] = text == null ? setting.Value : FromText(setting.Key, text);
					}
				}
				return s_values;
			}
		}
		#endregion
	}
}
