namespace Rallato.POAssist.Progress.TxCases
{
	public static class TxCaseHelper
	{
		/// <summary>
		/// Gives a case without a status the proposed status and saves it.
		/// </summary>
		public static void CreateProposedStatus(TxCase txCase)
		{
			if (txCase.Status == ETxCaseStatus.None)
			{
				txCase.Status = ETxCaseStatus.Proposed;
				txCase.Save();
			}
		}
	}
}
