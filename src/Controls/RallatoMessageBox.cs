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
	public static class RallatoMessageBox
	{
		public static DialogResult Show(string text) { throw new NotImplementedException(); }
		public static DialogResult Show(string text, string caption) { throw new NotImplementedException(); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { throw new NotImplementedException(); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { throw new NotImplementedException(); }
		public static void InjectVoiceProvider(IVoiceProvider provider) { throw new NotImplementedException(); }
	}
}
