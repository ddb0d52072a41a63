// Stand-in for the commercial WinForms control suite (no package registry serves it): the list of
// values a combo tool drops down.
namespace Infragistics.Win
{
	/// <summary>
	/// Items a combo offers, shown in the order SortStyle gives.
	/// </summary>
	public class ValueList
	{
		private ValueListItemsCollection m_items = new ValueListItemsCollection();

		public ValueListItemsCollection ValueListItems
		{
			get { return m_items; }
		}

		public ValueListSortStyle SortStyle { get; set; }
	}

	public enum ValueListSortStyle
	{
		None,
		Ascending
	}
}
