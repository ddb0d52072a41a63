namespace Rallato.POAssist
{
	/// <summary>
	/// Which users a provider list offers.
	/// </summary>
	public class UsersFilter
	{
		public UsersFilter()
		{
		}

		/// <summary>
		/// Offer inactive users as well.
		/// </summary>
		public bool IncludeInactived { get; set; }
	}
}
