namespace Rallato.Customizer
{
	/// <summary>
	/// The kinds of customization.
	/// </summary>
	public enum ECustomizationType
	{
		/// <summary>
		/// A patient's: the toolbars' visibility and the panes.
		/// </summary>
		PatientCust,
		/// <summary>
		/// A saved layout: the toolbars and the panes.
		/// </summary>
		EOnlyLayout,
		/// <summary>
		/// All a form keeps: its place, its options, the toolbars and the panes.
		/// </summary>
		LayoutChart
	}
}
