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

namespace Rallato.POAssist
{
	public static class RallatoSysCache
	{
		public static PracticeInfo Practice { get; set; }
		public static UsersCache Users { get; set; }
		public static ProcedureCodesCache ProcedureCodes { get; set; }
		public static ClinicalNoteTemplatesCache ClinicalNoteTemplates { get; set; }
	}

	public class PracticeInfo
	{
		public EBusinessRuleRegion BusinessRegion { get; set; }
		public EToothNumberingSystem ToothNumberingSystem { get; set; }
	}

	public class UsersCache
	{
		public Provider FindById(string providerId) { throw new NotImplementedException(); }
		public Provider[] LoadByFilter(EUserFilter filter) { throw new NotImplementedException(); }
	}

	public class ProcedureCodesCache
	{
		public ProcedureCodeRecord LookUpByADACode(string adaCode) { throw new NotImplementedException(); }
		public ProcedureCodeRecord LookUpById(int codeId) { throw new NotImplementedException(); }
	}

	public class ClinicalNoteTemplatesCache
	{
		public CNTemplate[] Templates { get; set; }
	}

	public enum EBusinessRuleRegion
	{
		USA,
		Canada
	}

	public enum EToothNumberingSystem
	{
		UniversalNumbering = 0,
		FDI = 1,
		International = FDI
	}

	public enum EUserFilter
	{
		ActiveChartUsers
	}

	public class UsersFilter
	{
		public UsersFilter() { }
		public bool IncludeInactived { get; set; }
	}

	public delegate void InfoChanged(object sender, POAEventArgs e);

	public class POAEventArgs : EventArgs
	{
		public EInfoChangedReason Reason { get; set; }
	}

	public enum EInfoChangedReason
	{
		Cleared,
		InitialAssignment,
		PatientChartUseProvider
	}

	public class Patient
	{
		public Patient() { }
		public event InfoChanged InfoChangedEvent;
		public Rallato.POAssist.Progress.Progress Progress { get; set; }
		public int PatientId { get; set; }
		public string Name_LFMP { get; set; }
		public string Name_LFM { get; set; }
		public string Name_LFMP_Chart_PRIVACY { get; set; }
		public string LastName { get; set; }
		public string FirstName { get; set; }
		public string MiddleName { get; set; }
		public string PrimaryProviderId { get; set; }
		public Provider PrimaryProvider { get; set; }
		public int GuarantorId { get; set; }
		public bool IsValid { get; set; }
		public EPatientStatus PatientStatus { get; set; }
		public long GetPatientIconsStatus { get; set; }
		public bool HasMedicalAlerts { get; set; }
		public int PatientAlert { get; set; }
		public Image GetPatientPicture(int width, int height) { throw new NotImplementedException(); }
		public void Refresh() { throw new NotImplementedException(); }
		public void Clear(bool notify) { throw new NotImplementedException(); }
		public void Select(int patientId) { throw new NotImplementedException(); }
		public void Klugde_RefreshMedicalAlerts() { throw new NotImplementedException(); }
		public void Klugde_RefreshPatientAlerts() { throw new NotImplementedException(); }
		public void Kludge_RefreshPatientReferral() { throw new NotImplementedException(); }

		public enum EPatientIconFlags : long
		{
			Rx = 1,
			Refer = 2,
			TreatmentPlanner = 4,
			Health = 8,
			Perio = 16,
			DocCenter = 32
		}
	}

	public enum EPatientStatus
	{
		NonPatient,
		Inactive
	}

	public class Provider
	{
		public Provider() { }
		public event InfoChanged InfoChangedEvent;
		public string ProviderId { get; set; }
		public void Clear(bool notify) { throw new NotImplementedException(); }
		public void Select(Provider provider) { throw new NotImplementedException(); }
	}

	public class ProcedureCodeRecord
	{
		public ProcedureCodeRecord(int codeId) { }
		public int CodeId { get; set; }
		public string ADACode { get; set; }
		public string Description { get; set; }
		public int Category { get; set; }
		public int RemoveTooth { get; set; }
		public EProcedureTreatmentArea TreatmentArea { get; set; }
		public EAdditionalCodesFlag AdditionalCodesFlag { get; set; }
		public int RangeStart { get; set; }
		public int RangeEnd { get; set; }
		public EPaintType PaintId { get; set; }
	}

	public class MultiCodeRecord
	{
		public static EntityCollection LoadByADACode(string adaCode) { throw new NotImplementedException(); }
		public int Enabled { get; set; }
		public int Type { get; set; }
		public int NumOfCodes { get; set; }
		public MultiCodeSubCode[] SubCodes { get; set; }
	}

	public class MultiCodeSubCode
	{
		public int CodeId { get; set; }
		public EProcedureQuadrant Quadrant { get; set; }
		public EProcedureSextant Sextant { get; set; }
		public bool SurfaceSelected() { throw new NotImplementedException(); }
		public bool Mesial { get; set; }
		public bool Occlusal { get; set; }
		public bool Distal { get; set; }
		public bool Facial { get; set; }
		public bool Lingual { get; set; }
		public bool ClassFive { get; set; }
		public ERallatoToothNumber ToothNumber { get; set; }
	}
}
