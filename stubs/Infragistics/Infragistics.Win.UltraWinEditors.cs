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

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : Control, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }

		public EditorButtonsCollection ButtonsRight { get; set; }
		public int MaxLength { get; set; }
		public bool Multiline { get; set; }
		public bool ReadOnly { get; set; }
		public int SelectionStart { get; set; }
		public int SelectionLength { get; set; }
		public event EventHandler AfterExitEditMode;
		public event EditorButtonEventHandler AfterEditorButtonCloseUp;
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown;
	}

	public class EditorButtonsCollection
	{
		public void Add(EditorButtonBase button) { throw new NotImplementedException(); }
		public EditorButtonBase this[string key] { get { throw new NotImplementedException(); } }
	}

	public class EditorButtonBase
	{
		public string Key { get; set; }
		public EmbeddableEditorBase Editor { get; set; }
	}

	public class DropDownEditorButton : EditorButtonBase
	{
		public DropDownEditorButton(string key) { }
		public Control Control { get; set; }
		public DefaultableBoolean RightAlignDropDown { get; set; }
	}

	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

	public class EditorButtonEventArgs : EventArgs
	{
		public EditorButtonBase Button { get; set; }
	}

	public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);

	public class BeforeEditorButtonDropDownEventArgs : EventArgs
	{
		public EditorButtonBase Button { get; set; }
	}

	public class UltraCheckEditor : Control
	{
		public bool Checked { get; set; }
		public bool UseMnemonics { get; set; }
		public event EventHandler CheckedChanged;
	}

	public class UltraColorPicker : Control, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }

		public Color Color { get; set; }
		public CustomColorItem[] CustomColors { get; set; }
		public event EventHandler ColorChanged;
		public event EventHandler AfterCloseUp;
		public event CancelEventHandler BeforeDropDown;
	}

	public class CustomColorItem
	{
		public Color Color { get; set; }
	}
}
