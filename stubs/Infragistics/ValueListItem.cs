// Stand-in for the commercial WinForms control suite (no package registry serves it): one value
// of a value list with its display text.
namespace Infragistics.Win
{
	public class ValueListItem
	{
		private object m_dataValue;
		private string m_displayText;

		internal ValueListItem(object dataValue, string displayText)
		{
			m_dataValue = dataValue;
			m_displayText = displayText;
		}

		public object DataValue
		{
			get { return m_dataValue; }
		}

		public string DisplayText
		{
			get { return m_displayText; }
		}

		/// <summary>
		/// The display text, which is what a combo box shows for the item.
		/// </summary>
		public override string ToString()
		{
			return m_displayText;
		}
	}
}
