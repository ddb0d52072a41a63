using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.Shared;
using Rallato.Shared.Settings.Chart;

namespace Rallato.Chart.Engine2D
{
	/// <summary>
	/// The graphic chart: the 32 tooth positions in two arches, each labelled in the practice's
	/// numbering and painted with the work its mouth state holds, in ChartAppearance's colours
	/// and tooth style. The teeth the chart view names fill the control. A click selects a tooth,
	/// a Ctrl-click adds or removes one, a right click reports the tooth.
	/// </summary>
	/// <remarks>
	/// Each tooth is drawn in its own units: the crown is a square of side 1 around the origin
	/// (three quarters of that for a primary tooth), divided into the occlusal square and the
	/// facial (-y), lingual (+y), mesial (+x) and distal (-x) areas; the root (2D teeth only)
	/// and the number lie beyond the facial side. Tooth matrices place these units on the
	/// control.
	/// </remarks>
	public class Rallato2DTeethControl : UserControl, IChartEngine
	{
		#region Layout
		private const float PRIMARY_SCALE = 0.75f;
		private const float INNER = 0.22f;
		private const float TOOTH_PITCH = 1.3f;
		private const float LOWER_ROW = 1.6f;

		/// <summary>
		/// The quadrants (bit 0 for quadrant 1 … bit 3 for quadrant 4) each chart view shows.
		/// </summary>
		private static readonly int[] s_viewQuadrants = { 15, 3, 12, 2, 1, 4, 8, 6, 9 };

		/// <summary>
		/// Where pits and cusps are marked, in crown units, in SurfaceRestorationFlags bit order.
		/// </summary>
		private static readonly PointF[] s_restorationMarks =
		{
			new PointF(0.13f, 0), new PointF(0.13f, -0.13f), new PointF(0.13f, 0.13f),
			new PointF(-0.13f, 0), new PointF(-0.13f, -0.13f), new PointF(-0.13f, 0.13f),
			new PointF(0.36f, -0.36f), new PointF(0.36f, 0.36f), new PointF(-0.36f, -0.36f), new PointF(-0.36f, 0.36f)
		};
		#endregion

		private MouthState m_mouth;
		private List<short> m_selection = new List<short>();
		private EChartViewFlavor m_chartView = EChartViewFlavor.Whole;
		private EEngineFlavor m_engineMode = EEngineFlavor.EngineFlavor2D;

		public event SelectionChangedHandler SelectionChanged;
		public event ToothRightClickHandler ToothRightClicked;

		public Rallato2DTeethControl()
		{
			SelectionEnabled = true;
			RightClickEnabled = true;
			DoubleBuffered = true;
			ResizeRedraw = true;
			ChartAppearance.AppearanceChanged += Appearance_Changed;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ChartAppearance.AppearanceChanged -= Appearance_Changed;
				Mouth = null;
			}
			base.Dispose(disposing);
		}

		#region IChartEngine
		public short[] SelectedToothPositions
		{
			get { return m_selection.ToArray(); }
			set { SetSelection(value == null ? new List<short>() : new List<short>(value)); }
		}

		public bool SelectionEnabled { get; set; }

		public bool RightClickEnabled { get; set; }

		public MouthState Mouth
		{
			get { return m_mouth; }
			set
			{
				if (m_mouth != null)
				{
					m_mouth.Changed -= Mouth_Changed;
				}
				m_mouth = value;
				if (m_mouth != null)
				{
					m_mouth.Changed += Mouth_Changed;
				}
				Invalidate();
			}
		}

		public EChartViewFlavor ChartView
		{
			get { return m_chartView; }
			set { m_chartView = value; Invalidate(); }
		}

		/// <summary>
		/// ArchGraphic draws the teeth from above in two arches, MouthGraphic around the open
		/// mouth; any other engine draws 2D teeth in two rows.
		/// </summary>
		public EEngineFlavor EngineMode
		{
			get { return m_engineMode; }
			set { m_engineMode = value; Invalidate(); }
		}

		/// <summary>
		/// Takes the indicator sets of the positions 1–32 (index 0 first); an empty set draws
		/// nothing, so the chart only repaints.
		/// </summary>
		public void SetToothIcons(ToothIcons[] icons)
		{
			Invalidate();
		}
		#endregion

		#region Selection
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			ClickTooth(e.Location, e.Button, (ModifierKeys & Keys.Control) != 0);
		}

		/// <summary>
		/// A left click selects the tooth at the point, with Ctrl adds or removes it (while
		/// SelectionEnabled); a right click on a tooth raises ToothRightClicked (while
		/// RightClickEnabled). A click beside the teeth does nothing.
		/// </summary>
		internal void ClickTooth(Point point, MouseButtons button, bool control)
		{
			short position = ToothAt(point);
			if (position == 0)
			{
				return;
			}
			if (button == MouseButtons.Right && RightClickEnabled && ToothRightClicked != null)
			{
				ToothRightClicked(new ToothRightClickedEventArg(position, point));
			}
			else if (button == MouseButtons.Left && SelectionEnabled)
			{
				List<short> selection = control ? new List<short>(m_selection) : new List<short>();
				if (!control || !selection.Remove(position))
				{
					selection.Add(position);
				}
				SetSelection(selection);
			}
		}

		private void SetSelection(List<short> selection)
		{
			if (selection.Count == m_selection.Count && selection.TrueForAll(m_selection.Contains))
			{
				return;
			}
			m_selection = selection;
			Invalidate();
			if (SelectionChanged != null)
			{
				SelectionChanged(SelectedToothPositions);
			}
		}

		/// <summary>
		/// The position whose tooth, root or number is at the point; 0 for none.
		/// </summary>
		private short ToothAt(Point point)
		{
			for (short position = 1; position <= 32; position++)
			{
				if (Shows(position))
				{
					using (Matrix matrix = ToothTransform(position))
					{
						matrix.Invert();
						PointF[] local = { point };
						matrix.TransformPoints(local);
						if (ToothBounds().Contains(local[0]))
						{
							return position;
						}
					}
				}
			}
			return 0;
		}
		#endregion

		#region Placement
		private bool TwoDTeeth
		{
			get { return m_engineMode != EEngineFlavor.ArchGraphic && m_engineMode != EEngineFlavor.MouthGraphic; }
		}

		private bool Shows(short position)
		{
			return (s_viewQuadrants[(int)m_chartView] >> ((int)MouthFilter.Quadrant(position) - 1) & 1) != 0;
		}

		/// <summary>
		/// A tooth's area in its own units: crown, root and number.
		/// </summary>
		private RectangleF ToothBounds()
		{
			float outer = TwoDTeeth ? 2.2f : 1.1f;
			return new RectangleF(-TOOTH_PITCH / 2, -outer, TOOTH_PITCH, outer + 0.6f);
		}

		/// <summary>
		/// The tooth's centre in chart units and its turn in degrees (facial side outward). 2D
		/// teeth stand in two rows, upper 1–16 and lower 32–17 from the left; the arch graphic
		/// sets each arch on its own curve, the mouth graphic both round one oval.
		/// </summary>
		private PointF Place(short position, out float angle)
		{
			bool upper = position <= 16;
			int index = upper ? position - 1 : 32 - position;
			if (TwoDTeeth)
			{
				angle = upper ? 0 : 180;
				return new PointF(index * TOOTH_PITCH, upper ? 0 : LOWER_ROW);
			}
			bool mouth = m_engineMode == EEngineFlavor.MouthGraphic;
			float radiusX = mouth ? 8 : 7;
			float radiusY = mouth ? 6 : 8.5f;
			double theta = Math.PI * (index + 1.25) / 17.5;
			float dx = (float)-Math.Cos(theta);
			float dy = (float)(upper ? -Math.Sin(theta) : Math.Sin(theta));
			angle = (float)(Math.Atan2(dx / radiusX, -dy / radiusY) * 180 / Math.PI);
			return new PointF(radiusX * dx, (upper || mouth ? 0 : 1.5f) + radiusY * dy);
		}

		/// <summary>
		/// The tooth's own units mapped onto the control, its mesial side toward +x.
		/// </summary>
		internal Matrix ToothTransform(short position)
		{
			Matrix matrix = FitTransform();
			AddToothTransform(matrix, position);
			return matrix;
		}

		private void AddToothTransform(Matrix matrix, short position)
		{
			float angle;
			PointF centre = Place(position, out angle);
			matrix.Translate(centre.X, centre.Y);
			matrix.Rotate(angle);
			// Quadrants 2 and 4 have their midline on the tooth's other side.
			if ((int)MouthFilter.Quadrant(position) % 2 == 0)
			{
				matrix.Scale(-1, 1);
			}
		}

		/// <summary>
		/// Chart units mapped onto the control so that the teeth shown fill it.
		/// </summary>
		private Matrix FitTransform()
		{
			float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
			for (short position = 1; position <= 32; position++)
			{
				if (Shows(position))
				{
					using (Matrix matrix = new Matrix())
					{
						AddToothTransform(matrix, position);
						RectangleF bounds = ToothBounds();
						PointF[] corners = { bounds.Location, new PointF(bounds.Right, bounds.Top), new PointF(bounds.Left, bounds.Bottom), new PointF(bounds.Right, bounds.Bottom) };
						matrix.TransformPoints(corners);
						foreach (PointF corner in corners)
						{
							left = Math.Min(left, corner.X);
							top = Math.Min(top, corner.Y);
							right = Math.Max(right, corner.X);
							bottom = Math.Max(bottom, corner.Y);
						}
					}
				}
			}
			RectangleF area = RectangleF.FromLTRB(left - 0.4f, top - 0.4f, right + 0.4f, bottom + 0.4f);
			float scale = Math.Min(ClientSize.Width / area.Width, ClientSize.Height / area.Height);
			Matrix fit = new Matrix();
			fit.Translate((ClientSize.Width - area.Width * scale) / 2, (ClientSize.Height - area.Height * scale) / 2);
			fit.Scale(scale, scale);
			fit.Translate(-area.X, -area.Y);
			return fit;
		}
		#endregion

		#region Painting
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Color inner = ChartAppearance.InnerColor;
			using (Brush brush = ChartAppearance.BackgroundStyle == EBackgroundStyle.Gradient
				? (Brush)new LinearGradientBrush(ClientRectangle, inner, ControlPaint.LightLight(inner), LinearGradientMode.Vertical)
				: new SolidBrush(inner))
			{
				e.Graphics.FillRectangle(brush, ClientRectangle);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_mouth == null)
			{
				return;
			}
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (Matrix fit = FitTransform())
			using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(1, fit.Elements[0] * 0.42f), GraphicsUnit.Pixel))
			using (Brush numberBrush = new SolidBrush(ChartAppearance.NumberColor))
			using (StringFormat centred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				if (m_engineMode == EEngineFlavor.MouthGraphic)
				{
					PaintMouth(g, fit);
				}
				for (short position = 1; position <= 32; position++)
				{
					if (!Shows(position))
					{
						continue;
					}
					ToothState tooth = m_mouth[position];
					using (Matrix matrix = fit.Clone())
					{
						AddToothTransform(matrix, position);
						g.Transform = matrix;
						PaintTooth(g, tooth);
						PointF[] label = { new PointF(0, TwoDTeeth ? -1.9f : -0.85f) };
						matrix.TransformPoints(label);
						g.ResetTransform();
						g.DrawString(MouthFilter.GetToothString(tooth.ToothNumber), font, numberBrush, label[0], centred);
					}
				}
				if (ChartAppearance.LandRLegends)
				{
					g.DrawString("R", font, numberBrush, new PointF(font.Size, ClientSize.Height / 2f), centred);
					g.DrawString("L", font, numberBrush, new PointF(ClientSize.Width - font.Size, ClientSize.Height / 2f), centred);
				}
			}
		}

		/// <summary>
		/// The gums and the mouth's opening behind the mouth graphic's teeth.
		/// </summary>
		private static void PaintMouth(Graphics g, Matrix fit)
		{
			g.Transform = fit;
			using (Brush gums = new SolidBrush(ChartAppearance.GingivaColor))
			using (Brush opening = new SolidBrush(Color.FromArgb(110, 30, 40)))
			{
				g.FillEllipse(gums, -9.2f, -7.2f, 18.4f, 14.4f);
				g.FillEllipse(opening, -6.9f, -4.9f, 13.8f, 9.8f);
			}
			g.ResetTransform();
		}

		/// <summary>
		/// One tooth in its own units: selection, gum line, the tooth in the tooth style (none
		/// where it is missing) and its work, oldest first, each in its status colour. A missing
		/// tooth shows only bridge work (a pontic).
		/// </summary>
		private void PaintTooth(Graphics g, ToothState tooth)
		{
			float size = tooth.Dentition == EDentitionState.Primary ? PRIMARY_SCALE : 1;
			RectangleF crown = new RectangleF(-size / 2, -size / 2, size, size);
			PointF[] root = { new PointF(-0.35f * size, -size / 2), new PointF(0.35f * size, -size / 2), new PointF(0.12f * size, -1.5f * size), new PointF(-0.12f * size, -1.5f * size) };
			if (m_selection.Contains(tooth.Position))
			{
				using (Brush selection = new SolidBrush(ChartAppearance.SelectionColor))
				{
					g.FillRectangle(selection, ToothBounds());
				}
			}
			if (ChartAppearance.ShowGingivaLines)
			{
				using (Pen gum = new Pen(ChartAppearance.GingivaColor, 0.08f))
				{
					g.DrawLine(gum, -TOOTH_PITCH / 2, -0.5f, TOOTH_PITCH / 2, -0.5f);
				}
			}
			if (!tooth.Missing)
			{
				PaintToothBody(g, crown, root);
			}
			foreach (ToothWork work in tooth.Work)
			{
				if (!tooth.Missing || work.PaintType == EPaintType.Bridge)
				{
					PaintWork(g, work, crown, root);
				}
			}
		}

		private void PaintToothBody(Graphics g, RectangleF crown, PointF[] root)
		{
			Color outline = Color.DimGray;
			Brush fill = null;
			switch (ChartAppearance.TeethSet)
			{
				case EToothSets.Shaded:
					fill = new LinearGradientBrush(crown, Color.White, Color.FromArgb(205, 200, 185), LinearGradientMode.Vertical);
					break;
				case EToothSets.LightlyShaded:
					fill = new SolidBrush(Color.FromArgb(250, 248, 240));
					outline = Color.Gray;
					break;
				case EToothSets.ShadedGray:
					fill = new LinearGradientBrush(crown, Color.Gainsboro, Color.Gray, LinearGradientMode.Vertical);
					break;
				case EToothSets.Outline:
					outline = Color.Black;
					break;
				default:
					outline = ChartAppearance.NumberColor;
					break;
			}
			using (Pen pen = new Pen(outline, 0.04f))
			{
				if (fill != null)
				{
					if (TwoDTeeth)
					{
						g.FillPolygon(fill, root);
					}
					g.FillRectangle(fill, crown);
					fill.Dispose();
				}
				if (TwoDTeeth)
				{
					g.DrawPolygon(pen, root);
				}
				g.DrawRectangle(pen, crown.X, crown.Y, crown.Width, crown.Height);
				foreach (ESurfaces surface in new[] { ESurfaces.Mesial, ESurfaces.Distal, ESurfaces.Facial, ESurfaces.Lingual })
				{
					g.DrawPolygon(pen, SurfaceArea(crown, surface));
				}
			}
		}

		/// <summary>
		/// Crowns and bridge parts fill the crown, surface work its surfaces (class five a band at
		/// the gum), work on the whole tooth its root and outline, an extraction crosses the
		/// tooth out; pits and cusps are marked as dots.
		/// </summary>
		private void PaintWork(Graphics g, ToothWork work, RectangleF crown, PointF[] root)
		{
			float half = crown.Width / 2;
			using (Brush brush = new SolidBrush(StatusColor(work.Status)))
			using (Pen pen = new Pen(StatusColor(work.Status), 0.1f))
			using (Pen markPen = new Pen(Color.Black, 0.02f))
			{
				if (work.RemovesTooth)
				{
					g.DrawLine(pen, -half, half, half, TwoDTeeth ? -3 * half : -half);
					g.DrawLine(pen, half, half, -half, TwoDTeeth ? -3 * half : -half);
				}
				else if (work.PaintType == EPaintType.Crown || work.PaintType == EPaintType.Bridge)
				{
					g.FillRectangle(brush, crown);
				}
				else if (work.Surfaces != ESurfaces.None)
				{
					foreach (ESurfaces surface in new[] { ESurfaces.Mesial, ESurfaces.Occlusal, ESurfaces.Distal, ESurfaces.Lingual, ESurfaces.Facial })
					{
						if ((work.Surfaces & surface) != 0)
						{
							g.FillPolygon(brush, SurfaceArea(crown, surface));
						}
					}
					if ((work.Surfaces & ESurfaces.ClassFive) != 0)
					{
						g.FillRectangle(brush, -0.6f * half, -half, 1.2f * half, 0.25f * half);
					}
				}
				else
				{
					if (TwoDTeeth)
					{
						g.FillPolygon(brush, root);
					}
					g.DrawRectangle(pen, crown.X, crown.Y, crown.Width, crown.Height);
				}
				for (int bit = 0; bit < s_restorationMarks.Length; bit++)
				{
					if (((int)work.RestorationFlags >> bit & 1) != 0)
					{
						PointF mark = s_restorationMarks[bit];
						RectangleF dot = new RectangleF((mark.X - 0.07f) * 2 * half, (mark.Y - 0.07f) * 2 * half, 0.28f * half, 0.28f * half);
						g.FillEllipse(brush, dot);
						g.DrawEllipse(markPen, dot.X, dot.Y, dot.Width, dot.Height);
					}
				}
			}
		}

		/// <summary>
		/// A surface's area of the crown: the occlusal square in the middle, the others between
		/// it and the crown's side (facial -y, lingual +y, mesial +x, distal -x).
		/// </summary>
		private static PointF[] SurfaceArea(RectangleF crown, ESurfaces surface)
		{
			float a = crown.Width / 2;
			float b = INNER * crown.Width;
			switch (surface)
			{
				case ESurfaces.Occlusal:
					return new[] { new PointF(-b, -b), new PointF(b, -b), new PointF(b, b), new PointF(-b, b) };
				case ESurfaces.Facial:
					return new[] { new PointF(-a, -a), new PointF(a, -a), new PointF(b, -b), new PointF(-b, -b) };
				case ESurfaces.Lingual:
					return new[] { new PointF(-a, a), new PointF(a, a), new PointF(b, b), new PointF(-b, b) };
				case ESurfaces.Mesial:
					return new[] { new PointF(a, -a), new PointF(a, a), new PointF(b, b), new PointF(b, -b) };
				default:
					return new[] { new PointF(-a, -a), new PointF(-a, a), new PointF(-b, b), new PointF(-b, -b) };
			}
		}

		private static Color StatusColor(EChartStatus status)
		{
			switch (status)
			{
				case EChartStatus.Completed:
					return ChartAppearance.CompletedWorkColor;
				case EChartStatus.ExistingOther:
					return ChartAppearance.ExistingOtherWorkColor;
				case EChartStatus.Condition:
					return ChartAppearance.ConditionColor;
				default:
					return ProgressItemContainer.IsExisting(status) ? ChartAppearance.ExistingWorkColor : ChartAppearance.TreatmentPlanColor;
			}
		}
		#endregion

		private void Mouth_Changed(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void Appearance_Changed(object sender, EventArgs e)
		{
			Invalidate();
		}
	}
}
