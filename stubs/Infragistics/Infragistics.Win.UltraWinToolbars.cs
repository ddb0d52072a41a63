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

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsManager : Component
	{
		public ToolsCollection Tools { get; set; }
		public UltraToolbarsCollection Toolbars { get; set; }
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event ToolClickEventHandler ToolClick;
		public event ToolbarModifiedEventHandler ToolbarModified;
		public void Customize() { throw new NotImplementedException(); }
	}

	public class UltraToolbarsDockArea : Control
	{
	}

	public class ToolsCollection : IEnumerable
	{
		public ToolBase this[string key] { get { throw new NotImplementedException(); } }
		public ToolBase this[int index] { get { throw new NotImplementedException(); } }
		public int IndexOf(string key) { throw new NotImplementedException(); }
		public ToolBase GetItem(int index) { throw new NotImplementedException(); }
		public void Add(ToolBase tool) { throw new NotImplementedException(); }
		public void Remove(ToolBase tool) { throw new NotImplementedException(); }
		public ToolBase AddTool(string key) { throw new NotImplementedException(); }
		public ToolBase InsertTool(int index, string key) { throw new NotImplementedException(); }
		public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
	}

	public class UltraToolbarsCollection
	{
		public UltraToolbar this[string key] { get { throw new NotImplementedException(); } }
	}

	public class UltraToolbar
	{
		public object Tag { get; set; }
		public bool Visible { get; set; }
		public string Text { get; set; }
		public ToolsCollection Tools { get; set; }
		public ToolbarSettings Settings { get; set; }
		public bool ShowInToolbarList { get; set; }
		public DockedPosition DockedPosition { get; set; }
	}

	public class ToolbarSettings
	{
		public DefaultableBoolean AllowCustomize { get; set; }
	}

	public enum DockedPosition
	{
		Top,
		Floating
	}

	public class ToolBase
	{
		public string Key { get; set; }
		public SharedProps SharedProps { get; set; }
		public int Index { get; set; }
	}

	public class SharedProps
	{
		public string Caption { get; set; }
		public string ToolTipText { get; set; }
		public bool Enabled { get; set; }
		public bool Visible { get; set; }
		public bool ShowInCustomizer { get; set; }
		public object Tag { get; set; }
		public string Category { get; set; }
		public AppearancesHolder AppearancesSmall { get; set; }
		public AppearancesHolder AppearancesLarge { get; set; }
	}

	public class AppearancesHolder
	{
		public Appearance Appearance { get; set; }
	}

	public class StateButtonTool : ToolBase
	{
		public StateButtonTool(string key) { }
		public bool Checked { get; set; }
		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
	}

	public enum StateButtonMenuDisplayStyle
	{
		DisplayToolImage,
		UseCaption
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) { }
	}

	public class PopupMenuTool : ToolBase
	{
		public ToolsCollection Tools { get; set; }
	}

	public class TextBoxTool : ToolBase
	{
		public string Text { get; set; }
		public CharacterCasing CharacterCasing { get; set; }
		public int MaxLength { get; set; }
	}

	public class ComboBoxTool : TextBoxTool
	{
		public ValueList ValueList { get; set; }
		public object SelectedItem { get; set; }
		public int SelectedIndex { get; set; }
		public object Value { get; set; }
		public event ToolEventHandler ToolValueChanged;
		public event ToolDropdownEventHandler AfterToolCloseup;
		public event ToolKeyPressEventHandler ToolKeyPress;
		public event AfterToolExitEditModeEventHandler AfterToolExitEditMode;
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool, object listToolItem) { }
		public ToolBase Tool { get; set; }
	}

	public delegate void ToolEventHandler(object sender, ToolEventArgs e);

	public class ToolEventArgs : EventArgs
	{
	}

	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

	public class ToolDropdownEventArgs : EventArgs
	{
	}

	public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);

	public class ToolKeyPressEventArgs : EventArgs
	{
	}

	public delegate void AfterToolExitEditModeEventHandler(object sender, AfterToolExitEditModeEventArgs e);

	public class AfterToolExitEditModeEventArgs : EventArgs
	{
	}

	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

	public class BeforeToolDropdownEventArgs : EventArgs
	{
	}

	public delegate void ToolbarModifiedEventHandler(object sender, ToolbarModifiedEventArgs e);

	public class ToolbarModifiedEventArgs : EventArgs
	{
		public ToolbarChangeType ToolbarChangeType { get; set; }
		public UltraToolbar Toolbar { get; set; }
	}

	public enum ToolbarChangeType
	{
		Docked,
		Floated,
		ItemAdded,
		ItemRemoved
	}
}
