// Stand-in for the commercial WinForms control suite (no package registry serves it): a tool of
// a toolbars manager (button, state button, menu, combo, ...), shown as WinForms tool strip items.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool. The manager's Tools hold the root tools; toolbars and popup menus hold instances of
	/// them, which share the root's SharedProps and state. Each instance is shown by a tool strip
	/// item whose Tag is the instance.
	/// </summary>
	public abstract class ToolBase
	{
		private string m_key;
		private SharedProps m_sharedProps;
		private InstanceProps m_instanceProps = new InstanceProps();
		private ToolBase m_root;
		internal ToolsCollection m_owner;
		internal UltraToolbarsManager m_manager;

		protected ToolBase(string key)
		{
			m_key = key;
			m_sharedProps = new SharedProps(this);
		}

		public string Key
		{
			get { return m_key; }
		}

		/// <summary>
		/// The properties shared by the root tool and all its instances.
		/// </summary>
		public SharedProps SharedProps
		{
			get { return m_sharedProps; }
		}

		/// <summary>
		/// The properties of this instance alone.
		/// </summary>
		public InstanceProps InstanceProps
		{
			get { return m_instanceProps; }
		}

		/// <summary>
		/// The tool's position in the collection holding it, or -1.
		/// </summary>
		public int Index
		{
			get { return m_owner == null ? -1 : m_owner.IndexOf(this); }
		}

		internal ToolBase Root
		{
			get { return m_root ?? this; }
		}

		internal UltraToolbarsManager Manager
		{
			get { return Root.m_manager; }
		}

		internal ToolBase CreateInstance()
		{
			ToolBase instance = (ToolBase)MemberwiseClone();
			instance.m_root = Root;
			instance.m_owner = null;
			instance.m_instanceProps = new InstanceProps();
			return instance;
		}

		/// <summary>
		/// A new item showing the tool in a menu or on a toolbar.
		/// </summary>
		internal virtual ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Click += delegate { Manager.ClickTool(this); };
			return item;
		}

		/// <summary>
		/// Shows the tool's current state on its item.
		/// </summary>
		internal virtual void Apply(ToolStripItem item)
		{
			item.Text = SharedProps.Caption;
			item.ToolTipText = SharedProps.ToolTipText;
			item.Enabled = SharedProps.Enabled;
			item.Available = SharedProps.Visible;
			item.Image = SharedProps.AppearancesSmall.Appearance.Image;
		}

		/// <summary>
		/// What clicking the tool does: raise ToolClick.
		/// </summary>
		internal virtual void Click()
		{
			Manager.RaiseToolClick(this);
		}

		/// <summary>
		/// Shows a change of the tool's state on the items of all its instances.
		/// </summary>
		internal void Refresh()
		{
			if (Manager != null)
			{
				Manager.RefreshTool(Root, null);
			}
		}
	}
}
