// Stand-in for the commercial WinForms control suite (no package registry serves it): the control
// panes of a dock manager.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinDock
{
	public class DockableControlPanesCollection : IEnumerable
	{
		private List<DockableControlPane> m_panes;

		internal DockableControlPanesCollection(List<DockableControlPane> panes)
		{
			m_panes = panes;
		}

		public bool Exists(string key)
		{
			return m_panes.Exists(delegate(DockableControlPane pane) { return pane.Key == key; });
		}

		public DockableControlPane this[string key]
		{
			get
			{
				DockableControlPane found = m_panes.Find(delegate(DockableControlPane pane) { return pane.Key == key; });
				if (found == null)
				{
					throw new ArgumentException("There is no pane with the key \"" + key + "\".");
				}
				return found;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_panes.GetEnumerator();
		}
	}
}
