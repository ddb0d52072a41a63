namespace Rallato.Shared.Settings.Chart
{
	/// <summary>
	/// How tooth numbers are shown: universal (1-32, A-T) or FDI (11-48, 51-85).
	/// </summary>
	public enum ENumberSystem
	{
		Universal,
		FDI
	}
}
