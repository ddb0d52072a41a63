// Stand-in for the commercial WinForms control suite (no package registry serves it): the editor
// behind a suite edit control, as its editor buttons see it.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The editing side of an edit control: the text being edited.
	/// </summary>
	public class EmbeddableEditorBase
	{
		private Control m_owner;

		internal EmbeddableEditorBase(Control owner)
		{
			m_owner = owner;
		}

		public string CurrentEditText
		{
			get { return m_owner.Text; }
		}
	}
}
