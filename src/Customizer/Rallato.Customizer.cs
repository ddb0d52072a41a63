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

namespace Rallato.Customizer
{
	public interface ILayoutMananger
	{
	}

	public interface ICustomizable
	{
		bool SkipSave(CustomizationInfo CustInfo);
		void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings);
		object GetSaveSetting(CustomizationInfo CustInfo);
		string LookupKey { get; }
	}

	public class CustomizationInfo
	{
		public ECustomizationType Type { get; set; }
	}

	public enum ECustomizationType
	{
		PatientCust,
		EOnlyLayout,
		LayoutChart
	}

	public class LayoutManager
	{
		public LayoutManager(ILayoutMananger form, string userId, string moduleName, string[] reservedLayoutNames) { }
		public void ApplyDefaultLayout(string reservedName) { throw new NotImplementedException(); }
		public void SaveAsNewLayout() { throw new NotImplementedException(); }
		public void ManageCustomLayouts() { throw new NotImplementedException(); }
		public void ApplyStarupLayout() { throw new NotImplementedException(); }
		public void ApplyLayout(string userId, string layoutName, ECustomizationType type, bool flag) { throw new NotImplementedException(); }
		public void SaveAsStartupLayout() { throw new NotImplementedException(); }
	}

	public class CustomizerCollection
	{
		public CustomizerCollection() { }
		public object GetItem(string key) { throw new NotImplementedException(); }
		public void AddItem(string key, object value) { throw new NotImplementedException(); }
		public void ApplyFormPosAndSize(string key, Form form) { throw new NotImplementedException(); }
		public void ApplyFormState(string key, Form form) { throw new NotImplementedException(); }
		public void AddFormPosAndSize(string key, Form form) { throw new NotImplementedException(); }
		public void AddFormState(string key, Form form) { throw new NotImplementedException(); }
		public void ApplyUltraToolbarManager(string key, UltraToolbarsManager manager, bool applyAll) { throw new NotImplementedException(); }
		public void ApplyUltraDockManager(string key, UltraDockManager manager) { throw new NotImplementedException(); }
		public void AddUltraToolbarManager(string key, UltraToolbarsManager manager) { throw new NotImplementedException(); }
		public void AddUltraDockManager(string key, UltraDockManager manager) { throw new NotImplementedException(); }
	}

	public static class Customization
	{
		public static string GetCustomFileName(string userId, string arg2, string key, bool flag) { throw new NotImplementedException(); }
	}

	public enum EThemeManagerFlavor
	{
		Rallato2002
	}
}
