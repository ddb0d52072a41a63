// Stand-in for the imaging module's pane: lists the patient's images, each with a blank
// placeholder picture.

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;
using Img.Image;
using Rallato.Shared.Nondb;

namespace Img.Control
{
	/// <summary>
	/// Shows what the imaging service gives it and reports the images selected to it.
	/// </summary>
	public class ImagePane : UserControl
	{
		#region Private Variables
		private Label m_module = new Label();
		private ListView m_images = new ListView();
		private ImageList m_pictures = new ImageList();
		private ImagePaneVoice m_voice;
		#endregion

		#region Construction
		public ImagePane()
		{
			Bitmap placeholder = new Bitmap(48, 48);
			using (Graphics graphics = Graphics.FromImage(placeholder))
			{
				graphics.Clear(Color.Gainsboro);
				graphics.DrawRectangle(Pens.Gray, 0, 0, 47, 47);
			}
			m_pictures.ImageSize = placeholder.Size;
			m_pictures.Images.Add(placeholder);
			m_images.LargeImageList = m_pictures;
			m_images.HideSelection = false;
			m_images.Dock = DockStyle.Fill;
			m_images.SelectedIndexChanged += new System.EventHandler(Images_SelectedIndexChanged);
			m_module.Dock = DockStyle.Top;
			Controls.Add(m_images);
			Controls.Add(m_module);
		}

		/// <summary>
		/// Initializes the imaging service with this pane.
		/// </summary>
		public void Init()
		{
			RallatoImage.Service.Connect(this);
		}

		public void InitializeVoice(IVoiceProvider01 vp)
		{
			m_voice = new ImagePaneVoice(this);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Whether imaging was installed when the chart last closed, saving its layout; until
		/// then the saved layout has no image toolbar or pane of its own.
		/// </summary>
		public bool ImageInstalledWhenSaved
		{
			get { return RegFuncs.GetAppSettingsInt("Image", "InstalledWhenSaved", 0) == 1; }
		}

		public ImagePaneVoice ipVoice
		{
			get { return m_voice; }
		}

		/// <summary>
		/// The ids of the images selected in the pane.
		/// </summary>
		internal List<int> SelectedImageIds
		{
			get
			{
				List<int> ids = new List<int>();
				foreach (ListViewItem item in m_images.SelectedItems)
				{
					ids.Add(((ImageRecord)item.Tag).Id);
				}
				return ids;
			}
		}
		#endregion

		#region Methods
		internal void ShowImages(List<ImageRecord> images)
		{
			m_images.BeginUpdate();
			m_images.Items.Clear();
			foreach (ImageRecord image in images)
			{
				ListViewItem item = m_images.Items.Add(image.Kind + " " + image.Acquired.ToShortDateString() + "\n" + image.Teeth, 0);
				item.Tag = image;
			}
			m_images.EndUpdate();
			RallatoImage.Service.OnImagesSelected(0);
		}

		internal void ShowModule(RallatoImage.ModuleType module)
		{
			m_module.Text = module.ToString();
		}

		/// <summary>
		/// Selects all images or none.
		/// </summary>
		internal void SelectAll(bool selected)
		{
			foreach (ListViewItem item in m_images.Items)
			{
				item.Selected = selected;
			}
		}

		private void Images_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RallatoImage.Service.OnImagesSelected(m_images.SelectedItems.Count);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				RallatoImage.Service.Disconnect(this);
				RegFuncs.WriteAppSettings("Image", "InstalledWhenSaved", RallatoImage.Service.ImageIsInstalled ? 1u : 0u);
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
