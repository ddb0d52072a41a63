using System;

namespace Rallato.PORep.Progress
{
	/// <summary>
	/// The cusps and pits a surface restoration covers, one bit each, so they combine and toggle.
	/// </summary>
	[Flags]
	public enum SurfaceRestorationFlags
	{
		None = 0,
		PitMesial = 0x1,
		PitMesiobuccal = 0x2,
		PitMesiolingual = 0x4,
		PitDistal = 0x8,
		PitDistobuccal = 0x10,
		PitDistolingual = 0x20,
		CuspMesiobuccal = 0x40,
		CuspMesiolingual = 0x80,
		CuspDistobuccal = 0x100,
		CuspDistolingual = 0x200
	}
}
