// Stand-in for the commercial WinForms control suite (no package registry serves it): the look
// (text alignment, image) a suite control or tool takes from an appearance object.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Text alignment and image of a control or tool. Changing the image tells the owner to redraw.
	/// </summary>
	public class Appearance
	{
		private Image m_image;

		internal event EventHandler Changed;

		/// <summary>
		/// "Left", "Center" or "Right".
		/// </summary>
		public string TextHAlignAsString { get; set; }

		/// <summary>
		/// "Top", "Middle" or "Bottom".
		/// </summary>
		public string TextVAlignAsString { get; set; }

		public Image Image
		{
			get { return m_image; }
			set
			{
				m_image = value;
				if (Changed != null)
				{
					Changed(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The two alignment strings as one content alignment (top left when unset). The
		/// ContentAlignment values are the product of a horizontal factor (1, 2, 4) and a vertical
		/// one (1, 16, 256).
		/// </summary>
		internal ContentAlignment TextAlign
		{
			get
			{
				int h = TextHAlignAsString == "Right" ? 4 : TextHAlignAsString == "Center" ? 2 : 1;
				int v = TextVAlignAsString == "Bottom" ? 256 : TextVAlignAsString == "Middle" ? 16 : 1;
				return (ContentAlignment)(h * v);
			}
		}
	}
}
