/*
 * Holds shared constants and nested types for the chart form. These are six reserved layout names,
 * a static voice provider slot and a static record of whether a call came from a click or from
 * voice. The rest are private enums for help topics, patient icon flags and WinHelp command codes,
 * and a fixed-size string struct for native calls.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;

using Rallato.Shared.Nondb;
using Rallato.Customizer;

#endregion

namespace Rallato.Chart
{
	#region class ChartForm
	public partial class ChartForm : System.Windows.Forms.Form, ILayoutMananger, ICustomizable
	{
        #region Class

		private static string RESERVED_WORKCHART	= "Work Chart";
		private static string RESERVED_FULLSCREEN	= "Full Screen Chart";
		private static string RESERVED_PROGRESSNOTES= "Progress Notes";
		private static string RESERVED_PRESENTER	= "Planner";
		private static string RESERVED_RESTORE      = "Restore";
        private static string RESERVED_PERIO = "Perio";
		/// <summary>
		/// Gathers the six reserved names above into one array; a name added above joins this set
		/// only if it is also listed here.
		/// </summary>
		private static string[] RESERVED_LAYOUT_NAMES = { RESERVED_WORKCHART, RESERVED_FULLSCREEN, RESERVED_PROGRESSNOTES, RESERVED_PRESENTER, RESERVED_RESTORE, RESERVED_PERIO };
        private static PassthroughVoiceProvider _vp = null;

		internal enum CalledContext
		{
			Undefined,
			Click,
			Voice
		}
		/// <summary>
		/// Static, so one value is shared by every ChartForm instance; it starts as Undefined.
		/// </summary>
		internal static CalledContext HowCalled = CalledContext.Undefined;

        #endregion
        #region Private Types

		private enum EChartHelpType { Contents = 0, DentalTerms, UsingHelp, PelneroProfessor, About };
		/// <summary>
		/// Each member is a distinct power of two, so several can be OR-ed into one long mask, e.g.
		/// HASPRESCRIPTION | HASPERIO gives 17.
		/// </summary>
		private enum EPatientIconsStatus : long
		{
			HASPRESCRIPTION = 1,
			HASREFERRAL     = 2,
			HASTREATMENTPLAN = 4,
			HASQUESTIONAIRE = 8,
			HASPERIO		= 16,
			HASDCATTACHMENT = 32,
		}

		private enum EWinHelpCommand
		{
			HELP_CONTEXT         = 0x0001,
			HELP_QUIT            = 0x0002,
			HELP_INDEX           = 0x0003,
			HELP_HELPONHELP      = 0x0004,
			HELP_SETINDEX        = 0x0005,
			HELP_CONTEXTPOPUP    = 0x0008,
			HELP_FORCEFILE       = 0x0009,
			HELP_KEY             = 0x0101,
			HELP_COMMAND         = 0x0102,
			HELP_PARTIALKEY      = 0x0105,
			HELP_MULTIKEY        = 0x0201,
			HELP_SETWINPOS       = 0x0203,

			HELP_CONTEXTMENU     = 0x000a,
			HELP_FINDER          = 0x000b,
			HELP_WM_HELP         = 0x000c,
			HELP_SETPOPUP_POS    = 0x000d,

			HELP_TCARD           = 0x8000,
			HELP_TCARD_DATA      = 0x0010,
			HELP_TCARD_OTHER_CALLER = 0x0011,

			IDH_NO_HELP          = 28440,
			IDH_MISSING_CONTEXT  = 28441, // Control doesn't have matching help context
			IDH_GENERIC_HELP_BUTTON = 28442, // Property sheet help button
			IDH_OK               = 28443,
			IDH_CANCEL           = 28444,
			IDH_HELP             = 28445,
		}

		/// <summary>
		/// Sequential layout with ByValTStr marshals szText as an inline 256-character buffer, and
		/// CharSet.Auto picks the character width for the platform.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		public struct STRINGBUFFER
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
			public string szText;
		}

        #endregion
	}
	#endregion class ChartForm
}
