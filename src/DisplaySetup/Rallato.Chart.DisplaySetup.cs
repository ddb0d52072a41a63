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
using Rallato.Shared.Settings.Chart;
using Rallato.Splash;
using Rallato.Strings;

namespace Rallato.Chart.DisplaySetup
{
	public class DisplayTheme
	{
		public DisplayTheme() { }
		public string Title { get; set; }
		public void LoadRegistrySettings() { throw new NotImplementedException(); }
		public void ApplyRegistrySettings() { throw new NotImplementedException(); }
	}

	public class DisplayThemeCollection : IEnumerable
	{
		public void Add(DisplayTheme theme) { throw new NotImplementedException(); }
		public void Remove(DisplayTheme theme) { throw new NotImplementedException(); }
		public void Insert(int index, DisplayTheme theme) { throw new NotImplementedException(); }
		public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
	}

	public class XMLDisplayTheme : ITheme
	{
		public XMLDisplayTheme() { }
		public string Title { get; set; }
		public string ThemeName { get { return Title; } }
		public void LoadRegistrySettings() { throw new NotImplementedException(); }
		public void ApplyRegistrySettings() { throw new NotImplementedException(); }
		public bool ShowGingivaLines { get; set; }
		public Color TreatmentPlanColor { get; set; }
		public Color CompletedWorkColor { get; set; }
		public Color ExistingWorkColor { get; set; }
		public Color ConditionColor { get; set; }
		public Color ExistingOtherWorkColor { get; set; }
		public Color InnerColor { get; set; }
		public Color GingivaColor { get; set; }
		public Color SelectionColor { get; set; }
		public Color NumberColor { get; set; }
		public Color ClinicalNotesColor { get; set; }
		public Color ExamsColor { get; set; }
		public bool UseColorsInProgressNotes { get; set; }
		public EToothSets TeethSet { get; set; }
		public EBackgroundStyle BackgroundStyle { get; set; }
		public bool ShowLandRLegend { get; set; }
	}

	public class DisplayThemeManager : ISettingsManager
	{
		public ITheme CurrentTheme { get; set; }
		public IEnumerable Themes { get { throw new NotImplementedException(); } }
	}
}
