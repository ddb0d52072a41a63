// Stand-in for the imaging module: one stored image (a record of the images table; the
// picture itself is a blank placeholder).

using System;

namespace Img.Image
{
	public class ImageRecord
	{
		public int Id { get; set; }
		public int PatientId { get; set; }

		/// <summary>
		/// How it was acquired: intraoral, sensor x-ray or scanner x-ray.
		/// </summary>
		public string Kind { get; set; }

		public DateTime Acquired { get; set; }

		/// <summary>
		/// The teeth as the chart names them, for display.
		/// </summary>
		public string Teeth { get; set; }

		/// <summary>
		/// The chart's positions of those teeth, for viewing by the chart's selection.
		/// </summary>
		public short[] Positions { get; set; }
	}
}
