// Stand-in for the imaging module and its capture devices: keeps each patient's images in the
// practice database (table "images") and acquires new ones as blank placeholder pictures.

using System;
using System.Collections.Generic;
using System.Linq;
using Img.Control;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Persist;
using Rallato.Shared;
using Rallato.Shared.Nondb;

namespace Img.Image
{
	/// <summary>
	/// Installed when [Image] Installed is 1; initialized once its pane is (ImagePane.Init). It
	/// shows the patient's images in the pane, all of them or, when viewing by selected teeth,
	/// those of the teeth selected in the chart, and tells the chart how many images the patient
	/// has and how many are selected.
	/// </summary>
	public class RallatoImageService
	{
		#region Private Variables
		private const string TABLE = "images";
		private ImagePane m_pane;
		private Patient m_patient;
		private IChartEngine m_chart;
		private bool m_viewBySelectedTeeth;
		private RallatoImage.ModuleType m_module;
		private List<ImageRecord> m_images = new List<ImageRecord>();
		#endregion

		#region Events
		public event RallatoImage.ImagesSelectedChangedHandler ImagesSelectedChanged;
		public event RallatoImage.ViewBySelectedTeethChangedHandler ViewBySelectedTeethChanged;
		public event RallatoImage.ImageCountChangedHandler ImageCountChanged;
		#endregion

		#region State
		/// <summary>
		/// The stand-in offers every acquisition the chart has, the scanner one included.
		/// </summary>
		public double ImageVersion
		{
			get { return 5.0; }
		}

		public bool ImageIsInstalled
		{
			get { return RegFuncs.GetAppSettingsInt("Image", "Installed", 0) == 1; }
		}

		public bool ImageIsInitialized
		{
			get { return m_pane != null; }
		}

		public bool ImageIsUninitialized
		{
			get { return m_pane == null; }
		}

		/// <summary>
		/// The window message another program sends the chart when it has changed the images.
		/// </summary>
		public int ImgRefreshMsg
		{
			get { return 0xC100; }
		}

		/// <summary>
		/// The patient whose images are shown; followed as the chart selects and clears patients.
		/// </summary>
		public Patient Patient
		{
			get { return m_patient; }
			set
			{
				if (m_patient != null)
				{
					m_patient.InfoChangedEvent -= new InfoChanged(Patient_InfoChanged);
				}
				m_patient = value;
				if (m_patient != null)
				{
					m_patient.InfoChangedEvent += new InfoChanged(Patient_InfoChanged);
				}
				LoadImages();
			}
		}

		/// <summary>
		/// The chart whose tooth selection acquisitions and the view by selected teeth use.
		/// </summary>
		public IChartEngine Chart
		{
			get { return m_chart; }
			set
			{
				if (m_chart != null)
				{
					m_chart.SelectionChanged -= new SelectionChangedHandler(Chart_SelectionChanged);
				}
				m_chart = value;
				if (m_chart != null)
				{
					m_chart.SelectionChanged += new SelectionChangedHandler(Chart_SelectionChanged);
				}
			}
		}

		public bool ViewBySelectedTeeth
		{
			get { return m_viewBySelectedTeeth; }
			set
			{
				if (m_viewBySelectedTeeth == value)
				{
					return;
				}
				m_viewBySelectedTeeth = value;
				ShowImages();
				if (ViewBySelectedTeethChanged != null)
				{
					ViewBySelectedTeethChanged(this, value);
				}
			}
		}

		/// <summary>
		/// The module the pane works in.
		/// </summary>
		public RallatoImage.ModuleType ImageModule
		{
			get { return m_module; }
			set
			{
				m_module = value;
				if (m_pane != null)
				{
					m_pane.ShowModule(value);
				}
			}
		}
		#endregion

		#region Acquisition and Setup
		/// <summary>
		/// Captures an intraoral image of the teeth selected in the chart.
		/// </summary>
		public void DoAcquireIntraoralImage()
		{
			short[] positions = SelectedPositions;
			AddImage("Intraoral", positions.Select(position => MouthFilter.GetToothString(MouthFilter.RallatoToothNumber(position,
				m_patient.Progress.Dentition.GetDentitionState(position, DateTime.Now)))).ToArray(), positions);
		}

		public void DoAcquireDigitalXray(string[] teeth)
		{
			AddImage("Sensor X-ray", teeth, SelectedPositions);
		}

		public void DoAcquirePhosphorPlate(string[] teeth)
		{
			AddImage("Scanner X-ray", teeth, SelectedPositions);
		}

		/// <summary>
		/// Gives the images selected in the pane the teeth selected in the chart.
		/// </summary>
		public void DoAssignTeethToImages(string[] teeth)
		{
			List<int> selected = m_pane.SelectedImageIds;
			List<ImageRecord> table = XmlTable.Load<ImageRecord>(TABLE);
			foreach (ImageRecord image in table.Where(image => selected.Contains(image.Id)))
			{
				image.Teeth = string.Join(", ", teeth);
				image.Positions = SelectedPositions;
			}
			XmlTable.Save(TABLE, table);
			LoadImages();
		}

		public void DoSetupImage()
		{
			using (ImageSetupForm setup = new ImageSetupForm(m_module, m_viewBySelectedTeeth))
			{
				if (setup.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					ImageModule = setup.Module;
					ViewBySelectedTeeth = setup.ViewBySelectedTeeth;
				}
			}
		}

		/// <summary>
		/// Reads the patient's images again.
		/// </summary>
		public void RefreshImages(IntPtr wParam, IntPtr lParam)
		{
			LoadImages();
		}
		#endregion

		#region Pane
		internal void Connect(ImagePane pane)
		{
			m_pane = pane;
			m_pane.ShowModule(m_module);
			LoadImages();
		}

		/// <summary>
		/// Uninitializes the service when its pane goes away.
		/// </summary>
		internal void Disconnect(ImagePane pane)
		{
			if (m_pane == pane)
			{
				m_pane = null;
			}
		}

		internal void OnImagesSelected(int imagesSelected)
		{
			if (ImagesSelectedChanged != null)
			{
				ImagesSelectedChanged(this, imagesSelected);
			}
		}
		#endregion

		#region Private Methods
		private void AddImage(string kind, string[] teeth, short[] positions)
		{
			List<ImageRecord> table = XmlTable.Load<ImageRecord>(TABLE);
			ImageRecord image = new ImageRecord();
			image.Id = table.Count == 0 ? 1 : table.Max(record => record.Id) + 1;
			image.PatientId = m_patient.PatientId;
			image.Kind = kind;
			image.Acquired = DateTime.Now;
			image.Teeth = string.Join(", ", teeth);
			image.Positions = positions;
			table.Add(image);
			XmlTable.Save(TABLE, table);
			LoadImages();
		}

		private void LoadImages()
		{
			m_images = m_patient != null && m_patient.IsValid
				? XmlTable.Load<ImageRecord>(TABLE).Where(image => image.PatientId == m_patient.PatientId).ToList()
				: new List<ImageRecord>();
			ShowImages();
			if (ImageCountChanged != null)
			{
				ImageCountChanged(this, m_images.Count);
			}
		}

		private void ShowImages()
		{
			if (m_pane == null)
			{
				return;
			}
			m_pane.ShowImages(m_viewBySelectedTeeth ? m_images.Where(image => image.Positions.Intersect(SelectedPositions).Any()).ToList() : m_images);
		}

		/// <summary>
		/// The chart's selected positions; none before the chart is connected.
		/// </summary>
		private short[] SelectedPositions
		{
			get { return (m_chart == null ? null : m_chart.SelectedToothPositions) ?? new short[0]; }
		}

		private void Patient_InfoChanged(object sender, POAEventArgs e)
		{
			LoadImages();
		}

		private void Chart_SelectionChanged(short[] selection)
		{
			if (m_viewBySelectedTeeth)
			{
				ShowImages();
			}
		}
		#endregion
	}
}
