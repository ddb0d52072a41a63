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
using Rallato.Shared.Settings.Chart;
using Rallato.Splash;
using Rallato.Strings;

namespace Infragistics.Win.UltraWinDock
{
	public class UltraDockManager : Component
	{
		public DockablePaneBase PaneFromKey(string key) { throw new NotImplementedException(); }
		public DockableControlPanesCollection ControlPanes { get; set; }
		public event ControlPaneEventHandler PaneActivate;
		public event ControlPaneEventHandler PaneDeactivate;
		public event PaneHiddenEventHandler PaneHidden;
	}

	public class DockableControlPanesCollection
	{
		public bool Exists(string key) { throw new NotImplementedException(); }
		public DockableControlPane this[string key] { get { throw new NotImplementedException(); } }
	}

	public class DockablePaneBase
	{
		public bool Closed { get; set; }
		public void Activate() { throw new NotImplementedException(); }
		public void Close() { throw new NotImplementedException(); }
		public bool IsActive { get; set; }
		public int Index { get; set; }
		public DockAreaPane DockAreaPane { get; set; }
	}

	public class DockableControlPane : DockablePaneBase
	{
		public Control Control { get; set; }
	}

	public class DockableGroupPane : DockablePaneBase
	{
		public int SelectedTabIndex { get; set; }
	}

	public class DockAreaPane : DockableGroupPane
	{
	}

	public delegate void ControlPaneEventHandler(object sender, ControlPaneEventArgs e);

	public class ControlPaneEventArgs : EventArgs
	{
		public DockableControlPane Pane { get; set; }
	}

	public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

	public class PaneHiddenEventArgs : EventArgs
	{
		public DockablePaneBase Pane { get; set; }
	}

	public class DockableWindow : Control
	{
	}

	public class WindowDockingArea : Control
	{
	}

	public class UnpinnedTabArea : Control
	{
	}

	public class AutoHideControl : Control
	{
	}
}
