using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rallato.PORep.Notation;

namespace Rallato.Controls.Notation
{
	/// <summary>
	/// A patient's chart notations: freehand strokes painted over the chart control the notation
	/// is bound to. They are painted by the input control, a transparent panel filling the chart
	/// (which paints the chart under it), so they follow the chart as it moves and resizes. In
	/// view mode the panel is disabled, so the mouse goes through to the chart; in edit mode the
	/// mouse draws strokes on it and this window is the notation toolbar (pen colour and width,
	/// erase, clear), kept at the chart's top right corner.
	/// </summary>
	public class Notation : Form
	{
		private static readonly Color[] PenColors = { Color.Black, Color.Red, Color.Blue, Color.Green };
		private static readonly string[] PenWidthNames = { "Thin", "Medium", "Thick" };
		private static readonly float[] PenWidths = { 3, 6, 12 };

		private Form m_owner;
		private Control m_boundControl;
		private Panel m_inputPanel = new Panel();
		private float m_scale;
		private bool m_loaded;
		private bool m_fromNotation;
		private ChartNotationRecord m_record = new ChartNotationRecord();
		private NotationStroke m_stroke;
		private List<Point> m_points = new List<Point>();
		private Point m_lastPoint;
		private Color m_penColor = Color.Blue;
		private float m_penWidth = PenWidths[1];
		private CheckBox m_eraseCheck = new CheckBox();

		/// <param name="scale">The pen widths' scale on the chart.</param>
		/// <param name="editMode">Whether the mouse draws strokes on the chart.</param>
		public Notation(Form owner, Control boundControl, float scale, int patientId, bool editMode)
		{
			m_owner = owner;
			m_boundControl = boundControl;
			m_scale = scale;
			m_record.Load(patientId);

			Owner = owner;
			Text = "Chart Notations";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(232, 60);
			FlowLayoutPanel tools = new FlowLayoutPanel();
			tools.Dock = DockStyle.Fill;
			foreach (Color color in PenColors)
			{
				Button button = ToolButton(color.Name + "PenButton", "", 24, tools);
				button.BackColor = color;
				button.Click += delegate { m_penColor = color; ToolUsed(); };
			}
			for (int i = 0; i < PenWidths.Length; i++)
			{
				float width = PenWidths[i];
				ToolButton(PenWidthNames[i] + "PenButton", PenWidthNames[i], 52, tools).Click += delegate { m_penWidth = width; ToolUsed(); };
			}
			m_eraseCheck.Name = "EraseCheck";
			m_eraseCheck.Text = "Erase";
			m_eraseCheck.Appearance = Appearance.Button;
			m_eraseCheck.Size = new Size(52, 24);
			m_eraseCheck.Click += delegate { ToolUsed(); };
			tools.Controls.Add(m_eraseCheck);
			ToolButton("ClearButton", "Clear", 52, tools).Click += delegate
			{
				m_record.Strokes.Clear();
				m_inputPanel.Invalidate();
				ToolUsed();
			};
			Controls.Add(tools);

			m_inputPanel.Name = "NotationInput";
			m_inputPanel.Dock = DockStyle.Fill;
			m_inputPanel.BackColor = Color.Transparent;
			m_inputPanel.Cursor = Cursors.Cross;
			m_inputPanel.Enabled = editMode;
			m_inputPanel.Paint += InputPanel_Paint;
			m_inputPanel.MouseDown += InputPanel_MouseDown;
			m_inputPanel.MouseMove += InputPanel_MouseMove;
			m_inputPanel.MouseUp += InputPanel_MouseUp;
			m_boundControl.Controls.Add(m_inputPanel);
			m_inputPanel.BringToFront();
			m_boundControl.Invalidated += BoundControl_Invalidated;
			m_boundControl.Resize += Follow;
			m_owner.Move += Follow;
			m_loaded = true;
		}

		/// <summary>
		/// The panel over the chart that paints the strokes (and the chart under them) and, in
		/// edit mode, takes the mouse.
		/// </summary>
		public Control NotationInputControl
		{
			get { return m_inputPanel; }
		}

		/// <summary>
		/// The strokes, as they are on the chart now.
		/// </summary>
		public NotationStrokes GetStrokes()
		{
			return new NotationStrokes(m_record.Strokes, m_scale, m_boundControl.ClientSize);
		}

		/// <summary>
		/// Saves the strokes as the patient's notations (none left when there are none).
		/// </summary>
		public void SaveStrokes(int patientId)
		{
			m_record.PatientId = patientId;
			m_record.Save();
		}

		/// <summary>
		/// Takes the strokes off the chart and stops taking the mouse; they can still be saved.
		/// </summary>
		public void UnloadStrokes()
		{
			if (!m_loaded)
			{
				return;
			}
			m_loaded = false;
			m_boundControl.Invalidated -= BoundControl_Invalidated;
			m_boundControl.Resize -= Follow;
			m_owner.Move -= Follow;
			m_boundControl.Controls.Remove(m_inputPanel);
			m_inputPanel.Dispose();
		}

		/// <summary>
		/// Closes the toolbar, saving the strokes for their patient first when save is set.
		/// </summary>
		public void CloseToolbar(bool save)
		{
			if (save)
			{
				m_record.Save();
			}
			if (!IsDisposed)
			{
				Close();
			}
		}

		/// <summary>
		/// Shows or hides the toolbar.
		/// </summary>
		public void SetToolBarDisplayedStatus(bool displayed)
		{
			if (!IsDisposed)
			{
				Visible = displayed;
			}
		}

		/// <summary>
		/// Whether the toolbar keeps the focus after one of its tools is used; when not, the focus
		/// goes back to the chart.
		/// </summary>
		public void SetFromNotation(bool value)
		{
			m_fromNotation = value;
		}

		public void SetFocusToBoundControl()
		{
			m_owner.Activate();
			m_boundControl.Focus();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Follow(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UnloadStrokes();
			}
			base.Dispose(disposing);
		}

		private static Button ToolButton(string name, string text, int width, Control tools)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.Size = new Size(width, 24);
			button.Margin = new Padding(2);
			tools.Controls.Add(button);
			return button;
		}

		private void ToolUsed()
		{
			if (!m_fromNotation)
			{
				SetFocusToBoundControl();
			}
		}

		/// <summary>
		/// Keeps the toolbar at the chart's top right corner.
		/// </summary>
		private void Follow(object sender, EventArgs e)
		{
			if (!IsDisposed)
			{
				Location = m_boundControl.PointToScreen(new Point(m_boundControl.ClientSize.Width - Width, 0));
			}
		}

		/// <summary>
		/// What the chart repaints is repainted in the panel over it.
		/// </summary>
		private void BoundControl_Invalidated(object sender, InvalidateEventArgs e)
		{
			m_inputPanel.Invalidate(e.InvalidRect);
		}

		private void InputPanel_Paint(object sender, PaintEventArgs e)
		{
			GetStrokes().Draw(e.Graphics, m_inputPanel.ClientRectangle);
		}

		/// <summary>
		/// Starts a stroke with the pen, or with Erase on, takes off the stroke under the mouse.
		/// </summary>
		private void InputPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			if (m_eraseCheck.Checked)
			{
				m_record.Strokes.Remove(GetStrokes().HitTest(e.Location, m_inputPanel.ClientRectangle));
				m_inputPanel.Invalidate();
				return;
			}
			m_stroke = new NotationStroke();
			m_stroke.Color = m_penColor;
			m_stroke.Width = m_penWidth;
			m_points.Clear();
			m_record.Strokes.Add(m_stroke);
			AddPoint(e.Location);
		}

		private void InputPanel_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_stroke != null)
			{
				AddPoint(e.Location);
			}
		}

		private void InputPanel_MouseUp(object sender, MouseEventArgs e)
		{
			m_stroke = null;
		}

		/// <summary>
		/// Adds the point to the stroke and repaints around its last piece.
		/// </summary>
		private void AddPoint(Point point)
		{
			m_points.Add(NotationStrokes.ToStroke(point, m_inputPanel.ClientRectangle));
			m_stroke.Points = m_points.ToArray();
			Point last = m_points.Count > 1 ? m_lastPoint : point;
			Rectangle piece = Rectangle.FromLTRB(Math.Min(last.X, point.X), Math.Min(last.Y, point.Y), Math.Max(last.X, point.X), Math.Max(last.Y, point.Y));
			piece.Inflate((int)(m_penWidth * m_scale) + 2, (int)(m_penWidth * m_scale) + 2);
			m_inputPanel.Invalidate(piece);
			m_lastPoint = point;
		}
	}
}
