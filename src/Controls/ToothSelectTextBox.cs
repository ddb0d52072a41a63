using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;

namespace Rallato.Controls.ToothSelectTextBox
{
	/// <summary>
	/// Entry of teeth as text: one box taking teeth, ranges and lists ("3", "3-6", "3,5,7",
	/// "A-E"), or two boxes giving the two ends of one range. Numbers follow ToothNationality:
	/// "international" reads FDI numbers (11-48, primary 51-85), anything else universal numbers
	/// (1-32, primary A-T).
	/// </summary>
	public class ToothSelectTextBox : UserControl
	{
		#region Fields

		private RichTextBox m_singleBox;
		private RichTextBox m_leftBox;
		private RichTextBox m_rightBox;
		private Label m_dashLabel;
		private RichTextBox m_activeBox;
		private bool m_splitTextBox;
		private string m_toothNationality = "US";

		#endregion

		#region Constructor

		public ToothSelectTextBox()
		{
			m_singleBox = NewBox();
			m_leftBox = NewBox();
			m_rightBox = NewBox();
			m_dashLabel = new Label();
			m_dashLabel.Text = "-";
			m_dashLabel.TextAlign = ContentAlignment.MiddleCenter;
			Controls.AddRange(new Control[] { m_singleBox, m_leftBox, m_dashLabel, m_rightBox });
			SplitTextBox = false;
		}

		private RichTextBox NewBox()
		{
			RichTextBox box = new RichTextBox();
			box.Multiline = false;
			box.ScrollBars = RichTextBoxScrollBars.None;
			box.Enter += delegate(object sender, EventArgs e) { m_activeBox = (RichTextBox)sender; };
			return box;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The patient's mouth the entry refers to; kept for the dialogs that set it.
		/// </summary>
		public MouthState LivePatientMouth { get; set; }

		/// <summary>
		/// True shows the from and to boxes of one range, false the single box.
		/// </summary>
		public bool SplitTextBox
		{
			get { return m_splitTextBox; }
			set
			{
				m_splitTextBox = value;
				m_singleBox.Visible = !value;
				m_leftBox.Visible = value;
				m_dashLabel.Visible = value;
				m_rightBox.Visible = value;
				m_activeBox = null;
			}
		}

		/// <summary>
		/// "international" (any case) for FDI numbers; any other value for universal numbers.
		/// </summary>
		public string ToothNationality
		{
			get { return m_toothNationality; }
			set { m_toothNationality = value; }
		}

		public string ToothSelectionTextboxText
		{
			get { return m_singleBox.Text; }
			set { m_singleBox.Text = value; }
		}

		public string ToothSelectionTextboxSplitLeftText
		{
			get { return m_leftBox.Text; }
			set { m_leftBox.Text = value; }
		}

		public string ToothSelectionTextboxSplitRightText
		{
			get { return m_rightBox.Text; }
			set { m_rightBox.Text = value; }
		}

		/// <summary>
		/// The teeth entered, in the order given, each once. Any part that is not a tooth of the
		/// numbering in use, or a range whose ends are not both permanent or both primary, gives
		/// an empty array.
		/// </summary>
		public ERallatoToothNumber[] GetTeeth
		{
			get
			{
				if (m_splitTextBox)
				{
					return ParseTeeth(m_leftBox.Text.Trim() + "-" + m_rightBox.Text.Trim());
				}
				return ParseTeeth(m_singleBox.Text);
			}
		}

		#endregion

		#region Caret

		public void ToothSelectionTextboxCarrot(int position)
		{
			PlaceCaret(m_singleBox, position);
		}

		public void ToothSelectionTextboxSplitLeftCarrot(int position)
		{
			PlaceCaret(m_leftBox, position);
		}

		public void ToothSelectionTextboxSplitRightCarrot(int position)
		{
			PlaceCaret(m_rightBox, position);
		}

		/// <summary>
		/// The box of the current mode that last took the caret, or null when none has.
		/// </summary>
		public RichTextBox ToothSelectionActiveTextbox()
		{
			return m_activeBox;
		}

		/// <summary>
		/// Makes the box active with the caret at the position; a negative or too large position
		/// puts it at the end.
		/// </summary>
		private void PlaceCaret(RichTextBox box, int position)
		{
			m_activeBox = box;
			box.Focus();
			box.SelectionStart = (position < 0 || position > box.TextLength) ? box.TextLength : position;
			box.SelectionLength = 0;
		}

		#endregion

		#region Parsing

		private ERallatoToothNumber[] ParseTeeth(string text)
		{
			List<ERallatoToothNumber> teeth = new List<ERallatoToothNumber>();
			foreach (string part in text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] ends = part.Split('-');
				ERallatoToothNumber first = ParseTooth(ends[0]);
				ERallatoToothNumber last = ends.Length == 2 ? ParseTooth(ends[1]) : first;
				if (ends.Length > 2 || first == ERallatoToothNumber.None || last == ERallatoToothNumber.None
					|| MouthFilter.IsPrimary(first) != MouthFilter.IsPrimary(last))
				{
					return new ERallatoToothNumber[0];
				}
				int step = last >= first ? 1 : -1;
				for (int tooth = (int)first; tooth != (int)last + step; tooth += step)
				{
					if (!teeth.Contains((ERallatoToothNumber)tooth))
					{
						teeth.Add((ERallatoToothNumber)tooth);
					}
				}
			}
			return teeth.ToArray();
		}

		/// <summary>
		/// The tooth the text names in the box's numbering, or None.
		/// </summary>
		private ERallatoToothNumber ParseTooth(string text)
		{
			EToothNumberingSystem numbering = m_toothNationality.Equals("INTERNATIONAL", StringComparison.OrdinalIgnoreCase)
				? EToothNumberingSystem.FDI : EToothNumberingSystem.UniversalNumbering;
			for (ERallatoToothNumber tooth = ERallatoToothNumber.Tooth1; tooth <= ERallatoToothNumber.ToothT; tooth++)
			{
				if (string.Equals(MouthFilter.GetToothString(tooth, numbering), text.Trim(), StringComparison.OrdinalIgnoreCase))
				{
					return tooth;
				}
			}
			return ERallatoToothNumber.None;
		}

		#endregion

		#region Layout

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutBoxes();
		}

		private void LayoutBoxes()
		{
			int half = (Width - 10) / 2;
			m_singleBox.SetBounds(0, 0, Width, Height);
			m_leftBox.SetBounds(0, 0, half, Height);
			m_dashLabel.SetBounds(half, 0, 10, Height);
			m_rightBox.SetBounds(half + 10, 0, Width - half - 10, Height);
		}

		#endregion
	}
}
