namespace Rallato.Shared
{
	/// <summary>
	/// The teeth the graphic chart shows: the whole mouth, an arch, a quadrant, or the patient's
	/// left (RGCLeftArch) or right (RGCRightArch) side.
	/// </summary>
	public enum EChartViewFlavor
	{
		Whole,
		UpperArch,
		LowerArch,
		UpperLeftQuadrant,
		UpperRightQuadrant,
		LowerLeftQuadrant,
		LowerRightQuadrant,
		RGCLeftArch,
		RGCRightArch
	}
}
