using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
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
using Rallato.Shared.Settings.Chart;
using Rallato.Splash;
using Rallato.Strings;

namespace BRIVINO.Interfaces.Voice
{
	public interface IReceiveFromVoice
	{
		void ReceiveCommand(string Context, long RetCode, string RecognizedText);
	}

	public interface IVoiceProvider
	{
		IVoice Voice { get; }
		void ActivateWindow(IntPtr hWnd);
		bool VoiceIsInitialized();
	}

	public interface IVoiceProvider01 : IVoiceProvider
	{
		bool SupportVoiceProInterface01();
	}

	public interface IVoice
	{
		void SendCommand(string contextName, IReceiveFromVoice receiver, string contextId, long request, CommandList commands);
		void Speak(string text);
	}

	public class Command
	{
		public Command(VocabItem item, string callBackFunc) { }
		public Command(VocabItem item, string callBackFunc, object userDefObj) { }
		public Command(VocabItem item, bool show, string callBackFunc, string ttsText, object userDefObj) { }
		public VocabItem TItm { get; set; }
		public bool Show { get; set; }
		public string TtsText { get; set; }
		public string CallBackFunc { get; set; }
		public object UserDefObj { get; set; }
		public const int SESSION_LOAD = 3;
		public const int SESSION_UNLOAD = 8;
		public const int INCOMING_MESSAGE = 7;
	}

	public class VocabItem
	{
		public VocabItem(long retCode, string displayText) { }
		public VocabItem(long retCode, string displayText, string recogText) { }
		public VocabItem(long retCode, string displayText, params string[] arrRecogText) { }
		public VocabItem(long retCode, string parentText, string displayText, string recogText) { }
		public VocabItem(long retCode, string parentText, string displayText, string[] arrRecogText) { }
		public long RetCode { get; set; }
		public string ParentText { get; set; }
		public string DisplayText { get; set; }
		public string[] ArrRecogText { get; set; }
	}

	public class CommandList : IEnumerable
	{
		public int Add(Command cmd) { throw new NotImplementedException(); }
		public Command this[int index] { get { throw new NotImplementedException(); } }
		public void Clear() { throw new NotImplementedException(); }
		public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
	}

	public enum VoiceModuleReq
	{
		VMOD_SEND_CMD_MODE = 3,
		VMOD_ACTIVATE_MODE = 7,
		VMOD_UNLOAD_MODE = 8
	}

	public enum VoiceReturnCode
	{
		Activated = 3,
		Recognized = 7,
		Deactivated = 8
	}
}
