namespace Rallato.Shared.Settings.Chart
{
	/// <summary>
	/// How the chart fills its background with the inner colour.
	/// </summary>
	public enum EBackgroundStyle
	{
		Solid,
		Gradient
	}
}
