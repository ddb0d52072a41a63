// Stand-in for the commercial WinForms control suite (no package registry serves it): the appearance
// a tool takes in one image size.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Holds a tool's appearance; a change of its image redraws the tool.
	/// </summary>
	public class AppearancesHolder
	{
		private ToolBase m_tool;
		private Appearance m_appearance;

		internal AppearancesHolder(ToolBase tool)
		{
			m_tool = tool;
			Appearance = new Appearance();
		}

		public Appearance Appearance
		{
			get { return m_appearance; }
			set
			{
				m_appearance = value;
				value.Changed += delegate { m_tool.Refresh(); };
				m_tool.Refresh();
			}
		}
	}
}
