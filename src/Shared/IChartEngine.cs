using Rallato.POAssist.Progress.Mouth;

namespace Rallato.Shared
{
	/// <summary>
	/// Raised with the tooth positions (1–32) selected after a change.
	/// </summary>
	public delegate void SelectionChangedHandler(short[] selection);

	/// <summary>
	/// Raised when a tooth is right-clicked.
	/// </summary>
	public delegate void ToothRightClickHandler(ToothRightClickedEventArg e);

	/// <summary>
	/// A graphic chart of the teeth: a UserControl that paints a mouth state and lets the user
	/// select tooth positions (1–32).
	/// </summary>
	public interface IChartEngine
	{
		/// <summary>
		/// Raised on each change of the selection, by the user or through SelectedToothPositions.
		/// </summary>
		event SelectionChangedHandler SelectionChanged;

		/// <summary>
		/// Raised on a right click on a tooth while RightClickEnabled.
		/// </summary>
		event ToothRightClickHandler ToothRightClicked;

		/// <summary>
		/// The selected positions, never null; setting null clears the selection.
		/// </summary>
		short[] SelectedToothPositions { get; set; }

		/// <summary>
		/// Whether clicks select teeth.
		/// </summary>
		bool SelectionEnabled { get; set; }

		bool RightClickEnabled { get; set; }

		/// <summary>
		/// The state painted; the chart repaints whenever it changes.
		/// </summary>
		MouthState Mouth { get; set; }

		EChartViewFlavor ChartView { get; set; }

		EEngineFlavor EngineMode { get; set; }

		void SetToothIcons(ToothIcons[] icons);
	}
}
