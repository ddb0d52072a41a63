namespace Rallato.Shared.Settings.Chart
{
	/// <summary>
	/// The styles the chart draws teeth in.
	/// </summary>
	public enum EToothSets
	{
		Shaded,
		LightlyShaded,
		ShadedGray,
		Outline,
		ColoredOutline
	}
}
