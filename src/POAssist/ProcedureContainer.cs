using System;
using System.Collections.Generic;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.POAssist.Progress.Items
{
	/// <summary>
	/// A procedure in a patient's progress: its code, status, teeth, surfaces and painting.
	/// </summary>
	public class ProcedureContainer : ProgressItemContainer
	{
		private DentitionInfo m_dentition;

		internal ProcedureContainer(ProgressItemRecord record)
			: base(record)
		{
		}

		/// <summary>
		/// A new procedure of the code for the patient, dated now, on the teeth rangeStart to
		/// rangeEnd (none when rangeStart is None). DbAdd adds it to the patient's progress.
		/// </summary>
		public static ProcedureContainer SetupCreateContainer(Patient patient, int codeId, EChartStatus status, ERallatoToothNumber rangeStart, ERallatoToothNumber rangeEnd)
		{
			ProgressItemRecord record = new ProgressItemRecord();
			record.Kind = EProgressItemKind.Procedure;
			record.PatientId = patient.PatientId;
			record.Date = DateTime.Now;
			record.CodeId = codeId;
			record.Status = status;
			record.RangeStart = rangeStart;
			record.RangeEnd = rangeEnd;
			List<ERallatoToothNumber> teeth = new List<ERallatoToothNumber>();
			if (rangeStart != ERallatoToothNumber.None)
			{
				for (ERallatoToothNumber tooth = rangeStart; tooth <= rangeEnd || tooth == rangeStart; tooth++)
				{
					teeth.Add(tooth);
				}
			}
			record.Teeth = teeth.ToArray();
			ProcedureContainer procedure = new ProcedureContainer(record);
			procedure.m_dentition = patient.Progress.Dentition;
			return procedure;
		}

		/// <summary>
		/// Adds the procedure, by the provider, to the patient's progress items and saves it.
		/// </summary>
		public void DbAdd(Patient patient, string providerId)
		{
			ProviderId = providerId;
			patient.Progress.Items.Add(this);
		}

		/// <summary>
		/// Saves the procedure's changes in the patient's progress.
		/// </summary>
		public void DbUpdate(Patient patient)
		{
			patient.Progress.Items.Update(this);
		}

		/// <summary>
		/// Sets the surfaces from a surface string such as "MOD" (see ParseSurfaces).
		/// </summary>
		public void SetSurfaces(string surfaces)
		{
			Record.Surface = surfaces.Trim().ToUpper();
		}

		/// <summary>
		/// For a quadrant code sets the quadrant, for a sextant code the sextant (their numbers),
		/// with the teeth now in it; the flags give the mesial, occlusal, distal, lingual and
		/// facial surfaces.
		/// </summary>
		public void SetSurfaces(short quadOrSextant, bool mesial, bool occlusal, bool distal, bool lingual, bool facial)
		{
			ProcedureCodeRecord code = ProcedureCode;
			bool sextant = code != null && code.TreatmentArea == EProcedureTreatmentArea.Sextant;
			List<ERallatoToothNumber> teeth = new List<ERallatoToothNumber>();
			for (short position = 1; position <= 32; position++)
			{
				if ((sextant ? (short)MouthFilter.Sextant(position) : (short)MouthFilter.Quadrant(position)) == quadOrSextant)
				{
					EDentitionState state = m_dentition != null ? m_dentition.GetDentitionState(position, Date) : EDentitionState.Permanent;
					teeth.Add(MouthFilter.RallatoToothNumber(position, state));
				}
			}
			Record.Area = quadOrSextant;
			AffectedTeeth = teeth.ToArray();
			Record.Surface = "";
			Mesial = mesial ? (short)1 : (short)0;
			Occlusal = occlusal;
			Distal = distal;
			Lingual = lingual;
			Facial = facial;
		}

		/// <summary>
		/// 1 when the mesial surface is in the procedure, 0 when not.
		/// </summary>
		public short Mesial
		{
			get { return HasSurface(ESurfaces.Mesial) ? (short)1 : (short)0; }
			set { SetSurface(ESurfaces.Mesial, value != 0); }
		}

		public bool Occlusal
		{
			get { return HasSurface(ESurfaces.Occlusal); }
			set { SetSurface(ESurfaces.Occlusal, value); }
		}

		public bool Distal
		{
			get { return HasSurface(ESurfaces.Distal); }
			set { SetSurface(ESurfaces.Distal, value); }
		}

		public bool Lingual
		{
			get { return HasSurface(ESurfaces.Lingual); }
			set { SetSurface(ESurfaces.Lingual, value); }
		}

		public bool Facial
		{
			get { return HasSurface(ESurfaces.Facial); }
			set { SetSurface(ESurfaces.Facial, value); }
		}

		public bool ClassFive
		{
			get { return HasSurface(ESurfaces.ClassFive); }
			set { SetSurface(ESurfaces.ClassFive, value); }
		}

		/// <summary>
		/// The cusps and pits the restoration covers.
		/// </summary>
		public SurfaceRestorationFlags SurfaceRestorationCustomizationFlags
		{
			get { return Record.PaintFlags; }
			set { Record.PaintFlags = value; }
		}

		/// <summary>
		/// The first tooth of the procedure's range.
		/// </summary>
		public ERallatoToothNumber RangeStart
		{
			get { return Record.RangeStart; }
		}

		/// <summary>
		/// The last tooth of the procedure's range.
		/// </summary>
		public ERallatoToothNumber RangeEnd
		{
			get { return Record.RangeEnd; }
		}

		private bool HasSurface(ESurfaces surface)
		{
			return (Surfaces & surface) != 0;
		}

		/// <summary>
		/// Writes the surface string again from the surfaces, in the order M, O (I on incisors),
		/// D, B (F on incisors), L, 5.
		/// </summary>
		private void SetSurface(ESurfaces surface, bool on)
		{
			ESurfaces surfaces = on ? Surfaces | surface : Surfaces & ~surface;
			bool incisor = AffectedTeeth.Length > 0 && MouthFilter.IsIncisor(AffectedTeeth[0]);
			string text = "";
			text += (surfaces & ESurfaces.Mesial) != 0 ? "M" : "";
			text += (surfaces & ESurfaces.Occlusal) != 0 ? (incisor ? "I" : "O") : "";
			text += (surfaces & ESurfaces.Distal) != 0 ? "D" : "";
			text += (surfaces & ESurfaces.Facial) != 0 ? (incisor ? "F" : "B") : "";
			text += (surfaces & ESurfaces.Lingual) != 0 ? "L" : "";
			text += (surfaces & ESurfaces.ClassFive) != 0 ? "5" : "";
			Record.Surface = text;
		}
	}
}
