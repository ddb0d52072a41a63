// Stands in for the practice's sign-in. The logged-in user is the setting [General] LoggedInUser
// (no login dialog); a right is refused exactly when that user's record (table users) lists it
// as denied, and every right is refused when no such user exists.
using Rallato.POAssist;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Legacy
{
	public static class Password
	{
		/// <summary>
		/// The logged-in user's id.
		/// </summary>
		public static string GetLoggedUserId()
		{
			return RegFuncs.GetAppSettingsString("General", "LoggedInUser", "");
		}

		/// <summary>
		/// Whether the logged-in user has the right.
		/// </summary>
		public static bool CheckRights(EPermission permission)
		{
			Provider user = RallatoSysCache.Users.FindById(GetLoggedUserId());
			return user != null && !user.DeniedRights.Contains(permission.ToString());
		}

		public enum EPermission
		{
			DOREMOTEREFERRAL,
			USEIMAGING,
			ATPATIENTAPPT,
			EDITCHARTNOTATIONS,
			CHARTOPTIONS,
			GenMisc_MoreInformation,
			GenMisc_Images,
			GenMisc_ClinicalNotes,
			GenMisc_ChartSystem,
			TxPlan,
			ModifyImportPatientInfo,
			PatientCharting,
			ChatChartModule,
			CreateEditTreatment,
			DeleteClinical,
			UpdateClinicalPostTreatmentNote,
			DeleteEstimate
		}
	}
}
