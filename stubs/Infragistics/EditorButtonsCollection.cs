// Stand-in for the commercial WinForms control suite (no package registry serves it): the buttons
// of a suite text editor.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Editor buttons by key. Each added button shows as a small button docked at the editor's
	/// right edge.
	/// </summary>
	public class EditorButtonsCollection
	{
		private UltraTextEditor m_owner;
		private List<EditorButtonBase> m_buttons = new List<EditorButtonBase>();

		internal EditorButtonsCollection(UltraTextEditor owner)
		{
			m_owner = owner;
		}

		public void Add(EditorButtonBase button)
		{
			button.m_owner = m_owner;
			m_buttons.Add(button);
			Button ui = new Button();
			ui.Text = "\u25BC";
			ui.Width = 18;
			ui.Dock = DockStyle.Right;
			ui.Cursor = Cursors.Default;
			ui.Click += delegate { button.Press(); };
			m_owner.Controls.Add(ui);
		}

		/// <summary>
		/// The button with this key, or null.
		/// </summary>
		public EditorButtonBase this[string key]
		{
			get { return m_buttons.Find(delegate(EditorButtonBase b) { return b.Key == key; }); }
		}
	}
}
