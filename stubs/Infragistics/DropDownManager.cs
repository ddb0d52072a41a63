// Stand-in for the commercial WinForms control suite (no package registry serves it): the record of
// the drop-down a suite control has open.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Knows the drop-down last opened and the object that opened it. At most one is open, as a
	/// drop-down closes when focus leaves it.
	/// </summary>
	public static class DropDownManager
	{
		private static ToolStripDropDown m_dropDown;
		private static object m_owner;

		/// <summary>
		/// Records the drop-down owner opens.
		/// </summary>
		internal static void Register(ToolStripDropDown dropDown, object owner)
		{
			m_dropDown = dropDown;
			m_owner = owner;
		}

		/// <summary>
		/// Whether a drop-down opened by owner is open; a null owner asks about any drop-down.
		/// </summary>
		public static bool IsDroppedDown(object owner)
		{
			return m_dropDown != null && m_dropDown.Visible && (owner == null || owner == m_owner);
		}

		public static void CloseDropDown(object owner)
		{
			if (IsDroppedDown(owner))
			{
				m_dropDown.Close();
			}
		}
	}
}
