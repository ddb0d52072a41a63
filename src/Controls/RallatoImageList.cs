using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace Rallato.Controls
{
	/// <summary>
	/// Square images cut from the strip bitmap a resource holds under "Images", left to right;
	/// the strip's height is each image's side.
	/// </summary>
	public class RallatoImageList
	{
		private List<Image> m_images = new List<Image>();

		/// <summary>
		/// Adds the strip's images, with the transparent colour made transparent.
		/// </summary>
		public void Load(ResourceManager rm, Color transparent)
		{
			Bitmap strip = (Bitmap)rm.GetObject("Images");
			int side = strip.Height;
			for (int x = 0; x + side <= strip.Width; x += side)
			{
				Bitmap image = new Bitmap(side, side);
				using (Graphics g = Graphics.FromImage(image))
				{
					g.DrawImage(strip, new Rectangle(0, 0, side, side), new Rectangle(x, 0, side, side), GraphicsUnit.Pixel);
				}
				image.MakeTransparent(transparent);
				m_images.Add(image);
			}
		}

		public Image this[int index]
		{
			get { return m_images[index]; }
		}
	}
}
