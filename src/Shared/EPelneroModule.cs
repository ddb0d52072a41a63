namespace Rallato.Common
{
	/// <summary>
	/// The suite's modules.
	/// </summary>
	public enum EPelneroModule
	{
		Chart
	}
}
