using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Rallato.Controls
{
	/// <summary>
	/// Entry of a procedure's surfaces: a text of entries separated by commas, one procedure per
	/// entry ("MOD,DO" posts two), and check boxes whose surfaces Add appends as a new entry.
	/// Letters: M mesial, O occlusal or I incisal, D distal, L lingual, B buccal or F facial,
	/// 5 class five. The posting option splits every entry into one procedure per surface.
	/// </summary>
	public class SurfaceSelectionControl : UserControl
	{
		#region Fields

		private const string SurfaceLetters = "MOIDLBF5";
		/// <summary>
		/// The surface each letter stands for, so that O and I, or B and F, count as one.
		/// </summary>
		private const string SurfaceOfLetter = "MOODLBB5";

		private TextBox m_surfacesTextBox;
		private UltraCheckEditor m_mesial;
		private UltraCheckEditor m_incisal;
		private UltraCheckEditor m_distal;
		private UltraCheckEditor m_lingual;
		private UltraCheckEditor m_facial;
		private UltraCheckEditor m_classFive;
		private GroupBox m_postingGroup;
		private RadioButton m_forOneProc;
		private RadioButton m_forSeparateProcs;
		private bool m_useIncisorSurfaces;

		#endregion

		#region Events

		/// <summary>
		/// A surface check box changed.
		/// </summary>
		public event EventHandler CheckedChangedEvent;

		/// <summary>
		/// The surfaces text changed.
		/// </summary>
		public event EventHandler SurfacesTextChangedEvent;

		/// <summary>
		/// The posting option changed, by the user or by code.
		/// </summary>
		public event ProcPostOptionEventHandler ProcPostOptionChanged;

		#endregion

		#region Constructor

		public SurfaceSelectionControl()
		{
			Label label = new Label();
			label.Text = "Surfaces:";
			label.SetBounds(0, 8, 64, 20);
			m_surfacesTextBox = new TextBox();
			m_surfacesTextBox.CharacterCasing = CharacterCasing.Upper;
			m_surfacesTextBox.SetBounds(64, 6, 136, 20);
			m_surfacesTextBox.TextChanged += delegate(object sender, EventArgs e)
			{
				if (SurfacesTextChangedEvent != null)
				{
					SurfacesTextChangedEvent(this, e);
				}
			};
			Controls.Add(label);
			Controls.Add(m_surfacesTextBox);

			m_mesial = NewCheckEditor("Mesial", 0, 36);
			m_incisal = NewCheckEditor("Occlusal", 0, 60);
			m_distal = NewCheckEditor("Distal", 0, 84);
			m_lingual = NewCheckEditor("Lingual", 104, 36);
			m_facial = NewCheckEditor("Buccal", 104, 60);
			m_classFive = NewCheckEditor("Class 5", 104, 84);

			Button addButton = new Button();
			addButton.Text = "&Add";
			addButton.SetBounds(0, 116, 96, 23);
			addButton.Click += delegate { AddSelectedSurfacesToString(); };
			Controls.Add(addButton);

			m_postingGroup = new GroupBox();
			m_postingGroup.Text = "Post";
			m_postingGroup.SetBounds(0, 144, 208, 54);
			m_forOneProc = NewOption("For &One Procedure", 14);
			m_forSeparateProcs = NewOption("For &Separate Procedures", 32);
			m_forOneProc.Checked = true;
			Controls.Add(m_postingGroup);
		}

		private UltraCheckEditor NewCheckEditor(string caption, int x, int y)
		{
			UltraCheckEditor editor = new UltraCheckEditor();
			editor.Text = caption;
			editor.SetBounds(x, y, 100, 22);
			editor.CheckedChanged += delegate(object sender, EventArgs e)
			{
				if (CheckedChangedEvent != null)
				{
					CheckedChangedEvent(this, e);
				}
			};
			Controls.Add(editor);
			return editor;
		}

		private RadioButton NewOption(string caption, int y)
		{
			RadioButton option = new RadioButton();
			option.Text = caption;
			option.SetBounds(8, y, 196, 18);
			option.CheckedChanged += delegate(object sender, EventArgs e)
			{
				if (((RadioButton)sender).Checked && ProcPostOptionChanged != null)
				{
					ProcPostOptionChanged(this, new ProcPostingOptionChangedEventArgs(ProcedurePostingOption));
				}
			};
			m_postingGroup.Controls.Add(option);
			return option;
		}

		#endregion

		#region Properties

		/// <summary>
		/// True names the surfaces of an incisor (incisal, facial; letters I and F), false those
		/// of a posterior tooth (occlusal, buccal; letters O and B).
		/// </summary>
		public bool UseIncisorSurfaces
		{
			get { return m_useIncisorSurfaces; }
			set
			{
				m_useIncisorSurfaces = value;
				m_incisal.Text = value ? "Incisal" : "Occlusal";
				m_facial.Text = value ? "Facial" : "Buccal";
			}
		}

		public string SurfacesString
		{
			get { return m_surfacesTextBox.Text; }
			set { m_surfacesTextBox.Text = value; }
		}

		/// <summary>
		/// One surfaces text per procedure to post: the entries of the text, then the checked
		/// boxes not yet added, split into single surfaces when posting separately. With no
		/// surface at all it is one empty entry, so the procedure still posts once.
		/// </summary>
		public string[] SurfacesStrings
		{
			get
			{
				List<string> entries = new List<string>(Entries(m_surfacesTextBox.Text));
				string checkedSurfaces = CheckedSurfaces();
				if (checkedSurfaces.Length > 0)
				{
					entries.Add(checkedSurfaces);
				}
				if (ProcedurePostingOption == ProcPostingOption.ForSeparateProcs)
				{
					List<string> single = new List<string>();
					foreach (string entry in entries)
					{
						foreach (char letter in entry)
						{
							if (!single.Contains(letter.ToString()))
							{
								single.Add(letter.ToString());
							}
						}
					}
					entries = single;
				}
				if (entries.Count == 0)
				{
					entries.Add("");
				}
				return entries.ToArray();
			}
		}

		public ProcPostingOption ProcedurePostingOption
		{
			get { return m_forSeparateProcs.Checked ? ProcPostingOption.ForSeparateProcs : ProcPostingOption.ForOneProc; }
			set
			{
				if (value == ProcPostingOption.ForSeparateProcs)
				{
					m_forSeparateProcs.Checked = true;
				}
				else
				{
					m_forOneProc.Checked = true;
				}
			}
		}

		public bool ShowProcPostingOptions
		{
			get { return m_postingGroup.Visible; }
			set { m_postingGroup.Visible = value; }
		}

		public UltraCheckEditor MesialCheckEditor
		{
			get { return m_mesial; }
		}

		/// <summary>
		/// The incisal box on an incisor, the occlusal box otherwise.
		/// </summary>
		public UltraCheckEditor IncisalCheckEditor
		{
			get { return m_incisal; }
		}

		public UltraCheckEditor DistalCheckEditor
		{
			get { return m_distal; }
		}

		public UltraCheckEditor LingualCheckEditor
		{
			get { return m_lingual; }
		}

		/// <summary>
		/// The facial box on an incisor, the buccal box otherwise.
		/// </summary>
		public UltraCheckEditor FacialCheckEditor
		{
			get { return m_facial; }
		}

		public UltraCheckEditor ClassFiveCheckEditor
		{
			get { return m_classFive; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Appends the checked surfaces to the text as a new entry and clears the boxes.
		/// </summary>
		public void AddSelectedSurfacesToString()
		{
			string checkedSurfaces = CheckedSurfaces();
			if (checkedSurfaces.Length == 0)
			{
				return;
			}
			List<string> entries = new List<string>(Entries(m_surfacesTextBox.Text));
			entries.Add(checkedSurfaces);
			m_surfacesTextBox.Text = string.Join(",", entries.ToArray());
			foreach (UltraCheckEditor editor in new UltraCheckEditor[] { m_mesial, m_incisal, m_distal, m_lingual, m_facial, m_classFive })
			{
				editor.Checked = false;
			}
		}

		/// <summary>
		/// True when every entry of the text holds only surface letters, each surface once.
		/// Otherwise the user is told, the entry is selected and false is returned.
		/// </summary>
		public bool ValidateSurfaceString()
		{
			foreach (string entry in Entries(m_surfacesTextBox.Text))
			{
				string surfaces = "";
				foreach (char letter in entry)
				{
					int index = SurfaceLetters.IndexOf(letter);
					if (index < 0 || surfaces.IndexOf(SurfaceOfLetter[index]) >= 0)
					{
						m_surfacesTextBox.Focus();
						m_surfacesTextBox.Select(m_surfacesTextBox.Text.IndexOf(entry), entry.Length);
						RallatoMessageBox.Show("\"" + entry + "\" is not a valid set of surfaces.\nUse M, O, I, D, L, B, F and 5, each surface once.",
							"Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					surfaces += SurfaceOfLetter[index];
				}
			}
			return true;
		}

		private static string[] Entries(string text)
		{
			return text.ToUpperInvariant().Split(new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// The letters of the checked boxes, in the order M, O/I, D, B/F, L, 5.
		/// </summary>
		private string CheckedSurfaces()
		{
			string surfaces = "";
			surfaces += m_mesial.Checked ? "M" : "";
			surfaces += m_incisal.Checked ? (m_useIncisorSurfaces ? "I" : "O") : "";
			surfaces += m_distal.Checked ? "D" : "";
			surfaces += m_facial.Checked ? (m_useIncisorSurfaces ? "F" : "B") : "";
			surfaces += m_lingual.Checked ? "L" : "";
			surfaces += m_classFive.Checked ? "5" : "";
			return surfaces;
		}

		#endregion
	}
}
