using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rallato.Controls
{
	/// <summary>
	/// Check boxes that each stand for one area of the mouth, numbered from 1 in the order they
	/// are given to SetBoxes. Without multiple selection, checking one box unchecks the others.
	/// </summary>
	public class AreaSelectionControl : UserControl
	{
		private CheckBox[] m_boxes = new CheckBox[0];

		public bool AllowMultipleSelection { get; set; }

		/// <summary>
		/// Makes a check box with the caption at the given place.
		/// </summary>
		protected CheckBox NewBox(string caption, int x, int y, int width)
		{
			CheckBox box = new CheckBox();
			box.Text = caption;
			box.SetBounds(x, y, width, 24);
			box.CheckedChanged += new EventHandler(Box_CheckedChanged);
			Controls.Add(box);
			return box;
		}

		/// <summary>
		/// The boxes in area order: the first is area 1.
		/// </summary>
		protected void SetBoxes(params CheckBox[] boxes)
		{
			m_boxes = boxes;
		}

		/// <summary>
		/// The numbers of the checked areas, in area order; setting checks exactly the given areas.
		/// </summary>
		protected int[] SelectedAreas
		{
			get
			{
				List<int> areas = new List<int>();
				for (int i = 0; i < m_boxes.Length; i++)
				{
					if (m_boxes[i].Checked)
					{
						areas.Add(i + 1);
					}
				}
				return areas.ToArray();
			}
			set
			{
				for (int i = 0; i < m_boxes.Length; i++)
				{
					m_boxes[i].Checked = Array.IndexOf(value, i + 1) >= 0;
				}
			}
		}

		private void Box_CheckedChanged(object sender, EventArgs e)
		{
			if (!AllowMultipleSelection && ((CheckBox)sender).Checked)
			{
				foreach (CheckBox box in m_boxes)
				{
					if (box != sender)
					{
						box.Checked = false;
					}
				}
			}
		}
	}
}
