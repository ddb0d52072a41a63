using System;
using System.Windows.Forms;
using Rallato.PORep.Progress;
using Rallato.Shared.Nondb;

namespace Rallato.Controls
{
	/// <summary>
	/// Check boxes for the pits and cusps a surface restoration covers. A box is offered when the
	/// restoration's surfaces reach it: any surface at all for a restoration with none given
	/// (a crown), the occlusal surface for every box, otherwise a surface the box is named after.
	/// Pits are offered only on teeth that have them.
	/// </summary>
	public class SurfacePaintSelection : UserControl
	{
		/// <summary>
		/// The surfaces of a restoration, as they decide which boxes are offered.
		/// </summary>
		[Flags]
		public enum SelectedSurfacesFlags
		{
			None = 0,
			Mesial = 1,
			Occlusal = 2,
			Distal = 4,
			Lingual = 8,
			Buccal = 16
		}

		#region Fields

		private const int PitCount = 6;

		/// <summary>
		/// Flag and surfaces of each box, indexed by PaintType.
		/// </summary>
		private static readonly SurfaceRestorationFlags[] m_flags =
		{
			SurfaceRestorationFlags.PitMesial, SurfaceRestorationFlags.PitMesiobuccal, SurfaceRestorationFlags.PitMesiolingual,
			SurfaceRestorationFlags.PitDistal, SurfaceRestorationFlags.PitDistobuccal, SurfaceRestorationFlags.PitDistolingual,
			SurfaceRestorationFlags.CuspMesiobuccal, SurfaceRestorationFlags.CuspMesiolingual,
			SurfaceRestorationFlags.CuspDistobuccal, SurfaceRestorationFlags.CuspDistolingual
		};
		private static readonly SelectedSurfacesFlags[] m_surfaces =
		{
			SelectedSurfacesFlags.Mesial, SelectedSurfacesFlags.Mesial | SelectedSurfacesFlags.Buccal, SelectedSurfacesFlags.Mesial | SelectedSurfacesFlags.Lingual,
			SelectedSurfacesFlags.Distal, SelectedSurfacesFlags.Distal | SelectedSurfacesFlags.Buccal, SelectedSurfacesFlags.Distal | SelectedSurfacesFlags.Lingual,
			SelectedSurfacesFlags.Mesial | SelectedSurfacesFlags.Buccal, SelectedSurfacesFlags.Mesial | SelectedSurfacesFlags.Lingual,
			SelectedSurfacesFlags.Distal | SelectedSurfacesFlags.Buccal, SelectedSurfacesFlags.Distal | SelectedSurfacesFlags.Lingual
		};
		private static readonly string[] m_captions =
		{
			"Mesial", "Mesiobuccal", "Mesiolingual", "Distal", "Distobuccal", "Distolingual",
			"Mesiobuccal", "Mesiolingual", "Distobuccal", "Distolingual"
		};

		private CheckBox[] m_boxes = new CheckBox[m_flags.Length];
		private SelectedSurfacesFlags m_selectedSurfaces = SelectedSurfacesFlags.None;
		private bool m_pitsSelectionEnabled = true;

		#endregion

		public SurfacePaintSelection()
		{
			GroupBox pits = new GroupBox();
			pits.Text = "Pits";
			pits.SetBounds(0, 0, 232, 104);
			GroupBox cusps = new GroupBox();
			cusps.Text = "Cusps";
			cusps.SetBounds(0, 108, 232, 76);
			Controls.Add(pits);
			Controls.Add(cusps);
			for (int i = 0; i < m_boxes.Length; i++)
			{
				int row = i < PitCount ? i % 3 : (i - PitCount) % 2;
				int column = i < PitCount ? i / 3 : (i - PitCount) / 2;
				m_boxes[i] = new CheckBox();
				m_boxes[i].Text = m_captions[i];
				m_boxes[i].SetBounds(8 + column * 112, 18 + row * 26, 108, 24);
				(i < PitCount ? pits : cusps).Controls.Add(m_boxes[i]);
			}
		}

		#region Properties

		/// <summary>
		/// False on a tooth without pits (an incisor): the pit boxes are not offered.
		/// </summary>
		public bool PitsSelectionEnabled
		{
			get { return m_pitsSelectionEnabled; }
			set
			{
				m_pitsSelectionEnabled = value;
				UpdateBoxes();
			}
		}

		/// <summary>
		/// The checked pits and cusps; setting checks exactly the given ones.
		/// </summary>
		public SurfaceRestorationFlags SurfacePaintFlags
		{
			get
			{
				SurfaceRestorationFlags flags = SurfaceRestorationFlags.None;
				for (int i = 0; i < m_boxes.Length; i++)
				{
					if (m_boxes[i].Checked)
					{
						flags |= m_flags[i];
					}
				}
				return flags;
			}
			set
			{
				for (int i = 0; i < m_boxes.Length; i++)
				{
					m_boxes[i].Checked = (value & m_flags[i]) != 0;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Offers the boxes the given surfaces reach and unchecks the others.
		/// </summary>
		public void EnableCheckBoxes(SelectedSurfacesFlags surfaces)
		{
			m_selectedSurfaces = surfaces;
			UpdateBoxes();
		}

		/// <summary>
		/// Whether the box of the pit or cusp can be checked now.
		/// </summary>
		public bool isPaintSurfaceEnabled(PaintType paintType)
		{
			return m_boxes[(int)paintType].Enabled;
		}

		private void UpdateBoxes()
		{
			for (int i = 0; i < m_boxes.Length; i++)
			{
				bool offered = (i >= PitCount || m_pitsSelectionEnabled)
					&& (m_selectedSurfaces == SelectedSurfacesFlags.None
						|| (m_selectedSurfaces & (m_surfaces[i] | SelectedSurfacesFlags.Occlusal)) != 0);
				m_boxes[i].Enabled = offered;
				if (!offered)
				{
					m_boxes[i].Checked = false;
				}
			}
		}

		#endregion
	}
}
