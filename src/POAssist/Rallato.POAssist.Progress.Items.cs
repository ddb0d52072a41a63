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

namespace Rallato.POAssist.Progress.Items
{
	public interface IProgressItemContainer
	{
	}

	public class ProcedureContainer : IProgressItemContainer
	{
		public static ProcedureContainer SetupCreateContainer(Patient patient, int codeId, EChartStatus status, ERallatoToothNumber rangeStart, ERallatoToothNumber rangeEnd) { throw new NotImplementedException(); }
		public void DbAdd(Patient patient, string providerId) { throw new NotImplementedException(); }
		public void DbUpdate(Patient patient) { throw new NotImplementedException(); }
		public void SetSurfaces(string surfaces) { throw new NotImplementedException(); }
		public void SetSurfaces(short quadOrSextant, bool b1, bool b2, bool b3, bool b4, bool b5) { throw new NotImplementedException(); }
		public short Mesial { get; set; }
		public bool Occlusal { get; set; }
		public bool Distal { get; set; }
		public bool Lingual { get; set; }
		public bool Facial { get; set; }
		public bool ClassFive { get; set; }
		public SurfaceRestorationFlags SurfaceRestorationCustomizationFlags { get; set; }
		public ERallatoToothNumber[] AffectedTeeth { get; set; }
		public ProcedureCodeRecord ProcedureCode { get; set; }
		public ERallatoToothNumber RangeStart { get; set; }
		public EChartStatus ChartStatus { get; set; }
		public DateTime Date { get; set; }
		public string Surface { get; set; }
		public string AdaCode { get; set; }
		public string Description { get; set; }
		public string StatusString { get; set; }
		public string ToothString { get; set; }
	}
}
