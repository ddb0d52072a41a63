// Stand-in for the commercial WinForms control suite (no package registry serves it): the items
// of a value list.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// The items of a ValueList, in the order they were added.
	/// </summary>
	public class ValueListItemsCollection : IEnumerable
	{
		private List<ValueListItem> m_items = new List<ValueListItem>();

		internal List<ValueListItem> Items
		{
			get { return m_items; }
		}

		public void Clear()
		{
			m_items.Clear();
		}

		/// <summary>
		/// Adds an item shown as the value's text.
		/// </summary>
		public ValueListItem Add(object dataValue)
		{
			return Add(dataValue, dataValue.ToString());
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			m_items.Add(item);
			return item;
		}

		public IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}
	}
}
