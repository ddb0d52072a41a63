// Stand-in for the commercial WinForms control suite (no package registry serves it): the suite's
// label, a WinForms label that takes its alignment from an appearance and can draw an etched border.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraLabel : Label
	{
		private Appearance m_appearance;
		private UIElementBorderStyle m_borderStyleInner;

		/// <summary>
		/// Aligns the text as the appearance says.
		/// </summary>
		public Appearance Appearance
		{
			get { return m_appearance; }
			set
			{
				m_appearance = value;
				TextAlign = value.TextAlign;
			}
		}

		/// <summary>
		/// Etched draws a sunken border.
		/// </summary>
		public UIElementBorderStyle BorderStyleInner
		{
			get { return m_borderStyleInner; }
			set
			{
				m_borderStyleInner = value;
				BorderStyle = value == UIElementBorderStyle.Etched ? BorderStyle.Fixed3D : BorderStyle.None;
			}
		}
	}
}
