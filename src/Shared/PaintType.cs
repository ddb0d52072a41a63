namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// The pits and cusps of a tooth that a surface restoration can be painted over.
	/// </summary>
	public enum PaintType
	{
		PAINT_SURF_PIT_MESIAL,
		PAINT_SURF_PIT_MESIOBUCCAL,
		PAINT_SURF_PIT_MESIOLINGUAL,
		PAINT_SURF_PIT_DISTAL,
		PAINT_SURF_PIT_DISTOBUCCAL,
		PAINT_SURF_PIT_DISTOLINGUAL,
		PAINT_SURF_CUSP_MESIOBUCCAL,
		PAINT_SURF_CUSP_MESIOLINGUAL,
		PAINT_SURF_CUSP_DISTOBUCCAL,
		PAINT_SURF_CUSP_DISTOLINGUAL
	}
}
