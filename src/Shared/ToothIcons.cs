namespace Rallato.Shared
{
	/// <summary>
	/// The indicators a chart shows on one tooth position. An empty set shows none.
	/// </summary>
	public class ToothIcons
	{
	}
}
