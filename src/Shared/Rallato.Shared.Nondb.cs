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
using Rallato.Shared.Nondb.MemoryMap;
using Rallato.Shared.Nondb.Security;
using Rallato.Shared.Settings.Chart;
using Rallato.Splash;
using Rallato.Strings;

namespace Rallato.Shared.Nondb
{
	public static class VoiceDynLoad
	{
		public static IVoiceProvider01 vp;
		public static bool IsVoiceRegistrySet() { throw new NotImplementedException(); }
		public static void InjectVoiceProvider(IVoiceProvider01 provider) { throw new NotImplementedException(); }
		public static bool UsingToothDigitRecognition() { throw new NotImplementedException(); }
	}

	public class PassthroughVoiceProvider : IVoiceProvider01
	{
		public IVoice Voice { get { throw new NotImplementedException(); } }
		public void ActivateWindow(IntPtr hWnd) { throw new NotImplementedException(); }
		public bool VoiceIsInitialized() { return false; }
		public bool SupportVoiceProInterface01() { return false; }

		public PassthroughVoiceProvider() { }
		public void InitializeVoice(string moduleName, Form form) { throw new NotImplementedException(); }
		public void CloseVoice() { throw new NotImplementedException(); }
	}

}
