// Stand-in for the commercial WinForms control suite (no package registry serves it): the toolbars
// of a toolbars manager.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Toolbars by key. Adding or removing one raises the manager's ToolbarModified (ItemAdded,
	/// ItemRemoved).
	/// </summary>
	public class UltraToolbarsCollection : IEnumerable
	{
		private UltraToolbarsManager m_manager;
		private List<UltraToolbar> m_toolbars = new List<UltraToolbar>();

		internal UltraToolbarsCollection(UltraToolbarsManager manager)
		{
			m_manager = manager;
		}

		public UltraToolbar this[string key]
		{
			get
			{
				UltraToolbar toolbar = m_toolbars.Find(delegate(UltraToolbar t) { return t.Key == key; });
				if (toolbar == null)
				{
					throw new ArgumentException("There is no toolbar with the key \"" + key + "\".");
				}
				return toolbar;
			}
		}

		public void Add(UltraToolbar toolbar)
		{
			toolbar.m_manager = m_manager;
			m_toolbars.Add(toolbar);
			if (m_manager.IsBuilt)
			{
				toolbar.Build();
			}
			m_manager.OnToolbarModified(toolbar, ToolbarChangeType.ItemAdded);
		}

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar toolbar in toolbars)
			{
				Add(toolbar);
			}
		}

		public void Remove(UltraToolbar toolbar)
		{
			m_toolbars.Remove(toolbar);
			toolbar.Destroy();
			m_manager.OnToolbarModified(toolbar, ToolbarChangeType.ItemRemoved);
		}

		public IEnumerator GetEnumerator()
		{
			return m_toolbars.GetEnumerator();
		}
	}
}
