namespace Rallato.Customizer
{
	/// <summary>
	/// A form whose layouts a LayoutManager keeps.
	/// </summary>
	public interface ILayoutMananger : ICustomizable
	{
		/// <summary>
		/// Shows the user's saved layouts, by name, where they can be applied.
		/// </summary>
		void RefreshMenuItems(string[] layoutNames);

		/// <summary>
		/// Brings the form's contents in line with a layout just applied.
		/// </summary>
		void FinalizeLayout();
	}
}
