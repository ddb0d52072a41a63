using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;
using Img.Control;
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

namespace Img.Image
{
	public static class RallatoImage
	{
		public delegate void ImagesSelectedChangedHandler(object sender, int imagesSelected);
		public delegate void ViewBySelectedTeethChangedHandler(object sender, bool viewBySelectedTeeth);
		public delegate void ImageCountChangedHandler(object sender, int imageCount);

		public enum ModuleType
		{
			EasyIntraoral,
			TWAINInterface,
			EasyCosmetics,
			EasyVideo,
			EasyMovie,
			EasyPatientEducation,
			EasySlideShow,
			EasyDigitalXray
		}

		public static RallatoImageService Service { get; set; }
	}

	public class RallatoImageService
	{
		public double ImageVersion { get; set; }
		public bool ImageIsInstalled { get; set; }
		public bool ImageIsInitialized { get; set; }
		public bool ImageIsUninitialized { get; set; }
		public int ImgRefreshMsg { get; set; }
		public void RefreshImages(IntPtr wParam, IntPtr lParam) { throw new NotImplementedException(); }
		public Patient Patient { get; set; }
		public IChartEngine Chart { get; set; }
		public event RallatoImage.ImagesSelectedChangedHandler ImagesSelectedChanged;
		public event RallatoImage.ViewBySelectedTeethChangedHandler ViewBySelectedTeethChanged;
		public event RallatoImage.ImageCountChangedHandler ImageCountChanged;
		public bool ViewBySelectedTeeth { get; set; }
		public RallatoImage.ModuleType ImageModule { get; set; }
		public void DoAcquireIntraoralImage() { throw new NotImplementedException(); }
		public void DoAcquireDigitalXray(string[] teeth) { throw new NotImplementedException(); }
		public void DoAcquirePhosphorPlate(string[] teeth) { throw new NotImplementedException(); }
		public void DoAssignTeethToImages(string[] teeth) { throw new NotImplementedException(); }
		public void DoSetupImage() { throw new NotImplementedException(); }
	}

}
