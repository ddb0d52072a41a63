using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// The printer setup dialog: the printer the chart prints on, the page orientation and the
	/// margins. OK keeps them for the rest of the session; the chart's printing reads them here.
	/// </summary>
	public class PrinterSetup : Form
	{
		/// <summary>
		/// US letter, in hundredths of an inch: the page when no printer says otherwise.
		/// </summary>
		private static readonly Size LetterSize = new Size(850, 1100);
		private static string m_printerName = "";
		private static bool m_landscape;
		private static int m_margin = 50;

		private ComboBox m_printerList = new ComboBox();
		private CheckBox m_landscapeCheck = new CheckBox();
		private NumericUpDown m_marginBox = new NumericUpDown();
		private Button m_okButton = new Button();
		private Button m_cancelButton = new Button();

		public PrinterSetup()
		{
			Text = "Printer Setup";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(300, 130);

			m_printerList.Name = "PrinterList";
			m_printerList.DropDownStyle = ComboBoxStyle.DropDownList;
			m_printerList.Location = new Point(90, 10);
			m_printerList.Width = 200;
			foreach (string printer in PrinterSettings.InstalledPrinters)
			{
				m_printerList.Items.Add(printer);
			}
			m_printerList.SelectedItem = m_printerName;
			m_printerList.Enabled = m_printerList.Items.Count > 0;

			m_landscapeCheck.Name = "LandscapeCheck";
			m_landscapeCheck.Text = "Landscape";
			m_landscapeCheck.Location = new Point(90, 40);
			m_landscapeCheck.Checked = m_landscape;

			m_marginBox.Name = "MarginBox";
			m_marginBox.DecimalPlaces = 2;
			m_marginBox.Increment = 0.25M;
			m_marginBox.Maximum = 2;
			m_marginBox.Location = new Point(90, 68);
			m_marginBox.Width = 70;
			m_marginBox.Value = m_margin / 100M;

			m_okButton.Name = "OkButton";
			m_okButton.Text = "OK";
			m_okButton.DialogResult = DialogResult.OK;
			m_okButton.Location = new Point(134, 100);
			m_okButton.Click += delegate
			{
				m_printerName = (string)m_printerList.SelectedItem ?? "";
				m_landscape = m_landscapeCheck.Checked;
				m_margin = (int)(m_marginBox.Value * 100);
			};
			m_cancelButton.Name = "CancelButton";
			m_cancelButton.Text = "Cancel";
			m_cancelButton.DialogResult = DialogResult.Cancel;
			m_cancelButton.Location = new Point(215, 100);
			AcceptButton = m_okButton;
			CancelButton = m_cancelButton;
			Controls.AddRange(new Control[] { Caption("Printer:", 13), m_printerList, Caption("Page:", 44), m_landscapeCheck, Caption("Margins (in):", 71), m_marginBox, m_okButton, m_cancelButton });
		}

		/// <summary>
		/// The whole page in hundredths of an inch: the chosen printer's paper, or US letter when
		/// there is no valid printer, turned for landscape.
		/// </summary>
		public static Rectangle PageBounds
		{
			get
			{
				Size paper = LetterSize;
				PrinterSettings printer = Printer;
				if (printer.IsValid)
				{
					PaperSize size = printer.DefaultPageSettings.PaperSize;
					paper = new Size(size.Width, size.Height);
				}
				return m_landscape ? new Rectangle(0, 0, paper.Height, paper.Width) : new Rectangle(Point.Empty, paper);
			}
		}

		/// <summary>
		/// The page inside the margins.
		/// </summary>
		public static Rectangle MarginBounds
		{
			get
			{
				Rectangle page = PageBounds;
				page.Inflate(-m_margin, -m_margin);
				return page;
			}
		}

		/// <summary>
		/// Gives the document the printer, orientation and margins kept; throws
		/// InvalidPrinterException when there is no such printer.
		/// </summary>
		public static void Apply(PrintDocument document)
		{
			document.PrinterSettings = Printer;
			document.DefaultPageSettings.Landscape = m_landscape;
			document.DefaultPageSettings.Margins = new Margins(m_margin, m_margin, m_margin, m_margin);
		}

		/// <summary>
		/// The chosen printer, or the default one when none was chosen.
		/// </summary>
		private static PrinterSettings Printer
		{
			get
			{
				PrinterSettings printer = new PrinterSettings();
				if (m_printerName.Length > 0)
				{
					printer.PrinterName = m_printerName;
				}
				return printer;
			}
		}

		private static Label Caption(string text, int top)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Location = new Point(10, top);
			return label;
		}
	}
}
