using Rallato.PORep;

namespace Rallato.POAssist.Progress.Mouth
{
	/// <summary>
	/// What the chart paints at one tooth position.
	/// </summary>
	public class ToothState
	{
		internal ToothState(short position, EDentitionState dentition, ToothWork[] work, bool missing)
		{
			Position = position;
			Dentition = dentition;
			ToothNumber = MouthFilter.RallatoToothNumber(position, dentition);
			ToothString = MouthFilter.GetToothString(ToothNumber);
			Work = work;
			Missing = missing;
		}

		/// <summary>
		/// The position 1–32.
		/// </summary>
		public short Position { get; private set; }

		/// <summary>
		/// The tooth at the position (the primary tooth where the dentition is primary).
		/// </summary>
		public ERallatoToothNumber ToothNumber { get; private set; }

		/// <summary>
		/// The tooth's label in the practice's numbering.
		/// </summary>
		public string ToothString { get; private set; }

		public EDentitionState Dentition { get; private set; }

		/// <summary>
		/// No tooth stands there: the dentition says missing, or shown work took it out.
		/// </summary>
		public bool Missing { get; private set; }

		/// <summary>
		/// The work on the tooth the filter lets through, oldest first.
		/// </summary>
		public ToothWork[] Work { get; private set; }
	}
}
