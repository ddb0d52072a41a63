using System;
using System.Resources;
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

namespace Rallato.Controls
{

	public delegate void ProcessProcedures(object sender, string[] adaCodes);

	public class RallatoProcCodeTree : Control
	{
		public RallatoProcCodeTree(RallatoProcCodeTreeType type) { }
		public void CollapseAll() { throw new NotImplementedException(); }
		public void SelectCode(string adaCode) { throw new NotImplementedException(); }
	}

	public enum RallatoProcCodeTreeType
	{
		OnlyProcCodes
	}

	public static class ReservedVoiceCommandList
	{
		public static bool IsReserved(string context, string command) { throw new NotImplementedException(); }
		public static bool FindSpecialChar(string command, out int position) { throw new NotImplementedException(); }
	}

	public class QuadrantSelectionControl : UserControl
	{
		public bool AllowMultipleSelection { get; set; }
		public EProcedureQuadrant[] SelectedQuadrants { get; set; }
		public CheckBox upperLeftCB;
		public CheckBox upperRightCB;
		public CheckBox lowerLeftCB;
		public CheckBox lowerRightCB;
	}

	public class SextantSelectionControl : UserControl
	{
		public bool AllowMultipleSelection { get; set; }
		public EProcedureSextant[] SelectedSextants { get; set; }
		public CheckBox sex1CB;
		public CheckBox sex2CB;
		public CheckBox sex3CB;
		public CheckBox sex4CB;
		public CheckBox sex5CB;
		public CheckBox sex6CB;
	}

	public class SurfaceSelectionControl : UserControl
	{
		public event EventHandler CheckedChangedEvent;
		public event EventHandler SurfacesTextChangedEvent;
		public event ProcPostOptionEventHandler ProcPostOptionChanged;
		public bool UseIncisorSurfaces { get; set; }
		public string SurfacesString { get; set; }
		public string[] SurfacesStrings { get; set; }
		public ProcPostingOption ProcedurePostingOption { get; set; }
		public bool ShowProcPostingOptions { get; set; }
		public UltraCheckEditor MesialCheckEditor { get; set; }
		public UltraCheckEditor IncisalCheckEditor { get; set; }
		public UltraCheckEditor DistalCheckEditor { get; set; }
		public UltraCheckEditor LingualCheckEditor { get; set; }
		public UltraCheckEditor FacialCheckEditor { get; set; }
		public UltraCheckEditor ClassFiveCheckEditor { get; set; }
		public bool ValidateSurfaceString() { throw new NotImplementedException(); }
		public void AddSelectedSurfacesToString() { throw new NotImplementedException(); }
	}

	public enum ProcPostingOption
	{
		FullTime,
		RemainingTimeAfterWileyCutoff,
		ForOneProc,
		ForSeparateProcs
	}

	public delegate void ProcPostOptionEventHandler(object sender, ProcPostingOptionChangedEventArgs e);

	public class ProcPostingOptionChangedEventArgs : EventArgs
	{
		public ProcPostingOption ProcOption { get; set; }
	}

	public class SurfacePaintSelection : UserControl
	{
		public bool PitsSelectionEnabled { get; set; }
		public SurfaceRestorationFlags SurfacePaintFlags { get; set; }
		public void EnableCheckBoxes(SelectedSurfacesFlags surfaces) { throw new NotImplementedException(); }
		public bool isPaintSurfaceEnabled(PaintType paintType) { throw new NotImplementedException(); }

		public enum SelectedSurfacesFlags
		{
			None = 0,
			Mesial,
			Occlusal,
			Distal,
			Lingual,
			Buccal
		}
	}

}
