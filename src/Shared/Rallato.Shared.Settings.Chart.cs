using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;
using Img.Control;
using Img.Image;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Pelnero.SingleInstance;
using Pelnero.Tracing;
using Rallato.Chart.DisplaySetup;
using Rallato.Chart.Engine2D;
using Rallato.Common;
using Rallato.Common.Interfaces.Settings;
using Rallato.Controls;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls.Notation;
using Rallato.Controls.ProcButtons;
using Rallato.Controls.ProcCodeList;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.ToothSelectTextBox;
using Rallato.Controls.Tx;
using Rallato.Customizer;
using Rallato.Customizer.ThemeManager;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.Notation;
using Rallato.PORep.Progress;
using Rallato.Persist;
using Rallato.Shared;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Shared.Nondb.MemoryMap;
using Rallato.Shared.Nondb.Security;
using Rallato.Splash;
using Rallato.Strings;

namespace Rallato.Shared.Settings.Chart
{
	public static class ChartAppearance
	{
		public static event EventHandler AppearanceChanged;
		public static Color TreatmentPlanColor { get; set; }
		public static Color CompletedWorkColor { get; set; }
		public static Color ExistingWorkColor { get; set; }
		public static Color ExistingOtherWorkColor { get; set; }
		public static Color ConditionColor { get; set; }
		public static Color InnerColor { get; set; }
		public static Color GingivaColor { get; set; }
		public static Color SelectionColor { get; set; }
		public static Color NumberColor { get; set; }
		public static Color ClinicalNotesColor { get; set; }
		public static Color ExamsColor { get; set; }
		public static bool UseColorsInProgressNotes { get; set; }
		public static bool ShowGingivaLines { get; set; }
		public static bool LandRLegends { get; set; }
		public static EBackgroundStyle BackgroundStyle { get; set; }
		public static EToothSets TeethSet { get; set; }
		public static string ThemeName { get; set; }
		public static ENumberSystem NumberSystem { get; set; }
	}

	public enum ENumberSystem
	{

	}

	public enum EToothSets
	{
		Shaded,
		LightlyShaded,
		ShadedGray,
		Outline,
		ColoredOutline
	}

	public enum EBackgroundStyle
	{
		Solid,
		Gradient
	}

	public static class ToothFormatting
	{
		public static string GetToothNum(int toothNumber, ENumberSystem numberSystem) { throw new NotImplementedException(); }
	}
}
