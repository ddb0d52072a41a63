namespace Rallato.Shared
{
	/// <summary>
	/// The engines the graphic chart is drawn by. The 2D teeth engine is not 0,
	/// so a chart form that has no engine yet differs from one showing 2D teeth.
	/// </summary>
	public enum EEngineFlavor
	{
		EngineFlavor2D = 1,
		EngineFlavor3D = 2,
		EngineClin3D = 3,
		ArchGraphic = 4,
		MouthGraphic = 5
	}
}
