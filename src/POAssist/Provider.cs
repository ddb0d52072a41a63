using System.Collections.Generic;
using System.Xml.Serialization;

namespace Rallato.POAssist
{
	/// <summary>
	/// A user of the practice (table users). The chart keeps one Provider object for its chart
	/// provider and selects other users' data into it.
	/// </summary>
	[XmlType("User")]
	public class Provider
	{
		public Provider()
		{
			Active = true;
			ChartUser = true;
			DeniedRights = new List<string>();
		}

		/// <summary>
		/// Raised by Select (PatientChartUseProvider) and Clear (Cleared).
		/// </summary>
		public event InfoChanged InfoChangedEvent;

		[XmlAttribute("Id")]
		public string ProviderId { get; set; }

		[XmlAttribute]
		public string LastName { get; set; }

		[XmlAttribute]
		public string FirstName { get; set; }

		[XmlAttribute]
		public bool Active { get; set; }

		/// <summary>
		/// Whether the user charts work (and so is offered as the chart provider).
		/// </summary>
		[XmlAttribute]
		public bool ChartUser { get; set; }

		/// <summary>
		/// The names of the Password.EPermission rights this user is refused.
		/// </summary>
		[XmlArrayItem("Right")]
		public List<string> DeniedRights { get; set; }

		/// <summary>
		/// "Last, First".
		/// </summary>
		[XmlIgnore]
		public string Name
		{
			get { return PatientRecord.Join(LastName, ", ", FirstName); }
		}

		/// <summary>
		/// Takes over the given user's data and raises InfoChangedEvent with
		/// PatientChartUseProvider; null clears.
		/// </summary>
		public void Select(Provider provider)
		{
			if (provider == null)
			{
				Clear(true);
				return;
			}
			CopyFrom(provider);
			Notify(EInfoChangedReason.PatientChartUseProvider);
		}

		/// <summary>
		/// Empties the object; raises InfoChangedEvent with Cleared when notify is set.
		/// </summary>
		public void Clear(bool notify)
		{
			CopyFrom(new Provider());
			if (notify)
			{
				Notify(EInfoChangedReason.Cleared);
			}
		}

		private void CopyFrom(Provider provider)
		{
			ProviderId = provider.ProviderId;
			LastName = provider.LastName;
			FirstName = provider.FirstName;
			Active = provider.Active;
			ChartUser = provider.ChartUser;
			DeniedRights = new List<string>(provider.DeniedRights);
		}

		private void Notify(EInfoChangedReason reason)
		{
			if (InfoChangedEvent != null)
			{
				InfoChangedEvent(this, new POAEventArgs(reason));
			}
		}
	}
}
