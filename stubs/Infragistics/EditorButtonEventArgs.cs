// Stand-in for the commercial WinForms control suite (no package registry serves it): the arguments
// of an editor button's event.
using System;

namespace Infragistics.Win.UltraWinEditors
{
	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

	public class EditorButtonEventArgs : EventArgs
	{
		private EditorButtonBase m_button;

		public EditorButtonEventArgs(EditorButtonBase button)
		{
			m_button = button;
		}

		public EditorButtonBase Button
		{
			get { return m_button; }
		}
	}
}
