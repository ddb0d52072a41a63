// Stand-in for the commercial WinForms control suite (no package registry serves it): the suite's
// text editor: a WinForms text box with optional editor buttons at its right edge.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A text box whose ButtonsRight show at its right edge. Leaving it ends the edit.
	/// </summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private EditorButtonsCollection m_buttonsRight;
		private EmbeddableEditorBase m_editor;

		public UltraTextEditor()
		{
			m_editor = new EmbeddableEditorBase(this);
			m_buttonsRight = new EditorButtonsCollection(this);
		}

		public EditorButtonsCollection ButtonsRight
		{
			get { return m_buttonsRight; }
		}

		internal EmbeddableEditorBase Editor
		{
			get { return m_editor; }
		}

		/// <summary>
		/// Raised when focus leaves the editor.
		/// </summary>
		public event EventHandler AfterExitEditMode;

		/// <summary>
		/// Raised when a drop-down button's drop-down has closed.
		/// </summary>
		public event EditorButtonEventHandler AfterEditorButtonCloseUp;

		/// <summary>
		/// Raised before a drop-down button's drop-down opens.
		/// </summary>
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown;

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			if (AfterExitEditMode != null)
			{
				AfterExitEditMode(this, e);
			}
		}

		internal void OnBeforeDropDown(EditorButtonBase button)
		{
			if (BeforeEditorButtonDropDown != null)
			{
				BeforeEditorButtonDropDown(this, new BeforeEditorButtonDropDownEventArgs(button));
			}
		}

		internal void OnAfterCloseUp(EditorButtonBase button)
		{
			if (AfterEditorButtonCloseUp != null)
			{
				AfterEditorButtonCloseUp(this, new EditorButtonEventArgs(button));
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
