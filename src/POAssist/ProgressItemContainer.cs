using System;
using System.Collections.Generic;
using Rallato.PORep;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.POAssist.Progress.Items
{
	/// <summary>
	/// A progress item that is not a procedure (condition, exam, procedure note, clinical note,
	/// referral), and the base of ProcedureContainer. A new one (e.g. a clinical note) is made
	/// with the kind, filled in and given to ProgressItems.Add.
	/// </summary>
	public class ProgressItemContainer : IProgressItemContainer
	{
		private static readonly string[] QuadrantNames = { "", "UR", "UL", "LL", "LR" };
		private ProgressItemRecord m_record;

		/// <summary>
		/// A new item of the kind, dated now; conditions get the Condition status, the others
		/// Completed.
		/// </summary>
		public ProgressItemContainer(EProgressItemKind kind)
			: this(new ProgressItemRecord())
		{
			m_record.Kind = kind;
			m_record.Date = DateTime.Now;
			m_record.Status = kind == EProgressItemKind.Condition ? EChartStatus.Condition : EChartStatus.Completed;
		}

		internal ProgressItemContainer(ProgressItemRecord record)
		{
			m_record = record;
		}

		internal ProgressItemRecord Record
		{
			get { return m_record; }
		}

		public int ItemId
		{
			get { return m_record.ItemId; }
		}

		public EProgressItemKind Kind
		{
			get { return m_record.Kind; }
		}

		public DateTime Date
		{
			get { return m_record.Date; }
			set { m_record.Date = value; }
		}

		public ERallatoToothNumber[] AffectedTeeth
		{
			get { return m_record.Teeth; }
			set { m_record.Teeth = value ?? new ERallatoToothNumber[0]; }
		}

		public string ToothString
		{
			get
			{
				if (m_record.Area != 0)
				{
					ProcedureCodeRecord code = ProcedureCode;
					return code != null && code.TreatmentArea == EProcedureTreatmentArea.Sextant ? "S" + m_record.Area : QuadrantNames[m_record.Area];
				}
				ERallatoToothNumber[] teeth = AffectedTeeth;
				bool consecutive = teeth.Length > 2;
				for (int i = 1; i < teeth.Length; i++)
				{
					consecutive &= teeth[i] == teeth[i - 1] + 1;
				}
				if (consecutive)
				{
					return MouthFilter.GetToothString(teeth[0]) + "-" + MouthFilter.GetToothString(teeth[teeth.Length - 1]);
				}
				List<string> names = new List<string>();
				foreach (ERallatoToothNumber tooth in teeth)
				{
					names.Add(MouthFilter.GetToothString(tooth));
				}
				return String.Join(",", names.ToArray());
			}
		}

		public string Surface
		{
			get { return m_record.Surface ?? ""; }
		}

		public ESurfaces Surfaces
		{
			get { return ParseSurfaces(Surface); }
		}

		public ProcedureCodeRecord ProcedureCode
		{
			get { return m_record.CodeId == 0 ? null : RallatoSysCache.ProcedureCodes.LookUpById(m_record.CodeId); }
		}

		/// <summary>
		/// The code's id; 0 for none.
		/// </summary>
		public int CodeId
		{
			get { return m_record.CodeId; }
			set { m_record.CodeId = value; }
		}

		public string AdaCode
		{
			get
			{
				ProcedureCodeRecord code = ProcedureCode;
				return code != null ? code.ADACode : "";
			}
		}

		/// <summary>
		/// The code's description; for an item without a code, what kind of item it is.
		/// </summary>
		public string Description
		{
			get
			{
				ProcedureCodeRecord code = ProcedureCode;
				if (code != null)
				{
					return code.Description;
				}
				switch (Kind)
				{
					case EProgressItemKind.ProcedureNote:
						return "Procedure Note";
					case EProgressItemKind.ClinicalNote:
						return "Clinical Note";
					default:
						return Kind.ToString();
				}
			}
		}

		public EChartStatus ChartStatus
		{
			get { return m_record.Status; }
		}

		public string StatusString
		{
			get
			{
				switch (m_record.Status)
				{
					case EChartStatus.TreatmentPlanned:
					case EChartStatus.TreatmentPlannedByDefault:
						return "TP";
					case EChartStatus.TreatmentProposedByDefault:
						return "Prop";
					case EChartStatus.Completed:
						return "C";
					case EChartStatus.ExistingCurrent:
						return "E";
					case EChartStatus.ExistingOther:
						return "EO";
					case EChartStatus.Condition:
						return "Cond";
					case EChartStatus.Estimate:
						return "Est";
					case EChartStatus.Referred:
						return "R";
					default:
						return "";
				}
			}
		}

		public string ProviderId
		{
			get { return m_record.ProviderId; }
			set { m_record.ProviderId = value; }
		}

		public string Note
		{
			get { return m_record.Note; }
			set { m_record.Note = value; }
		}

		public bool IsInvalid
		{
			get { return m_record.Invalid; }
			set { m_record.Invalid = value; }
		}

		/// <summary>
		/// Treatment planned, planned or proposed by default, or estimated.
		/// </summary>
		public static bool IsTreatmentPlanned(EChartStatus status)
		{
			return status == EChartStatus.TreatmentPlanned || status == EChartStatus.TreatmentPlannedByDefault || status == EChartStatus.TreatmentProposedByDefault || status == EChartStatus.Estimate;
		}

		/// <summary>
		/// Existing, existing other or referred.
		/// </summary>
		public static bool IsExisting(EChartStatus status)
		{
			return status == EChartStatus.ExistingCurrent || status == EChartStatus.ExistingOther || status == EChartStatus.Referred;
		}

		/// <summary>
		/// The surfaces a surface string names: M, O or I, D, L, B or F, and 5 or V for class five;
		/// other letters are left out.
		/// </summary>
		public static ESurfaces ParseSurfaces(string surfaces)
		{
			ESurfaces result = ESurfaces.None;
			foreach (char c in surfaces.ToUpper())
			{
				switch (c)
				{
					case 'M':
						result |= ESurfaces.Mesial;
						break;
					case 'O':
					case 'I':
						result |= ESurfaces.Occlusal;
						break;
					case 'D':
						result |= ESurfaces.Distal;
						break;
					case 'L':
						result |= ESurfaces.Lingual;
						break;
					case 'B':
					case 'F':
						result |= ESurfaces.Facial;
						break;
					case '5':
					case 'V':
						result |= ESurfaces.ClassFive;
						break;
				}
			}
			return result;
		}
	}
}
