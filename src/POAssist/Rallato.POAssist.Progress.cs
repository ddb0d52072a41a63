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

namespace Rallato.POAssist.Progress
{
	public class Progress
	{
		public ProgressItems Items { get; set; }
		public DentitionInfo Dentition { get; set; }
		public ReferralInfoObj ReferralInfo { get; set; }

		public enum EProgressFilterMask
		{
			CompleteIncOrtho,
			PreviousTreatmentIncOrtho,
			InProgressIncOrtho
		}
	}

	public class ProgressItems
	{
		public IEnumerable LoadByFilter(Progress.EProgressFilterMask mask) { throw new NotImplementedException(); }
		public void SuspendEvents() { throw new NotImplementedException(); }
		public void ResumeEvents() { throw new NotImplementedException(); }
	}

	public class DentitionInfo
	{
		public EDentitionState GetDentitionState(short toothPosition, DateTime asOf) { throw new NotImplementedException(); }
		public bool SetDentitionForAllTeeth(EDentitionChangeRequest request) { throw new NotImplementedException(); }
		public bool SetDentition(short toothPosition, EDentitionChangeRequest request) { throw new NotImplementedException(); }
		public bool HasPrimaryTeeth() { throw new NotImplementedException(); }
	}

	public enum EDentitionState
	{
		Permanent = 0,
		Primary = 1,
		Missing = 2
	}

	public class ReferralInfoObj
	{
		public void LaunchSetRelatedDlg(int patientId) { throw new NotImplementedException(); }
	}

	public enum EDentitionChangeRequest
	{
		ToggleDentition = 0,
		PrimaryDentition = 1,
		AdultDentition = 2,
		Toggle = 3
	}

	public class ProgressFilter
	{
		public ProgressFilter(ProgressItems items) { }
		public void SetToDefaultChartingState() { throw new NotImplementedException(); }
		public event FilterModified FilterModifiedEvent;
		public MouthState MouthFilter { get; set; }
		public DateTime FromDate { get; set; }
		public DateTime ToDate { get; set; }
		public bool ViewTreatementPlan { get; set; }
		public bool ViewConditions { get; set; }
		public bool ViewCompletedWork { get; set; }
		public bool ViewExistingWork { get; set; }
		public bool ViewExams { get; set; }
		public bool ViewProgressNotes { get; set; }
		public bool ViewClinicalNotes { get; set; }
		public Provider[] ViewProviders { get; set; }
		public ERallatoToothNumber[] ViewBySelectedTeeth { get; set; }
		public EViewInvalidCondition ViewInvalidCondition { get; set; }
	}

	public delegate void FilterModified(ProgressFilter filter, POAEventArgs e);

	public enum EViewInvalidCondition
	{
		DoNotView = 0,
		DoNotViewCondDiag = DoNotView,
		ViewWithConditions = 1,
		ViewConditions = ViewWithConditions,
		AppliedCondition = ViewWithConditions,
		ViewWithExisting = 2,
		ExistingWork = ViewWithExisting,
		UnverifiedEntry = ViewWithExisting
	}
}
