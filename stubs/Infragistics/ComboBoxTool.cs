// Stand-in for the commercial WinForms control suite (no package registry serves it): a combo box
// tool, a combo box on a toolbar dropping down its value list.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A combo box on a strip. Its text is the TextBoxTool text; the selected item is the first
	/// value-list item showing that text. Picking an item sets the text and raises
	/// ToolValueChanged; closing the list raises AfterToolCloseup.
	/// </summary>
	public class ComboBoxTool : TextBoxTool
	{
		private ValueList m_valueList = new ValueList();
		private ComboBoxStyle m_dropDownStyle = ComboBoxStyle.DropDown;

		public ComboBoxTool(string key) : base(key)
		{
		}

		public event ToolDropdownEventHandler AfterToolCloseup;

		/// <summary>
		/// DropDownList allows only the list's items; DropDown also takes typed text.
		/// </summary>
		public ComboBoxStyle DropDownStyle
		{
			get { return ((ComboBoxTool)Root).m_dropDownStyle; }
			set { ((ComboBoxTool)Root).m_dropDownStyle = value; }
		}

		public ValueList ValueList
		{
			get { return ((ComboBoxTool)Root).m_valueList; }
			set
			{
				((ComboBoxTool)Root).m_valueList = value;
				Refresh();
			}
		}

		public object SelectedItem
		{
			get { return Items.Find(delegate(ValueListItem item) { return item.DisplayText == Text; }); }
			set
			{
				ValueListItem item = value as ValueListItem;
				Text = item == null ? "" : item.DisplayText;
			}
		}

		/// <summary>
		/// The selected item's position in the value list, or -1.
		/// </summary>
		public int SelectedIndex
		{
			get { return Items.IndexOf((ValueListItem)SelectedItem); }
			set { SelectedItem = value < 0 ? null : Items[value]; }
		}

		/// <summary>
		/// The selected item's data value, or null.
		/// </summary>
		public object Value
		{
			get
			{
				ValueListItem item = (ValueListItem)SelectedItem;
				return item == null ? null : item.DataValue;
			}
			set { SelectedItem = Items.Find(delegate(ValueListItem item) { return Equals(item.DataValue, value); }); }
		}

		private List<ValueListItem> Items
		{
			get { return ValueList.ValueListItems.Items; }
		}

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripComboBox item = new ToolStripComboBox();
			item.DropDownStyle = DropDownStyle;
			item.DropDown += delegate { Apply(item); };
			item.SelectedIndexChanged += delegate { OnTyped(item); };
			item.DropDownClosed += delegate
			{
				ComboBoxTool root = (ComboBoxTool)Root;
				if (root.AfterToolCloseup != null)
				{
					root.AfterToolCloseup(root, new ToolDropdownEventArgs());
				}
			};
			Wire(item);
			return item;
		}

		/// <summary>
		/// Lists the value list's items (sorted when it asks for it) and shows the text.
		/// </summary>
		internal override void ApplyText(ToolStripItem item)
		{
			ToolStripComboBox combo = (ToolStripComboBox)item;
			List<ValueListItem> items = new List<ValueListItem>(Items);
			if (ValueList.SortStyle == ValueListSortStyle.Ascending)
			{
				items.Sort(delegate(ValueListItem a, ValueListItem b) { return string.CompareOrdinal(a.DisplayText, b.DisplayText); });
			}
			combo.Items.Clear();
			combo.Items.AddRange(items.ToArray());
			combo.MaxLength = MaxLength;
			combo.SelectedItem = SelectedItem;
			if (DropDownStyle != ComboBoxStyle.DropDownList)
			{
				combo.Text = Text;
			}
		}
	}
}
