// Stand-in for the commercial WinForms control suite (no package registry serves it): the tools of
// a toolbars manager, a toolbar or a popup menu.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Tools by key and position. The manager's collection holds the root tools (Add); a toolbar's
	/// or popup menu's holds instances of them (AddTool, InsertTool). Remove takes away the tool
	/// with the given tool's key; from the manager's collection that takes all its instances too.
	/// </summary>
	public class ToolsCollection : IEnumerable
	{
		private List<ToolBase> m_tools = new List<ToolBase>();
		private object m_owner;

		/// <summary>
		/// owner is the manager, a toolbar or a popup menu tool.
		/// </summary>
		internal ToolsCollection(object owner)
		{
			m_owner = owner;
		}

		private UltraToolbarsManager Manager
		{
			get
			{
				UltraToolbar toolbar = m_owner as UltraToolbar;
				if (toolbar != null)
				{
					return toolbar.m_manager;
				}
				PopupMenuTool popup = m_owner as PopupMenuTool;
				return popup != null ? popup.Manager : (UltraToolbarsManager)m_owner;
			}
		}

		public int Count
		{
			get { return m_tools.Count; }
		}

		public ToolBase this[string key]
		{
			get
			{
				int index = IndexOf(key);
				if (index < 0)
				{
					throw new ArgumentException("There is no tool with the key \"" + key + "\".");
				}
				return m_tools[index];
			}
		}

		public ToolBase this[int index]
		{
			get { return m_tools[index]; }
		}

		public ToolBase GetItem(int index)
		{
			return m_tools[index];
		}

		/// <summary>
		/// The position of the tool with this key, or -1.
		/// </summary>
		public int IndexOf(string key)
		{
			return m_tools.FindIndex(delegate(ToolBase tool) { return tool.Key == key; });
		}

		internal int IndexOf(ToolBase tool)
		{
			return m_tools.IndexOf(tool);
		}

		/// <summary>
		/// Adds a root tool to the manager.
		/// </summary>
		public void Add(ToolBase tool)
		{
			tool.m_manager = (UltraToolbarsManager)m_owner;
			tool.m_owner = this;
			m_tools.Add(tool);
		}

		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase tool in tools)
			{
				Add(tool);
			}
		}

		public void Remove(ToolBase tool)
		{
			int index = IndexOf(tool.Key);
			if (index < 0)
			{
				return;
			}
			m_tools[index].m_owner = null;
			m_tools.RemoveAt(index);
			if (m_owner is UltraToolbarsManager)
			{
				Manager.RemoveInstances(tool);
			}
			else
			{
				Manager.RebuildContainer(m_owner);
			}
		}

		/// <summary>
		/// Appends an instance of the manager's tool with this key.
		/// </summary>
		public ToolBase AddTool(string key)
		{
			return InsertTool(m_tools.Count, key);
		}

		public void AddToolRange(string[] keys)
		{
			foreach (string key in keys)
			{
				AddTool(key);
			}
		}

		/// <summary>
		/// Inserts an instance of the manager's tool with this key at index.
		/// </summary>
		public ToolBase InsertTool(int index, string key)
		{
			ToolBase tool = Manager.Tools[key].CreateInstance();
			tool.m_owner = this;
			m_tools.Insert(index, tool);
			Manager.RebuildContainer(m_owner);
			return tool;
		}

		public IEnumerator GetEnumerator()
		{
			return m_tools.GetEnumerator();
		}
	}
}
