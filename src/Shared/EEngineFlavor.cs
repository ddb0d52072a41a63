namespace Rallato.Shared
{
	/// <summary>
	/// The engines the graphic chart is drawn by. The 2D teeth engine goes by five names; it is
	/// not 0, so a chart form that has no engine yet differs from one showing 2D teeth.
	/// </summary>
	public enum EEngineFlavor
	{
		TwoD = 1,
		_2D = TwoD,
		_2DTeeth = TwoD,
		Flavor2D = TwoD,
		EngineFlavor2D = TwoD,
		EngineFlavor3D = 2,
		EngineClin3D = 3,
		ArchGraphic = 4,
		MouthGraphic = 5
	}
}
