// Stand-in for the commercial WinForms control suite (no package registry serves it): a button
// of a suite text editor.
namespace Infragistics.Win.UltraWinEditors
{
	public abstract class EditorButtonBase
	{
		internal UltraTextEditor m_owner;

		public string Key { get; set; }

		/// <summary>
		/// The editor of the text box the button belongs to.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return m_owner.Editor; }
		}

		/// <summary>
		/// Does what pressing the button does.
		/// </summary>
		internal abstract void Press();
	}
}
