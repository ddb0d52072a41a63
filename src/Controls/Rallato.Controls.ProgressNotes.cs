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

namespace Rallato.Controls.ProgressNotes
{
	public class ProgressNotes : UserControl
	{
		public delegate void ShowReferralState(bool show, ProgressNotes sender);
		public delegate void CheckForTPProcedure(bool procedureChanged, ProgressNotes sender);
		private Patient m_selectedPatient;
		private ProgressFilter m_filter;

		/// <summary>
		/// The patient whose progress items the pane lists; the filter works over its items.
		/// </summary>
		public Patient SelectedPatient
		{
			get { return m_selectedPatient; }
			set
			{
				m_selectedPatient = value;
				m_filter = value == null ? null : new ProgressFilter(value.Progress.Items);
			}
		}

		public EProgressFlavor Flavor { get; set; }

		public ProgressFilter Filter
		{
			get { return m_filter; }
		}
		public event ShowReferralState ShowReferralStateChanged;
		public event CheckForTPProcedure CheckForTPProcedureChanged;
		public bool ShowReferrals { get; set; }
		public void Print(NotationStrokes strokes) { throw new NotImplementedException(); }
		public string GetTabDelimitedTextVersion() { throw new NotImplementedException(); }
		public void SetDateRange() { throw new NotImplementedException(); }
		public void ClearSelections() { throw new NotImplementedException(); }
		public void InitializeVoice() { throw new NotImplementedException(); }
		public ProgressNotesVoice pnVoice { get; set; }

		public enum EProgressFlavor
		{
			Options
		}
	}

}
