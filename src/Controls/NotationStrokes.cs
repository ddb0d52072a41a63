using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Rallato.PORep.Notation;

namespace Rallato.Controls.Notation
{
	/// <summary>
	/// A patient's notation strokes as drawn over the chart. A stroke's points run from 0 to
	/// Extent across the chart's client area in each direction, so the strokes stay on the same
	/// teeth when the chart is resized; its width is in pixels at the notation's scale.
	/// </summary>
	public class NotationStrokes
	{
		public const int Extent = 10000;

		private List<NotationStroke> m_strokes;
		private float m_scale;
		private Size m_chartSize;

		/// <param name="chartSize">The chart's client size the widths go with.</param>
		public NotationStrokes(List<NotationStroke> strokes, float scale, Size chartSize)
		{
			m_strokes = strokes;
			m_scale = scale;
			m_chartSize = chartSize;
		}

		public int Count
		{
			get { return m_strokes.Count; }
		}

		/// <summary>
		/// Draws the strokes into the area, which stands for the chart's client area.
		/// </summary>
		public void Draw(Graphics g, Rectangle area)
		{
			float widthScale = m_scale * area.Width / Math.Max(1, m_chartSize.Width);
			foreach (NotationStroke stroke in m_strokes)
			{
				using (Pen pen = StrokePen(stroke, widthScale))
				{
					Point[] points = ToArea(stroke.Points, area);
					if (points.Length == 1)
					{
						g.DrawLine(pen, points[0], new Point(points[0].X + 1, points[0].Y));
					}
					else if (points.Length > 1)
					{
						g.DrawLines(pen, points);
					}
				}
			}
		}

		/// <summary>
		/// The last stroke that passes within a few pixels of the point of the area; null for none.
		/// </summary>
		public NotationStroke HitTest(Point point, Rectangle area)
		{
			for (int i = m_strokes.Count - 1; i >= 0; i--)
			{
				Point[] points = ToArea(m_strokes[i].Points, area);
				using (GraphicsPath path = new GraphicsPath())
				using (Pen pen = StrokePen(m_strokes[i], m_scale))
				{
					pen.Width += 6;
					path.AddLines(points.Length == 1 ? new Point[] { points[0], points[0] } : points);
					if (path.IsOutlineVisible(point, pen))
					{
						return m_strokes[i];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// A point of the area in stroke units.
		/// </summary>
		public static Point ToStroke(Point point, Rectangle area)
		{
			return new Point((int)((long)(point.X - area.X) * Extent / Math.Max(1, area.Width)), (int)((long)(point.Y - area.Y) * Extent / Math.Max(1, area.Height)));
		}

		private static Point[] ToArea(Point[] points, Rectangle area)
		{
			return Array.ConvertAll(points, delegate(Point p) { return new Point(area.X + (int)((long)p.X * area.Width / Extent), area.Y + (int)((long)p.Y * area.Height / Extent)); });
		}

		private static Pen StrokePen(NotationStroke stroke, float widthScale)
		{
			Pen pen = new Pen(stroke.Color, Math.Max(1, stroke.Width * widthScale));
			pen.StartCap = pen.EndCap = LineCap.Round;
			pen.LineJoin = LineJoin.Round;
			return pen;
		}
	}
}
