using System;

namespace Rallato.POAssist.Progress.Items
{
	/// <summary>
	/// What a progress item is; the progress filter's view settings go by it.
	/// </summary>
	public enum EProgressItemKind
	{
		Procedure,
		Condition,
		Exam,
		ProcedureNote,
		ClinicalNote,
		Referral
	}

	/// <summary>
	/// A tooth's surfaces, one bit each. Occlusal stands for incisal too, Facial for buccal.
	/// </summary>
	[Flags]
	public enum ESurfaces
	{
		None = 0,
		Mesial = 0x1,
		Occlusal = 0x2,
		Distal = 0x4,
		Lingual = 0x8,
		Facial = 0x10,
		ClassFive = 0x20
	}
}
