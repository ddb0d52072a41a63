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

namespace Rallato.PORep
{
	public enum ERallatoToothNumber : short
	{
		None = 0,
		Tooth1 = 1,
		Tooth2 = 2,
		Tooth3 = 3,
		Tooth4 = 4,
		Tooth5 = 5,
		Tooth6 = 6,
		Tooth7 = 7,
		Tooth8 = 8,
		Tooth9 = 9,
		Tooth10 = 10,
		Tooth11 = 11,
		Tooth12 = 12,
		Tooth13 = 13,
		Tooth14 = 14,
		Tooth15 = 15,
		Tooth16 = 16,
		Tooth17 = 17,
		Tooth18 = 18,
		Tooth19 = 19,
		Tooth20 = 20,
		Tooth21 = 21,
		Tooth22 = 22,
		Tooth23 = 23,
		Tooth24 = 24,
		Tooth25 = 25,
		Tooth26 = 26,
		Tooth27 = 27,
		Tooth28 = 28,
		Tooth29 = 29,
		Tooth30 = 30,
		Tooth31 = 31,
		Tooth32 = 32,
		ToothA = 33,
		ToothB = 34,
		ToothC = 35,
		ToothD = 36,
		ToothE = 37,
		ToothF = 38,
		ToothG = 39,
		ToothH = 40,
		ToothI = 41,
		ToothJ = 42,
		ToothK = 43,
		ToothL = 44,
		ToothM = 45,
		ToothN = 46,
		ToothO = 47,
		ToothP = 48,
		ToothQ = 49,
		ToothR = 50,
		ToothS = 51,
		ToothT = 52
	}

	public enum EProcedureQuadrant
	{
		None = 0,
		UpperRight = 1,
		UpperLeft = 2,
		LowerLeft = 3,
		LowerRight = 4
	}

	public enum EProcedureSextant
	{
		None = 0,
		UpperRight = 1,
		UpperAnterior = 2,
		UpperLeft = 3,
		LowerLeft = 4,
		LowerAnterior = 5,
		LowerRight = 6
	}

	public enum EChartStatus
	{
		Undefined = 0,
		TreatmentPlanned = 1,
		Treatment = TreatmentPlanned,
		Completed = 2,
		ExistingCurrent = 3,
		Existing = ExistingCurrent,
		ExistingOther = 4,
		ExistingPrevious = ExistingOther,
		Condition = 5,
		TreatmentPlannedByDefault = 6,
		TreatmentProposedByDefault = 7,
		Estimate = 8,
		Referred = 9
	}

	public enum EProcedureTreatmentArea
	{
		Tooth,
		TeethInArea,
		Appliance,
		Quad,
		Sextant,
		ToothRange,
		ArchRange
	}

	public enum EAdditionalCodesFlag
	{
		ToothRangeRequired,
		ArchRangeRequired
	}

	public enum EPaintType
	{
		Bridge,
		Crown,
		Inlay,
		Onlay
	}
}
