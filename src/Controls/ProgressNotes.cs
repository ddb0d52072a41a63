using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using Rallato.Controls.Notation;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.Shared;
using Rallato.Shared.Forms;
using Rallato.Shared.Settings.Chart;

namespace Rallato.Controls.ProgressNotes
{
	/// <summary>
	/// The progress notes pane: one row for each of the selected patient's progress items that
	/// the filter lets through, kept up to date as the items or the filter change. Rows take the
	/// chart's status colours when the display setup says so.
	/// </summary>
	public class ProgressNotes : UserControl
	{
		private static readonly string[] Columns = { "Date", "Tooth", "Surface", "Code", "Description", "Status", "Provider", "Notes" };
		private static readonly int[] ColumnWidths = { 80, 45, 55, 55, 180, 45, 70, 290 };

		private ListView m_list = new ListView();
		private Patient m_selectedPatient;
		private ProgressFilter m_filter;
		private bool m_referralsShown;
		private ProgressNotesVoice m_voice;

		public delegate void ShowReferralState(bool show, ProgressNotes sender);
		public delegate void CheckForTPProcedure(bool procedureChanged, ProgressNotes sender);

		public ProgressNotes()
		{
			m_list.Name = "NotesList";
			m_list.Dock = DockStyle.Fill;
			m_list.View = View.Details;
			m_list.FullRowSelect = true;
			m_list.HideSelection = false;
			for (int i = 0; i < Columns.Length; i++)
			{
				m_list.Columns.Add(Columns[i], ColumnWidths[i]);
			}
			Controls.Add(m_list);
			// Under Mono a list refilled while hidden loses its column headers until it is laid
			// out again once shown.
			m_list.VisibleChanged += delegate
			{
				if (m_list.Visible)
				{
					m_list.BeginUpdate();
					m_list.EndUpdate();
				}
			};
			ChartAppearance.AppearanceChanged += Appearance_Changed;
		}

		#region Events
		/// <summary>
		/// Raised when referrals are shown or hidden, and once when the pane first loads.
		/// </summary>
		public event ShowReferralState ShowReferralStateChanged;

		/// <summary>
		/// Raised when items change: true when a procedure is among them, so its treatment-plan
		/// state may have changed.
		/// </summary>
		public event CheckForTPProcedure CheckForTPProcedureChanged;
		#endregion

		#region Properties
		/// <summary>
		/// The patient whose items are listed; setting it gives the pane a new filter over the
		/// patient's items.
		/// </summary>
		public Patient SelectedPatient
		{
			get { return m_selectedPatient; }
			set
			{
				if (m_selectedPatient != null)
				{
					m_selectedPatient.Progress.Items.ItemsChangedEvent -= Items_Changed;
					m_filter.FilterModifiedEvent -= Filter_Modified;
				}
				m_selectedPatient = value;
				m_filter = null;
				if (value != null)
				{
					m_filter = new ProgressFilter(value.Progress.Items);
					m_filter.FilterModifiedEvent += Filter_Modified;
					value.Progress.Items.ItemsChangedEvent += Items_Changed;
					m_referralsShown = m_filter.ViewReferrals;
				}
				FillList();
			}
		}

		public EProgressFlavor Flavor { get; set; }

		/// <summary>
		/// Which items are listed; the same object while the patient object stays.
		/// </summary>
		public ProgressFilter Filter
		{
			get { return m_filter; }
		}

		/// <summary>
		/// Whether referrals are listed.
		/// </summary>
		public bool ShowReferrals
		{
			get { return m_filter != null && m_filter.ViewReferrals; }
			set
			{
				if (m_filter != null)
				{
					m_filter.ViewReferrals = value;
				}
			}
		}

		public ProgressNotesVoice pnVoice
		{
			get { return m_voice; }
		}
		#endregion

		#region Public methods
		public void InitializeVoice()
		{
			m_voice = new ProgressNotesVoice(this);
		}

		/// <summary>
		/// Asks for the first and last day to list (either may be left open) and sets the filter.
		/// </summary>
		public void SetDateRange()
		{
			using (Form dialog = new Form())
			{
				dialog.Text = "Progress Notes Date Range";
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.MinimizeBox = dialog.MaximizeBox = dialog.ShowInTaskbar = false;
				dialog.ClientSize = new Size(260, 110);
				DateTimePicker from = DatePicker("FromDate", "From:", m_filter.FromDate, DateTime.MinValue, 10, dialog);
				DateTimePicker to = DatePicker("ToDate", "To:", m_filter.ToDate, DateTime.MaxValue, 40, dialog);
				dialog.AcceptButton = DialogButton("OkButton", "OK", DialogResult.OK, 96, dialog);
				dialog.CancelButton = DialogButton("CancelButton", "Cancel", DialogResult.Cancel, 177, dialog);
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					m_filter.FromDate = from.Checked ? from.Value.Date : DateTime.MinValue;
					m_filter.ToDate = to.Checked ? to.Value.Date : DateTime.MaxValue;
				}
			}
		}

		/// <summary>
		/// Leaves no row selected.
		/// </summary>
		public void ClearSelections()
		{
			m_list.SelectedItems.Clear();
		}

		/// <summary>
		/// The column names, then each listed row, cells split by tabs, lines by CR LF.
		/// </summary>
		public string GetTabDelimitedTextVersion()
		{
			StringBuilder text = new StringBuilder(String.Join("\t", Columns));
			foreach (string[] row in ListedRows())
			{
				text.Append("\r\n").Append(String.Join("\t", row));
			}
			return text.ToString();
		}

		/// <summary>
		/// Prints the listed rows under the patient's name and the chart picture with the notation
		/// strokes drawn over it (none when strokes is null). The pages are shown in a preview
		/// first, which sends them to the printer set up in PrinterSetup.
		/// </summary>
		public void Print(NotationStrokes strokes)
		{
			string[][] rows = ListedRows();
			Image chart = ChartPicture();
			int next = 0;
			PrintDocument document = new PrintDocument();
			document.DocumentName = "Progress Notes";
			document.BeginPrint += delegate { next = 0; };
			PrintPageEventHandler printPage = delegate(object sender, PrintPageEventArgs e)
			{
				next = PrintPage(e, rows, next, chart, strokes);
				e.HasMorePages = next < rows.Length;
			};
			document.PrintPage += printPage;
			List<Image> pages = new List<Image>();
			Rectangle bounds = PrinterSetup.PageBounds;
			PrintPageEventArgs page;
			do
			{
				Bitmap image = new Bitmap(bounds.Width, bounds.Height);
				image.SetResolution(100, 100);
				using (Graphics g = Graphics.FromImage(image))
				{
					g.Clear(Color.White);
					page = new PrintPageEventArgs(g, PrinterSetup.MarginBounds, bounds, document.DefaultPageSettings);
					printPage(document, page);
				}
				pages.Add(image);
			}
			while (page.HasMorePages);
			ShowPreview(document, pages);
			if (chart != null)
			{
				chart.Dispose();
			}
		}
		#endregion

		#region List
		private void FillList()
		{
			bool colors = ChartAppearance.UseColorsInProgressNotes;
			m_list.BeginUpdate();
			m_list.Items.Clear();
			if (m_filter != null)
			{
				foreach (IProgressItemContainer item in m_filter.FilteredItems)
				{
					ListViewItem row = new ListViewItem(new string[] { item.Date.ToShortDateString(), item.ToothString, item.Surface, item.AdaCode, item.Description, item.StatusString, item.ProviderId ?? "", OneLine(item.Note) });
					row.Tag = item;
					if (colors)
					{
						row.ForeColor = RowColor(item);
					}
					m_list.Items.Add(row);
				}
			}
			m_list.EndUpdate();
		}

		/// <summary>
		/// The chart's colour for the item's kind and status; the list's own for the others.
		/// </summary>
		private Color RowColor(IProgressItemContainer item)
		{
			switch (item.Kind)
			{
				case EProgressItemKind.Procedure:
					if (item.ChartStatus == EChartStatus.Completed)
					{
						return ChartAppearance.CompletedWorkColor;
					}
					if (item.ChartStatus == EChartStatus.ExistingOther)
					{
						return ChartAppearance.ExistingOtherWorkColor;
					}
					return ProgressItemContainer.IsExisting(item.ChartStatus) ? ChartAppearance.ExistingWorkColor : ChartAppearance.TreatmentPlanColor;
				case EProgressItemKind.Condition:
					return ChartAppearance.ConditionColor;
				case EProgressItemKind.Exam:
					return ChartAppearance.ExamsColor;
				case EProgressItemKind.ClinicalNote:
					return ChartAppearance.ClinicalNotesColor;
				default:
					return m_list.ForeColor;
			}
		}

		private static string OneLine(string note)
		{
			return (note ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ').Replace('\t', ' ');
		}

		private string[][] ListedRows()
		{
			string[][] rows = new string[m_list.Items.Count][];
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i] = new string[Columns.Length];
				for (int column = 0; column < Columns.Length; column++)
				{
					rows[i][column] = m_list.Items[i].SubItems[column].Text;
				}
			}
			return rows;
		}

		private void Items_Changed(ProgressItems items, IProgressItemContainer[] changedItems)
		{
			FillList();
			if (changedItems != null && CheckForTPProcedureChanged != null)
			{
				CheckForTPProcedureChanged(Array.Exists(changedItems, delegate(IProgressItemContainer item) { return item.Kind == EProgressItemKind.Procedure; }), this);
			}
		}

		private void Filter_Modified(ProgressFilter filter, POAEventArgs e)
		{
			FillList();
			if (filter.ViewReferrals != m_referralsShown)
			{
				m_referralsShown = filter.ViewReferrals;
				OnShowReferralStateChanged();
			}
		}

		private void Appearance_Changed(object sender, EventArgs e)
		{
			FillList();
		}

		private void OnShowReferralStateChanged()
		{
			if (ShowReferralStateChanged != null)
			{
				ShowReferralStateChanged(m_referralsShown, this);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			OnShowReferralStateChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ChartAppearance.AppearanceChanged -= Appearance_Changed;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Date range dialog
		/// <summary>
		/// A labelled date box; its check box is off when the bound is open.
		/// </summary>
		private static DateTimePicker DatePicker(string name, string caption, DateTime value, DateTime open, int top, Form dialog)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(10, top + 3);
			label.AutoSize = true;
			DateTimePicker picker = new DateTimePicker();
			picker.Name = name;
			picker.Format = DateTimePickerFormat.Short;
			picker.ShowCheckBox = true;
			picker.Location = new Point(60, top);
			picker.Width = 190;
			picker.Value = value == open ? DateTime.Today : value;
			picker.Checked = value != open;
			dialog.Controls.Add(label);
			dialog.Controls.Add(picker);
			return picker;
		}

		private static Button DialogButton(string name, string text, DialogResult result, int left, Form dialog)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.DialogResult = result;
			button.Location = new Point(left, 76);
			dialog.Controls.Add(button);
			return button;
		}
		#endregion

		#region Printing
		/// <summary>
		/// The chart control of the form the pane is on, painted into a picture; null when the form
		/// shows none.
		/// </summary>
		private Image ChartPicture()
		{
			Control chart = FindChart(FindForm());
			if (chart == null || chart.ClientSize.Width == 0 || chart.ClientSize.Height == 0)
			{
				return null;
			}
			Bitmap picture = new Bitmap(chart.ClientSize.Width, chart.ClientSize.Height);
			using (Graphics g = Graphics.FromImage(picture))
			{
				PaintEventArgs e = new PaintEventArgs(g, chart.ClientRectangle);
				InvokePaintBackground(chart, e);
				InvokePaint(chart, e);
			}
			return picture;
		}

		private static Control FindChart(Control parent)
		{
			if (parent == null)
			{
				return null;
			}
			foreach (Control control in parent.Controls)
			{
				Control chart = control is IChartEngine && control.Visible ? control : FindChart(control);
				if (chart != null)
				{
					return chart;
				}
			}
			return null;
		}

		/// <summary>
		/// Prints a page: on the first (next is 0) the patient's name and the chart, then the column
		/// heads and as many rows from next on as fit (at least one). Returns the row to go on with.
		/// </summary>
		private int PrintPage(PrintPageEventArgs e, string[][] rows, int next, Image chart, NotationStrokes strokes)
		{
			Graphics g = e.Graphics;
			Rectangle area = e.MarginBounds;
			float y = area.Top;
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				if (next == 0)
				{
					string title = "Progress Notes - " + (m_selectedPatient != null ? m_selectedPatient.Name_LFMP : "") + " - " + DateTime.Today.ToShortDateString();
					g.DrawString(title, bold, Brushes.Black, area.Left, y);
					y += bold.GetHeight(g) * 2;
					if (chart != null)
					{
						float fit = Math.Min((float)area.Width / chart.Width, area.Height * 0.4F / chart.Height);
						Rectangle picture = new Rectangle(area.Left, (int)y, (int)(chart.Width * fit), (int)(chart.Height * fit));
						g.DrawImage(chart, picture);
						if (strokes != null)
						{
							strokes.Draw(g, picture);
						}
						y = picture.Bottom + bold.GetHeight(g);
					}
				}
				y += PrintRow(g, true, Columns, bold, area, y);
			}
			int first = next;
			while (next < rows.Length)
			{
				float height = PrintRow(g, false, rows[next], Font, area, y);
				if (y + height > area.Bottom && next > first)
				{
					break;
				}
				y += PrintRow(g, true, rows[next], Font, area, y);
				next++;
			}
			return next;
		}

		/// <summary>
		/// Draws the cells in the columns across the area (only measures them unless draw is set)
		/// and returns the row's height; the last column wraps, the others are cut.
		/// </summary>
		private static float PrintRow(Graphics g, bool draw, string[] cells, Font font, Rectangle area, float y)
		{
			int total = 0;
			foreach (int width in ColumnWidths)
			{
				total += width;
			}
			float x = area.Left;
			float height = 0;
			using (StringFormat format = new StringFormat())
			{
				for (int i = 0; i < cells.Length; i++)
				{
					float width = (float)area.Width * ColumnWidths[i] / total;
					bool last = i == cells.Length - 1;
					format.FormatFlags = last ? 0 : StringFormatFlags.NoWrap;
					format.Trimming = last ? StringTrimming.Word : StringTrimming.EllipsisCharacter;
					float cellHeight = g.MeasureString(cells[i], font, (int)width, format).Height;
					height = Math.Max(height, cellHeight);
					if (draw)
					{
						g.DrawString(cells[i], font, Brushes.Black, new RectangleF(x, y, width - 4, cellHeight), format);
					}
					x += width;
				}
			}
			return height;
		}

		/// <summary>
		/// Shows the pages; Print sends the document to the printer.
		/// </summary>
		private void ShowPreview(PrintDocument document, List<Image> pages)
		{
			using (Form preview = new Form())
			{
				int shown = 0;
				preview.Text = "Print Preview - Progress Notes";
				preview.ClientSize = new Size(640, 720);
				preview.StartPosition = FormStartPosition.CenterParent;
				preview.ShowInTaskbar = false;
				PictureBox picture = new PictureBox();
				picture.Name = "PagePicture";
				picture.Dock = DockStyle.Fill;
				picture.SizeMode = PictureBoxSizeMode.Zoom;
				picture.BackColor = SystemColors.AppWorkspace;
				Panel bar = new Panel();
				bar.Dock = DockStyle.Top;
				bar.Height = 32;
				Label pageLabel = new Label();
				pageLabel.Name = "PageLabel";
				pageLabel.AutoSize = true;
				pageLabel.Location = new Point(330, 9);
				Button print = PreviewButton("PrintButton", "Print", 4, bar);
				Button previous = PreviewButton("PreviousButton", "Previous", 84, bar);
				Button following = PreviewButton("NextButton", "Next", 164, bar);
				Button close = PreviewButton("CloseButton", "Close", 244, bar);
				bar.Controls.Add(pageLabel);
				preview.Controls.Add(picture);
				preview.Controls.Add(bar);
				preview.CancelButton = close;
				close.DialogResult = DialogResult.Cancel;
				EventHandler show = delegate
				{
					picture.Image = pages[shown];
					pageLabel.Text = "Page " + (shown + 1) + " of " + pages.Count;
					previous.Enabled = shown > 0;
					following.Enabled = shown < pages.Count - 1;
				};
				previous.Click += delegate(object sender, EventArgs e) { shown--; show(sender, e); };
				following.Click += delegate(object sender, EventArgs e) { shown++; show(sender, e); };
				print.Click += delegate
				{
					try
					{
						PrinterSetup.Apply(document);
						document.Print();
						preview.DialogResult = DialogResult.OK;
					}
					catch (InvalidPrinterException ex)
					{
						RallatoMessageBox.Show(ex.Message, "Print Progress Notes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				};
				show(null, EventArgs.Empty);
				preview.ShowDialog(this);
			}
			foreach (Image page in pages)
			{
				page.Dispose();
			}
		}

		private static Button PreviewButton(string name, string text, int left, Control bar)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.Location = new Point(left, 4);
			bar.Controls.Add(button);
			return button;
		}
		#endregion

		public enum EProgressFlavor
		{
			Options
		}
	}
}
