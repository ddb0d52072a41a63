namespace Rallato.POAssist
{
	public enum EBusinessRuleRegion
	{
		USA,
		Canada
	}

	public enum EToothNumberingSystem
	{
		UniversalNumbering = 0,
		FDI = 1
	}

	public enum EUserFilter
	{
		/// <summary>
		/// Active users who work in the chart.
		/// </summary>
		ActiveChartUsers
	}

	public enum EPatientStatus
	{
		Active = 0,
		NonPatient,
		Inactive
	}

	public enum EInfoChangedReason
	{
		Cleared,
		InitialAssignment,
		PatientChartUseProvider,
		/// <summary>
		/// The same object's data was reloaded or changed (a refresh, a filter change).
		/// </summary>
		Modified
	}

	public delegate void InfoChanged(object sender, POAEventArgs e);
}
