// Stand-in for the commercial WinForms control suite (no package registry serves it): the properties
// a root tool shares with its instances.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Properties of a root tool, shared by its instances. Changing what an item shows redraws
	/// every item of the tool.
	/// </summary>
	public class SharedProps
	{
		private ToolBase m_tool;
		private string m_caption;
		private string m_toolTipText;
		private bool m_enabled = true;
		private bool m_visible = true;
		private int m_width;
		private AppearancesHolder m_appearancesSmall;
		private AppearancesHolder m_appearancesLarge;

		internal SharedProps(ToolBase tool)
		{
			m_tool = tool;
			m_appearancesSmall = new AppearancesHolder(tool);
			m_appearancesLarge = new AppearancesHolder(tool);
			ShowInCustomizer = true;
		}

		public string Caption
		{
			get { return m_caption; }
			set { m_caption = value; m_tool.Refresh(); }
		}

		public string ToolTipText
		{
			get { return m_toolTipText; }
			set { m_toolTipText = value; m_tool.Refresh(); }
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; m_tool.Refresh(); }
		}

		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; m_tool.Refresh(); }
		}

		/// <summary>
		/// Width of a combo or text box on a strip; 0 keeps its default width.
		/// </summary>
		public int Width
		{
			get { return m_width; }
			set { m_width = value; m_tool.Refresh(); }
		}

		public bool ShowInCustomizer { get; set; }

		public object Tag { get; set; }

		public string Category { get; set; }

		/// <summary>
		/// The small image, shown in menus and on toolbars.
		/// </summary>
		public AppearancesHolder AppearancesSmall
		{
			get { return m_appearancesSmall; }
		}

		public AppearancesHolder AppearancesLarge
		{
			get { return m_appearancesLarge; }
		}
	}
}
