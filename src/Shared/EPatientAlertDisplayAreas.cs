namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// Where a patient alert or message is raised from.
	/// </summary>
	public enum EPatientAlertDisplayAreas
	{
		PatientChartForm,
		GeneralChart,
		Rx
	}
}
