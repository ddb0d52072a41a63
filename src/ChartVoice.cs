using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using BRIVINO.Interfaces.Voice;

using Infragistics.Win.UltraWinDock;

using Rallato.Controls;
using Rallato.Controls.ProgressNotes;
using Rallato.POAssist;

namespace Rallato.Chart
{
	/// <summary>
	/// All voice commands for the chart module are handled here.  This module is to be as
	/// self contained as possible and to blend into the design of most other voice
	/// enabled modules of Pelnero.  The only thing that is needed from the idea of 
	/// normal operation of Pelnero is the use of a Method called ReceiveCommand.  To 
	/// avoid recusive calls through Voice Navigator's interface.
	/// ReceiveCommand is defined in IReceiveFromVoice of the BRIVINO.Interfaces.Voice 
	/// library.
	/// </summary>
	public class ChartVoice: IReceiveFromVoice
	{
		#region VoiceResponse Return codes
		// Global
		public const long panelBaseRetCode = 1000;
		public const long dynamicVocabRetCode = 2000;
		/// <summary>
		/// Several members share a value: Select_1_32, ClinicalNotesControlGeneric and
		/// ChartingAutoState are all 1000, and the charting states overlap Select_A_T through
		/// UnselectAllTeeth. A code only has to be unique within the one list sent to Voice
		/// Navigator, so overlapping groups must stay out of the same list.
		/// </summary>
		private enum VoiceRC : long
		{
			ExitChart,
			SelectPatient,
			ClearPatient,
			MoreInfo,
			SelectProvider,
			PrintPatientChart,

			ViewMainChart = 100,
			ViewPerio,
			ViewClinicalNotes,
			ViewProgressNotes,
			ViewImage,
			ViewProcButtons,
			ViewProcCodes,

			Select_1_32 = 1000,
			Select_A_T,
			SelectRange_1_32,
			SelectRange_A_T,
			UnselectAllTeeth,

			ViewFullMouth = 1100,
			ClinicalNotesControlGeneric = 1000,
			ChartingAutoState = 1000,
			ChartingExistingOther,
			ChartingExisting,
			ChartingTreatmentPlan,
			ChartingCompleted
		}
		#endregion

		#region Private Variables
		/// <summary>
		/// Thirty-two slots, one per tooth position. IndexOf(letter) + 1 gives the position, and
		/// '-' marks positions that have no primary letter. Example: A is 4, J is 13, K is 20 and T
		/// is 29. A digit is not found, so IndexOf + 1 is 0, and callers use that to fall back to a
		/// numeric parse.
		/// </summary>
		const string Alphabet = "---ABCDEFGHIJ------KLMNOPQRST---";
		CommandList _GlobalCmdLst = new CommandList();
		CommandList _NoPatientCmdLst = new CommandList();
		CommandList _MainCmdLst = new CommandList();
		internal CommandList _ProgressNotesCmdLst = new CommandList();
		CommandList _ClinicalNotesCmdLst = new CommandList();
		CommandList _ImageCmdLst = new CommandList();
		CommandList _ChartingTbarCmdLst = new CommandList();
		CommandList _ProcButtonsCmdLst = new CommandList();
		CommandList _ProcCodesCmdLst = new CommandList();
		
		Control CurControl;
		bool bDoInternational = false;
		int eViewImage;

		int eSelect_A_T;
		int eSelectRange_A_T;

		// International Tooth Numbering Voice Vocabularies 
		const string InternationalTooth = "18 17 16 15 14 13 12 11 21 22 23 24 25 26 27 28 38 37 36 35 34 33 32 31 41 42 43 44 45 46 47 48 -- -- -- 55 54 53 52 51 61 62 63 64 65 -- -- -- -- -- -- 75 74 73 72 71 81 82 83 84 85 -- -- -- ";
		int eSelectTooth_International;
		int eSelectTooth_InternationalPrimary;
		int eSelectTooth_InternationalDigit;
		int eSelectTooth_InternationalPrimaryDigit;
		int eSelectTeethRange_International;
		int eSelectTeethRange_InternationalPrimary;
		int eSelectTeethRange_InternationalDigit;
		int eSelectTeethRange_InternationalPrimaryDigit;

		PostProcedureVoice m_ProcPost;
		#endregion // Private Variables

		#region Construction/Initialization
		public ChartVoice(IVoiceProvider01 vp)
		{
			// Return codes sent to Voice Navigator are offset from the VoiceRC values
			const long nRetOffset = 100;

			// International numbering is decided once, here. It needs a provider that supports the
			// 01 interface and the practice setting, and a later change to either is not seen by
			// this instance.
			if (vp != null && vp.SupportVoiceProInterface01() && RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.FDI)
			{
				// Ok to use Voice International Tooth Number System
				bDoInternational = true;
			}

			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ExitChart + nRetOffset, "Exit Chart"), "Voice_ExitChart"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.SelectPatient + nRetOffset, "Select Patient"), "Voice_SelectPatient"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ClearPatient + nRetOffset, "Clear Patient"), "Voice_ClearPatient"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.MoreInfo + nRetOffset, "More Info"), "Voice_MoreInfo"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.SelectProvider + nRetOffset, "Select Provider"), "Voice_SelectProvider"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.PrintPatientChart + nRetOffset, "Print Patient Chart"), "Voice_PrintPatientChart"));

			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewMainChart + nRetOffset, "View Main Chart", "View Main Chart"), "Voice_ViewMainChart"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewPerio + nRetOffset, "View Perio", "View Perio"), "Voice_ViewPerio"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewClinicalNotes + nRetOffset, "View Clinical Notes", "View Clinical Notes"), "Voice_ViewClinicalNotes"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewProgressNotes + nRetOffset, "View Progress Notes", "View Progress Notes"), "Voice_ViewProgressNotes"));
			eViewImage = _GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewImage + nRetOffset, "View Image", "View Image"), "Voice_ViewImage"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewProcButtons + nRetOffset, "View Procedure Buttons", "View Procedure Buttons"), "Voice_ViewProcButtons"));
			_GlobalCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ViewProcCodes + nRetOffset, "View Procedure Codes", "View Procedure Codes"), "Voice_ViewProcCodes"));
		
			// MainCmdLst
			foreach (Command cmd in _GlobalCmdLst)
			{
				// The main chart list omits View Main Chart, since that view is the one using it.
				if ((long)VoiceRC.ViewMainChart + nRetOffset != cmd.TItm.RetCode)
				{
					_MainCmdLst.Add(cmd);
				}
			}
			// The eight international commands take codes 1105–1112. These sit between
			// UnselectAllTeeth (1104) and the zoom commands, which start at 1200, so this block
			// has room for 95 codes.
			long nKey = (long)VoiceRC.UnselectAllTeeth + nRetOffset + 1;
			// Select 1-32 base on the Presence or absence of the VoiceProInterface01
			if (bDoInternational)
			{
				// Each alternative differs from the others only in letter case, which keeps every
				// string distinct while the spoken words stay the same; the range lists below
				// follow the same rule for all sixteen quadrant pairs.
				eSelectTooth_International                                       = _MainCmdLst.Add(new Command(new VocabItem(nKey++, "Select \\<11~48>",     new string[]{ "Select <11-18>",       "SElect <21-28>",       "SELect <31-38>",       "SELEct <41-48>"       }), "Voice_SelectToothInternational"));
				eSelectTooth_InternationalPrimary                                = _MainCmdLst.Add(new Command(new VocabItem(nKey++, "Select \\<51~85>",     new string[]{ "select <51-55>",       "sElect <61-65>",       "sELect <71-75>",       "sELEct <81-85>"       }), "Voice_SelectToothInternational"));
				eSelectTooth_InternationalDigit                                  = _MainCmdLst.Add(new Command(new VocabItem(nKey++, "Select \\<1 1 ~ 4 8>", new string[]{ "SelecT <1 1 - 1 8>",   "SElecT <2 1 - 2 8>",   "SELecT <3 1 - 3 8>",   "SELEcT <4 1 - 4 8>"   }), "Voice_SelectToothInternational"));
				eSelectTooth_InternationalPrimaryDigit                           = _MainCmdLst.Add(new Command(new VocabItem(nKey++, "Select \\<5 1 ~ 8 5>", new string[]{ "selecT <5 1 - 5 5>",   "sElecT <6 1 - 6 5>",   "sELecT <7 1 - 7 5>",   "sELEcT <8 1 - 8 5>"   }), "Voice_SelectToothInternational"));

				eSelectTeethRange_International                                  = _MainCmdLst.Add(new Command(new VocabItem(nKey++, "Select Teeth <11~48> Through <11~48>", new string[]{ "Select teeth <11-18> through <11-18>", "Select Teeth <11-18> through <21-28>", "Select TEeth <11-18> through <31-38>", "Select TEEth <11-18> through <41-48>",
																																												"SElect teeth <21-28> through <11-18>",  "SElect Teeth <21-28> through <21-28>",  "SElect TEeth <21-28> through <31-38>",  "SElect TEEth <21-28> through <41-48>",
																																												"SELect teeth <31-38> through <11-18>",  "SELect Teeth <31-38> through <21-28>",  "SELect TEeth <31-38> through <31-38>",  "SELect TEEth <31-38> through <41-48>",
																																												"SELEct teeth <41-48> through <11-18>",  "SELEct Teeth <41-48> through <21-28>",  "SELEct TEeth <41-48> through <31-38>",  "SELEct TEEth <41-48> through <41-48>" }), "Voice_SelectTeethRangeInternational"));
				eSelectTeethRange_InternationalPrimary                           = _MainCmdLst.Add(new Command(new VocabItem(nKey++, "Select Teeth <51~85> Through <51~85>", new string[]{ "select teeth <51-55> through <51-55>", "select Teeth <51-55> through <61-65>", "select TEeth <51-55> through <71-75>", "select TEEth <51-55> through <81-85>",
																																												"sElect teeth <61-65> through <51-55>",  "sElect Teeth <61-65> through <61-65>",  "sElect TEeth <61-65> through <71-75>",  "sElect TEEth <61-65> through <81-85>",
																																												"sELect teeth <71-75> through <51-55>",  "sELect Teeth <71-75> through <61-65>",  "sELect TEeth <71-75> through <71-75>",  "sELect TEEth <71-75> through <81-85>",
																																												"sELEct teeth <81-85> through <51-55>",  "sELEct Teeth <81-85> through <61-65>",  "sELEct TEeth <81-85> through <71-75>",  "sELEct TEEth <81-85> through <81-85>" }), "Voice_SelectTeethRangeInternational"));
				eSelectTeethRange_InternationalDigit                             = _MainCmdLst.Add(new Command(new VocabItem(nKey++, "Select Teeth <1 1 ~ 4 8> Through <1 1 ~ 4 8>", new string[]{ "SelecT teeth <1 1-1 8> through <1 1 - 1 8>", "SelecT Teeth <1 1 - 1 8> through <2 1 - 2 8>", "SelecT TEeth <1 1 - 1 8> through <3 1 - 3 8>", "SelecT TEEth <1 1 - 1 8> through <4 1 - 4 8>",
																																												  "SElecT teeth <2 1-2 8> through <1 1 - 1 8>", "SElecT Teeth <2 1 - 2 8> through <2 1 - 2 8>", "SElecT TEeth <2 1 - 2 8> through <3 1 - 3 8>", "SElecT TEEth <2 1 - 2 8> through <4 1 - 4 8>",
																																												  "SELecT teeth <3 1-3 8> through <1 1 - 1 8>", "SELecT Teeth <3 1 - 3 8> through <2 1 - 2 8>", "SELecT TEeth <3 1 - 3 8> through <3 1 - 3 8>", "SELecT TEEth <3 1 - 3 8> through <4 1 - 4 8>",
																																												  "SELEcT teeth <4 1-4 8> through <1 1 - 1 8>", "SELEcT Teeth <4 1 - 4 8> through <2 1 - 2 8>", "SELEcT TEeth <4 1 - 4 8> through <3 1 - 3 8>", "SELEcT TEEth <4 1 - 4 8> through <4 1 - 4 8>" }), "Voice_SelectTeethRangeInternational"));
				eSelectTeethRange_InternationalPrimaryDigit                      = _MainCmdLst.Add(new Command(new VocabItem(nKey++, "Select Teeth <5 1 ~ 8 5> Through <5 1 ~ 8 5>", new string[]{ "selecT teeth <5 1-5 5> through <5 1 - 5 5>", "selecT Teeth <5 1 - 5 5> through <6 1 - 6 5>", "selecT TEeth <5 1 - 5 5> through <7 1 - 7 5>", "selecT TEEth <5 1 - 5 5> through <8 1 - 8 5>",
																																												  "sElecT teeth <6 1-6 5> through <5 1 - 5 5>", "sElecT Teeth <6 1 - 6 5> through <6 1 - 6 5>", "sElecT TEeth <6 1 - 6 5> through <7 1 - 7 5>", "sElecT TEEth <6 1 - 6 5> through <8 1 - 8 5>",
																																												  "sELecT teeth <7 1-7 5> through <5 1 - 5 5>", "sELecT Teeth <7 1 - 7 5> through <6 1 - 6 5>", "sELecT TEeth <7 1 - 7 5> through <7 1 - 7 5>", "sELecT TEEth <7 1 - 7 5> through <8 1 - 8 5>",
																																												  "sELEcT teeth <8 1-8 5> through <5 1 - 5 5>", "sELEcT Teeth <8 1 - 8 5> through <6 1 - 6 5>", "sELEcT TEeth <8 1 - 8 5> through <7 1 - 7 5>", "sELEcT TEEth <8 1 - 8 5> through <8 1 - 8 5>" }), "Voice_SelectTeethRangeInternational"));
			}
			else
			{
				_MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.Select_1_32 + nRetOffset, "Select <1-32>", "SELECT <1-32>"), "Voice_SelectMultiTooth"));
				eSelect_A_T = _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.Select_A_T + nRetOffset, "Select <A-T>", "select <A-T>"), "Voice_SelectMultiTooth"));
				_MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.SelectRange_1_32 + nRetOffset, "Select Teeth <1-32> Through <1-32>", "SELECT TEETH <1-32> THROUGH <1-32>"), "Voice_SelectMultiTeeth"));
				eSelectRange_A_T = _MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.SelectRange_A_T + nRetOffset, "Select Teeth <A-T> Through <A-T>", "select teeth <A-T> through <A-T>"), "Voice_SelectMultiTeeth"));
			}
			_MainCmdLst.Add(new Command(new VocabItem((long)VoiceRC.UnselectAllTeeth + nRetOffset, "Unselect All Teeth"), "Voice_UnselectAllTeeth"));

			// Add the Zoom Cmds
			nKey = (long)VoiceRC.ViewFullMouth + nRetOffset;
			// these commands in this sub (ie._MainCmdLst) have a corresponding menu item
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Full Mouth", "View Full Mouth"), "Voice_ViewFullMouth"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Upper Arch", "View Upper Arch"), "Voice_ViewUpperArch"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Lower Arch", "View Lower Arch"), "Voice_ViewLowerArch"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Left Side of Mouth", "View Left Side of Mouth"), "Voice_ViewLeftSideOfMouth"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Right Side of Mouth", "View Right Side of Mouth"), "Voice_ViewRightSideOfMouth"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Upper Left Quadrant", "View Upper Left Quadrant"), "Voice_ViewUpperLeftQuadrant"));
			// Quadrant numbers map as 1 upper right, 2 upper left, 3 lower left and 4 lower right.
			// Each has six spoken forms that share the handler of the named quadrant.
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Quadrant 2",
						new string[]{"View Quadrant 2","View Quadrant 20","View Quadrant 2 0","View Quad 2","View Quad 20","View Quad 2 0"}), "Voice_ViewUpperLeftQuadrant"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Lower Left Quadrant", "View Lower Left Quadrant"), "Voice_ViewLowerLeftQuadrant"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Quadrant 3",
						new string[]{"View Quadrant 3","View Quadrant 30","View Quadrant 3 0","View Quad 3","View Quad 30","View Quad 3 0"}), "Voice_ViewLowerLeftQuadrant"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Upper Right Quadrant", "View Upper Right Quadrant"), "Voice_ViewUpperRightQuadrant"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Quadrant 1",
						new string[]{"View Quadrant 1","View Quadrant 10","View Quadrant 1 0","View Quad 1","View Quad 10","View Quad 1 0"}), "Voice_ViewUpperRightQuadrant"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Lower Right Quadrant", "View Lower Right Quadrant"), "Voice_ViewLowerRightQuadrant"));
			_MainCmdLst.Add(new Command(new VocabItem(nKey++, "View Mouth...", "View Quadrant 4",
						new string[]{"View Quadrant 4","View Quadrant 40","View Quadrant 4 0","View Quad 4","View Quad 40","View Quad 4 0"}), "Voice_ViewLowerRightQuadrant"));

			// Chart Specific Commands under Charting Menu Items
			_ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingAutoState + nRetOffset, "Auto-State"), "Voice_ChartingAutoState"));
			_ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingExistingOther + nRetOffset, "Existing Other"), "Voice_ChartingExistingOther"));
			_ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingExisting + nRetOffset, "Existing"), "Voice_ChartingExisting"));
			_ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingTreatmentPlan + nRetOffset, "Treatment Plan"), "Voice_ChartingTreatmentPlan"));
			_ChartingTbarCmdLst.Add(new Command(new VocabItem((long)VoiceRC.ChartingCompleted + nRetOffset, "Completed"), "Voice_ChartingCompleted"));
		}

		/// <summary>
		/// Must be called before SendVocab, UnloadVocab or any pane event, since all of them use
		/// _ViewForm and _voiceSender.
		/// </summary>
		public void InjectChartForm(ChartForm form, IVoiceProvider vp)
		{
			_ViewForm = form;
			_voiceSender = vp;
			this.m_ProcPost = new PostProcedureVoice(form.ProcButtons, vp);
		}
		#endregion Construction/Initialization 

		#region Private Methods
		#region Set General Vocab Method
		/// <summary>
		/// Picks the list and name for the current state: the no-patient list, a pane's list
		/// rebuilt from _GlobalCmdLst plus that pane's own commands, _GlobalCmdLst for other docked
		/// controls, or _MainCmdLst when no pane is current. Pane lists are cleared and rebuilt on
		/// every call, so dynamic codes restart at the same base each time.
		/// </summary>
		private void SetCurVocab(out CommandList outCmdLst, out string outName)
		{
			// Return codes sent to Voice Navigator are offset from the VoiceRC values
			const long nRetOffset = 100;

			// Set before any list is copied from _GlobalCmdLst. eViewImage is the index that Add
			// returned.
			_GlobalCmdLst[eViewImage].Show = _ViewForm.CanDoImaging;

			if (_ViewForm.m_selectedPatient == null || !_ViewForm.m_selectedPatient.IsValid)
			{//Construct a command list that doesnt show pat specific vocab
				// While patient selection is in progress, the no-patient list is not used and the
				// pane or main list is built instead.
				if(!_ViewForm.DoingPatientSelect)
				{
					outCmdLst = _NoPatientCmdLst;
					outName = "No Patient Selected";
					outCmdLst.Clear();
					foreach(Command cmd in _GlobalCmdLst)
					{
						if (cmd.TItm.RetCode != (long)VoiceRC.ClearPatient + nRetOffset &&
							cmd.TItm.RetCode != (long)VoiceRC.MoreInfo + nRetOffset &&
							cmd.TItm.RetCode != (long)VoiceRC.SelectProvider + nRetOffset &&
							cmd.TItm.RetCode != (long)VoiceRC.ViewPerio + nRetOffset &&
							cmd.TItm.RetCode != (long)VoiceRC.PrintPatientChart + nRetOffset )
						{
							outCmdLst.Add(cmd);
						}
					}
					return;
				}
			}
			//Do the command list for the active panel
			if (CurControl is ProgressNotes)
			{
				outCmdLst = _ProgressNotesCmdLst;
				outName = "Progress Notes";
				outCmdLst.Clear();
				// Each pane list drops the command that opens the pane already in use.
				foreach(Command cmd in _GlobalCmdLst)
				{
					if (cmd.TItm.RetCode != (long)VoiceRC.ViewProgressNotes + nRetOffset)
					{
						_ProgressNotesCmdLst.Add(cmd);
					}
				}
				// Each pane command is rewrapped with a fresh code from 2100 and routed through
				// Voice_GenericPanelCallBack. CBObj keeps the pane's voice object, its callback
				// name and its user object so the call can be handed back.
				CommandList subcmdlst = _ViewForm.ProgressNotes.pnVoice.GetSubVocab();
				long nKey = dynamicVocabRetCode + nRetOffset;
				foreach(Command cmd in subcmdlst)
				{
					outCmdLst.Add(new Command(new VocabItem(nKey++, cmd.TItm.ParentText, cmd.TItm.DisplayText, cmd.TItm.ArrRecogText), cmd.Show, "Voice_GenericPanelCallBack", cmd.TtsText, new CBObj(_ViewForm.ProgressNotes.pnVoice, cmd.CallBackFunc, cmd.UserDefObj)));
				}
				return;
			}
			if (CurControl is Controls.ClinicalNotes.ClinicalNotesControl)
			{
				outCmdLst = _ClinicalNotesCmdLst;
				outName = "Clinical Notes";
				outCmdLst.Clear();
				foreach(Command cmd in _GlobalCmdLst)
				{
					if (cmd.TItm.RetCode != (long)VoiceRC.ViewClinicalNotes + nRetOffset)
					{
						outCmdLst.Add(cmd);
					}
				}
				this._ViewForm.clinicalNotesControl1.cncVoice.ActivateCurVocab();
				CommandList subcmdlst = _ViewForm.clinicalNotesControl1.cncVoice.GetSubVocab();
				long nKey = (long)VoiceRC.ClinicalNotesControlGeneric + nRetOffset;
				foreach(Command cmd in subcmdlst)
				{
					// The callback name is passed as the user object, and
					// Voice_ClinicalNotesControlGeneric reads it back as a method name through
					// CallSubVocab. These codes start at 1100 and reach the template codes at 2100
					// only with 1000 or more sub-commands.
					outCmdLst.Add(new Command(new VocabItem(nKey++, cmd.TItm.ParentText, cmd.TItm.DisplayText, cmd.TItm.ArrRecogText), cmd.Show, "Voice_ClinicalNotesControlGeneric", cmd.TtsText, cmd.CallBackFunc));
				}

				nKey = dynamicVocabRetCode + nRetOffset;
				// add all CN Template Menu Items to the voice list
				foreach(POAssist.CNSupport.CNTemplate template in POAssist.RallatoSysCache.ClinicalNoteTemplates.Templates)
				{
					// Templates with an empty VoiceCommand get no spoken command.
					if(template.VoiceCommand != "")
					{
						// add the Template to the user data field so we know what to call it with
						outCmdLst.Add(new Command(new VocabItem(nKey++, template.VoiceCommand), "Voice_ClinicalNotesTemplateGenericScreens", template));
					}
				}
				return;
			}
			if(CurControl is Img.Control.ImagePane)
			{
				outCmdLst = _ImageCmdLst;
				outName = "Image";
				outCmdLst.Clear();
				foreach(Command cmd in _GlobalCmdLst)
				{
					if (cmd.TItm.RetCode != (long)VoiceRC.ViewImage + nRetOffset)
					{
						outCmdLst.Add(cmd);
					}
				}
				CommandList subcmdlst = _ViewForm.ImagePane.ipVoice.GetSubVocab();
				// Image pane commands are numbered from 1100.
				long nKey = panelBaseRetCode + nRetOffset;
				foreach(Command cmd in subcmdlst)
				{
					outCmdLst.Add(new Command(new VocabItem(nKey++, cmd.TItm.ParentText, cmd.TItm.DisplayText, cmd.TItm.ArrRecogText), cmd.Show, "Voice_GenericPanelCallBack", cmd.TtsText, new CBObj(_ViewForm.ImagePane.ipVoice, cmd.CallBackFunc, cmd.UserDefObj)));
				}
				return;
			}
			if(CurControl is Controls.ProcButtons.ProcButtons)
			{
				outCmdLst = _ProcButtonsCmdLst;
				outName = "Procedure Buttons";
				outCmdLst.Clear();
				foreach(Command cmd in _GlobalCmdLst)
				{
					if (cmd.TItm.RetCode != (long)VoiceRC.ViewProcButtons + nRetOffset)
					{
						outCmdLst.Add(cmd);
					}
				}
				// Both procedure panes also receive the charting-state commands.
				foreach(Command cmd in _ChartingTbarCmdLst)
				{
					outCmdLst.Add(cmd);
				}
				CommandList subcmdlst = m_ProcPost.GetSubVocab();
				long nKey = dynamicVocabRetCode + nRetOffset;
				foreach(Command cmd in subcmdlst)
				{
					outCmdLst.Add(new Command(new VocabItem(nKey++, cmd.TItm.ParentText, cmd.TItm.DisplayText, cmd.TItm.ArrRecogText), cmd.Show, "Voice_GenericPanelCallBack", cmd.TtsText, new CBObj(this.m_ProcPost, cmd.CallBackFunc, cmd.UserDefObj)));
				}
				return;
			}
			if(CurControl is Controls.ProcCodeList.ProcCodeList)
			{
				outCmdLst = _ProcCodesCmdLst;
				outName = "Procedure Codes";
				outCmdLst.Clear();
				foreach(Command cmd in _GlobalCmdLst)
				{
					if (cmd.TItm.RetCode != (long)VoiceRC.ViewProcCodes + nRetOffset)
					{
						outCmdLst.Add(cmd);
					}
				}
				foreach(Command cmd in _ChartingTbarCmdLst)
				{
					outCmdLst.Add(cmd);
				}
				return;
			}
			// Any other docked control gets the plain global list, which still includes View Main
			// Chart.
			if (CurControl != null)
			{//UserControl addded to Dock, but no new Voice commands
				outCmdLst = _GlobalCmdLst;
				outName = "Chart";
			}
			else
			{//The Chart (The Application Change current active control to User Control
				outName = "Teeth";
				outCmdLst = _MainCmdLst;
				// Primary-tooth commands are shown only for a patient with primary teeth.
				bool bPatInMixedDent = _ViewForm.m_selectedPatient.Progress.Dentition.HasPrimaryTeeth();
				if (bDoInternational)
				{
					bool bUseDigitVocab = false;
					if (Rallato.Shared.Nondb.VoiceDynLoad.UsingToothDigitRecognition())
						bUseDigitVocab = true;

					// With digit recognition, only the spoken-digit forms are shown; otherwise
					// only the two-digit forms are. Primary variants also need primary teeth, so
					// at most two of the four single-tooth commands and two of the four range
					// commands are visible.
					_MainCmdLst[eSelectTooth_International       ].Show = !bUseDigitVocab;
					_MainCmdLst[eSelectTooth_InternationalPrimary].Show =  bUseDigitVocab ? false : bPatInMixedDent;
					_MainCmdLst[eSelectTooth_InternationalDigit  ].Show =  bUseDigitVocab;
					_MainCmdLst[eSelectTooth_InternationalPrimaryDigit].Show = !bUseDigitVocab ? false : bPatInMixedDent;

					_MainCmdLst[eSelectTeethRange_International			  ].Show = !bUseDigitVocab;
					_MainCmdLst[eSelectTeethRange_InternationalPrimary    ].Show =  bUseDigitVocab ? false : bPatInMixedDent;
					_MainCmdLst[eSelectTeethRange_InternationalDigit      ].Show =  bUseDigitVocab;
					_MainCmdLst[eSelectTeethRange_InternationalPrimaryDigit].Show = !bUseDigitVocab ? false : bPatInMixedDent;
					// Returns before the A–T lines because eSelect_A_T and eSelectRange_A_T are
					// only assigned when international numbering is off. Likewise, the
					// international indexes are only set when it is on.
					return;
				}
				//Select Teeth [1-32]
				_MainCmdLst[eSelect_A_T].Show        = bPatInMixedDent;
				_MainCmdLst[eSelectRange_A_T].Show   = bPatInMixedDent;
			}
		}
		#endregion // Set General Vocab Method

		#region Send\Unload Vocab Methods
		/// <summary>
		/// Loads the Pelnero vocabulary into Voice Navigator. NOTE: this method assumes,
		/// but DOESN'T check to be sure, that the ChartVoice object has been injected into
		/// the ChartForm.
		/// </summary>
		/// <param name="sender">probably the Chart _ViewForm. Can be null.</param>
		/// <param name="e">not used. Can be null.</param>
		internal void OnPatientInfoChanged(object sender, POAEventArgs e)
		{
			this.SendVocab(sender, null);
		}
		/// <summary>
		/// Loads the Pelnero vocabulary into Voice Navigator. NOTE: this method assumes,
		/// but DOESN'T check to be sure, that the ChartVoice object has been injected into
		/// the ChartForm.
		/// </summary>
		/// <param name="sender">probably the Chart _ViewForm. Can be null.</param>
		/// <param name="e">not used. Can be null.</param>
		public void SendVocab(object sender, EventArgs e)
		{
			string outName;
			CommandList outVriList;

			SetCurVocab(out outVriList, out outName);
			// The list name without spaces is passed as the third argument; for example, "No
			// Patient Selected" becomes "NoPatientSelected".
			_voiceSender.Voice.SendCommand(outName, this, outName.Replace(" ", ""), (int)VoiceModuleReq.VMOD_SEND_CMD_MODE, outVriList);
		}

		/// <summary>
		/// Unloads the Pelnero vocabulary from Voice Navigator.
		/// </summary>
		/// <param name="sender">probably the Chart _ViewForm. Can be null.</param>
		/// <param name="e">not used. Can be null.</param>
		public void UnloadVocab(object sender, EventArgs e)
		{
			string outName;
			CommandList outVriList;

			// The list to unload is rebuilt from the current state, so CurControl must still name
			// the pane being left when this runs.
			SetCurVocab(out outVriList, out outName);
			_voiceSender.Voice.SendCommand(outName, this, outName.Replace(" ", ""), (int)VoiceModuleReq.VMOD_UNLOAD_MODE, outVriList);
		}
		#endregion //  Send\Unload Vocab Methods

		#region Dock Panel Events
		/// <summary>
		/// Check to see if the two are the same before issuing
		/// an unload (because the user WAS on another pane), otherwise just call SendVocab.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DockManager_PaneDeactivate(object sender, ControlPaneEventArgs e)
		{
			// While a clinical note template is being applied, the active form is only refreshed
			// and the vocabulary is left as it is. If there is no active form, normal handling
			// continues.
			if (this._ViewForm.clinicalNotesControl1.bDoingClinicalNoteTemplate)
			{
				Form activeForm = Form.ActiveForm;
				if (activeForm != null)
				{
					activeForm.Refresh();
					return;
				}
			}
			// If the pane's control is still active, its list is unloaded while CurControl still
			// points at it. Otherwise CurControl is reset first and the main list is sent, since
			// SetCurVocab chooses the list by CurControl.
			if (_ViewForm.ActiveControl == e.Pane.Control)
			{
				this.UnloadVocab(null, null);
			}
			else
			{
				CurControl = null;
				this.SendVocab(null, null);
			}
		}
		/// <summary>
		/// Straightforward, just send vocab.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DockManager_PaneActivate(object sender, ControlPaneEventArgs e)
		{
			// Must be set before SendVocab, which picks the list from CurControl.
			CurControl = e.Pane.Control;
			this.SendVocab(null, null);
		}
		#endregion // Dock Panel Events

		#region ReceiveCommand
		/// <summary>
		/// Implemented from IReceiveFromVoice interface.  Called when Voice Navigator
		/// has a Response to one of our Vocabularies.  Fires off the appropriate method
		/// that will then do the work.
		/// </summary>
		/// <param name="Context">the voice interface is ChartVoice</param>
		/// <param name="RetCode">ChartVoice Enums mapping to its corresponding Voice Functions</param>
		/// <param name="RecognizedText">the statement sent for ChartVoice commands which resonds</param>
		public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
		{
			// Only the module requests are handled here; any other code is ignored.
			switch (RetCode)
			{
				case ((long)VoiceModuleReq.VMOD_SEND_CMD_MODE):
					this.SendVocab(this, null);
					break;
				case ((long)VoiceModuleReq.VMOD_ACTIVATE_MODE):
					_voiceSender.ActivateWindow(_ViewForm.Handle);
					break;
			}
		}
		#endregion // ReceiveCommand

		#region Global Voices Methods
		public bool Voice_ExitChart(Command vri, string Context, string RecogTxt)
		{
			// The recognised text is spoken before the confirmation dialog opens.
			_voiceSender.Voice.Speak(RecogTxt);
			DialogResult dRes = RallatoMessageBox.Show("Are you sure you want to close the Pelnero Chart Module?", "Pelnero Dental Systems", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dRes == DialogResult.Yes)
				_ViewForm.Close(true);
			return false;
		}
		public bool Voice_SelectPatient(Command vri, string Context, string RecogTxt)
		{
			_voiceSender.Voice.Speak("Select Patient");
			_ViewForm.DoToolbarButton("SelectPatMenuItem", ChartForm.CalledContext.Voice);
			return false;
		}
		public bool Voice_ClearPatient(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ClearPatMenuItem", ChartForm.CalledContext.Voice);
			_voiceSender.Voice.Speak("Patient has been cleared");
			return false;
		}
		public bool Voice_MoreInfo(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("SwitchToMoreInformation", ChartForm.CalledContext.Voice);
			return false;
		}
		public bool Voice_SelectProvider(Command vri, string Context, string RecogTxt)
		{
			_voiceSender.Voice.Speak(RecogTxt);
			_ViewForm.DoToolbarButton("ChangeProvMenuItem", ChartForm.CalledContext.Voice);
			return false;
		}
		
		public bool Voice_PrintPatientChart(Command vri, string Context, string RecogTxt)
		{
			_voiceSender.Voice.Speak(RecogTxt);
			_ViewForm.DoToolbarButton("PrintProgNotesWithChartMenuItem", ChartForm.CalledContext.Voice);
			return false;
		}
		#endregion Global Voices Methods

		#region Main Voices Methods
		/// <summary>
		/// Toggles one position: it is removed if already selected, otherwise added, after clearing
		/// the selection when bSingleTooth is set. Returns "Tooth &lt;name&gt; Selected" or "Tooth
		/// &lt;name&gt; Unselected" for speech.
		/// </summary>
		private string SelectMultiTooth(string szVoiceTooth, Int16 nVoiceTooth)
		{
			ArrayList arrSelected = new ArrayList(_ViewForm.m_teeth2dControl.SelectedToothPositions);
			string outMsg = "Tooth " + szVoiceTooth + " ";
			bool bFound = false;
			foreach (Int16 nSelectedTooth in arrSelected)
			{
				if (nSelectedTooth == nVoiceTooth)
				{
					arrSelected.Remove(nSelectedTooth);
					outMsg += "Unselected";
					bFound = true;
					// Leaving the loop right after Remove is required. Enumerating an ArrayList
					// after it has changed makes the enumerator throw.
					break;
				}
			}
			if (!bFound)
			{
				if (bSingleTooth)
				{
					arrSelected.Clear();
				}
				arrSelected.Add(nVoiceTooth);
				outMsg += "Selected";
			}
			// ToArray(typeof(Int16)) needs every element boxed as Int16. A boxed int would make it
			// throw InvalidCastException.
			_ViewForm.m_teeth2dControl.SelectedToothPositions = (short[])arrSelected.ToArray(typeof(Int16));
			return outMsg;
		}
		/// <summary>
		/// Adds every position from the lower tooth to the higher one, inclusive. When
		/// bPrimaryToothSpoken is set, positions marked '-' in Alphabet are skipped.
		/// </summary>
		private void SelectMultiTeeth(Boolean bPrimaryToothSpoken, Int16 nFirstTooth, Int16 nLastTooth)
		{
			if (nFirstTooth > nLastTooth)
			{//Smallest to Largest
				Int16 nTmp = nFirstTooth;
				nFirstTooth = nLastTooth;
				nLastTooth = nTmp;
			}
			ArrayList arrSelected = new ArrayList(_ViewForm.m_teeth2dControl.SelectedToothPositions);
			for (Int16 nIdx = nFirstTooth; nIdx <= nLastTooth; nIdx += 1)
			{
				// Alphabet is indexed by position - 1, so positions must stay within 1–32.
				// Example: primary A through T is 4–29; it skips 14–19 and selects twenty teeth.
				if (bPrimaryToothSpoken && Alphabet[nIdx-1] == '-')
				{// Skip inappropriate teeth
				}
				else
				{
					// Teeth are appended to the current selection rather than replacing it.
					arrSelected.Add(nIdx);
				}
			}
			_ViewForm.m_teeth2dControl.SelectedToothPositions = (short[])arrSelected.ToArray(typeof(Int16));
		}
		public bool Voice_SelectMultiTooth(Command vri, string Context, string RecogTxt)
		{
			// RecogTxt must start with the seven characters "Select ".
			string szVoiceTooth = RecogTxt.Substring("Select ".Length);
			// A letter gives a primary position from Alphabet; anything else is parsed as a
			// number. So "Select C" selects 6 and "Select 12" selects 12. Convert.ToInt16 throws
			// FormatException for text that is neither.
			Int16 nVoiceTooth = (Int16)(Alphabet.IndexOf(szVoiceTooth[0]) + 1);
			if (nVoiceTooth == 0)
			{
				nVoiceTooth = Convert.ToInt16(RecogTxt.Substring("Select ".Length));
			}
			string outMsg = SelectMultiTooth(szVoiceTooth, nVoiceTooth);
			_voiceSender.Voice.Speak(outMsg);
			return false;
		}
		public bool Voice_SelectMultiTeeth(Command vri, string Context, string RecogTxt)
		{
			string[] terms = RecogTxt.Split(new char[] { ' ' });
			if (terms.Length < 5)
			{
				throw new System.Exception("Invalid length for 'Select Teeth <1-32> Through <1-32>'");
			}

			// terms[2] and terms[4] are the two teeth in "Select Teeth X Through Y". Only the
			// first tooth sets the primary flag.
			Int16 nFirstTooth = (Int16)(Alphabet.IndexOf(terms[2][0]) + 1);
			bool bPrimaryToothSpoken = true;
			if (nFirstTooth == 0)
			{
				bPrimaryToothSpoken = false;
				nFirstTooth = Convert.ToInt16(terms[2]);
			}
			Int16 nLastTooth = (Int16)(Alphabet.IndexOf(terms[4][0]) + 1);
			if (nLastTooth == 0)
			{
				nLastTooth = Convert.ToInt16(terms[4]);
			}
			SelectMultiTeeth(bPrimaryToothSpoken, nFirstTooth, nLastTooth);
			_voiceSender.Voice.Speak(RecogTxt);
			return false;
		}

		public bool Voice_SelectToothInternational(Command vri, string Context, string RecogText)
		{
			string szVoiceTooth = RecogText.Substring("Select ".Length);
			// Spoken-digit recognition yields "1 1". The spaces are removed so the text matches
			// InternationalTooth, and the reply puts the spaced form back.
			string szTrimedTooth = szVoiceTooth.Replace(" ", "");
			Int16 nVoiceTooth = (Int16)(InternationalTooth.IndexOf(szTrimedTooth) + 1);
			if (nVoiceTooth == 0)
				throw new System.Exception("Invalid Tooth 'Select <11~48>' or 'Select <51~85>' with \"" + RecogText + "\"");
			
			// Each entry in InternationalTooth takes three characters, so (IndexOf + 1) / 3 gives
			// the entry number, and % 32 folds the primary half onto the same positions 1–32.
			// Example: "11" sits at index 21, so 22 / 3 = 7, which gives position 8. "55" sits at
			// index 105, so 106 / 3 = 35, 35 % 32 = 3, which gives position 4, the slot Alphabet
			// gives to A.
			nVoiceTooth = (Int16)((nVoiceTooth / 3) % 32 + 1);

			string outMsg = SelectMultiTooth(szTrimedTooth, nVoiceTooth);
			_voiceSender.Voice.Speak(outMsg.Replace(szTrimedTooth, szVoiceTooth));
			return false;
		}
		public bool Voice_SelectTeethRangeInternational(Command vri, string Context, string RecogText)
		{	// "Select <>[ <> <>] Through <>[ <> <>]"
			string[] szVoices = RecogText.Split(new char[]{' '});
			// Five words is the two-digit form, "Select Teeth 11 Through 21". Seven words is the
			// spoken-digit form, "Select Teeth 1 1 Through 2 1", whose digit pairs are joined
			// below. Example: "5 5" through "6 5" becomes 55 and 65, positions 4 and 13, and
			// selects the ten primary teeth A–J.
			if (szVoices.GetUpperBound(0) != 4 && szVoices.GetUpperBound(0) != 6)
			{
				throw new System.Exception("Invalid string length for 'Select Teeth <11-48> Through <11-48>' or 'Select Teeth <51-85> Through <51-85>'");
			}
			string szFirstVoice = szVoices[2];
			string szLastVoice  = szVoices[4];
			if (szVoices.GetUpperBound(0) == 6)
			{
				szFirstVoice = szVoices[2] + szVoices[3];
				szLastVoice  = szVoices[5] + szVoices[6];
			}

			bool bPrimaryToothSpoken = true;
			Int16 nFirstTooth = (Int16)(InternationalTooth.IndexOf(szFirstVoice) + 1);
			if (nFirstTooth == 0)
				throw new System.Exception("Invalid First Tooth Number String of \"" + szFirstVoice + "\"");
			// Permanent entries occupy indexes 0–95 of InternationalTooth, so a raw value below 96
			// means a permanent tooth was spoken; primary raw values start at 106. Only the first
			// tooth decides whether letter-less positions are skipped.
			if (nFirstTooth < 3 * 32)
			{// 3 is the Encoding size, 32 is the max tooth number in 11~48
			 // This quick test determines if it was spoken in Primary
				bPrimaryToothSpoken = false;
			}
			nFirstTooth = (Int16)((nFirstTooth / 3) % 32 + 1);

			Int16 nLastTooth = (Int16)(InternationalTooth.IndexOf(szLastVoice) + 1);
			if (nLastTooth == 0)
				throw new System.Exception("Invalid Last Tooth Number String of \"" + szLastVoice + "\"");
			nLastTooth = (Int16)((nLastTooth / 3) % 32 + 1);
			SelectMultiTeeth(bPrimaryToothSpoken, nFirstTooth, nLastTooth);
			
			_voiceSender.Voice.Speak(RecogText.ToLower());
			return false;
		}

		public bool Voice_UnselectAllTeeth(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.m_teeth2dControl.SelectedToothPositions = new Int16[0];
			return true;
		}
		#endregion Main Voices Methods

		#region GuruTab Voice Calls
		#region Main Tab
		
		public bool Voice_ViewMainChart(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.ActiveControl = _ViewForm.m_teeth2dControl as UserControl;
			return true;
		}
		public bool Voice_ViewPerio(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("PerioMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewClinicalNotes(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ViewClinNotesWindowMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewProgressNotes(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ViewProgNotesWindowMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewImage(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ViewImageWindowMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewProcButtons(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ViewProcBtnsWindowMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewProcCodes(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ViewProcCodesWindowMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		#endregion Main Tab
		#region View Tab
		public bool Voice_ViewFullMouth(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ZoomAllMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewUpperLeftQuadrant(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ULQuadZoomMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewLowerLeftQuadrant(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("LLQuadZoomMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewUpperRightQuadrant(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("URQuadZoomMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewLowerRightQuadrant(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("LRQuadZoomMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewUpperArch(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("UpperArchZoomMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewLowerArch(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("LowerArchZoomMenuItem", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewLeftSideOfMouth(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ViewGraphicChartLeftZoom", ChartForm.CalledContext.Voice);
			return true;
		}
		public bool Voice_ViewRightSideOfMouth(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DoToolbarButton("ViewGraphicChartRightZoom", ChartForm.CalledContext.Voice);
			return true;
		}
		#endregion View Tab

		#region Charting Tab
		public bool Voice_ChartingAutoState(Command vri, string Context, string RecogTxt)
		{
			int nRetCode = _ViewForm.DoToolbarButton("AutoStateButton", ChartForm.CalledContext.Voice);
			string szOnOff = " On";
			switch (nRetCode)
			{
				// A return of 0 is announced as Off, and every other value as On.
				case 0:
					szOnOff = " Off";
					break;
			}
			_voiceSender.Voice.Speak(RecogTxt + szOnOff);
			return false;
		}
		public bool Voice_ChartingExistingOther(Command vri, string Context, string RecogTxt)
		{
			_voiceSender.Voice.Speak(RecogTxt);
			_ViewForm.DoToolbarButton("ExistingOtherStateButton", ChartForm.CalledContext.Voice);
			return false;
		}
		public bool Voice_ChartingExisting(Command vri, string Context, string RecogTxt)
		{
			_voiceSender.Voice.Speak(RecogTxt);
			_ViewForm.DoToolbarButton("ExistingStateButton", ChartForm.CalledContext.Voice);
			return false;
		}
		public bool Voice_ChartingTreatmentPlan(Command vri, string Context, string RecogTxt)
		{
			_voiceSender.Voice.Speak(RecogTxt);
			_ViewForm.DoToolbarButton("TreatmentPlanStateButton", ChartForm.CalledContext.Voice);
			return false;
		}
		public bool Voice_ChartingCompleted(Command vri, string Context, string RecogTxt)
		{
			_voiceSender.Voice.Speak(RecogTxt);
			_ViewForm.DoToolbarButton("CompletedStateButton", ChartForm.CalledContext.Voice);
			return false;
		}
		#endregion Charting Tab
		#endregion GuruTab Voice Calls

		#region Dynamic UserControl Calls
		/// <summary>
		/// Carries a pane's voice object, its callback name and its user object through the wrapper
		/// command so Voice_GenericPanelCallBack can restore them.
		/// </summary>
		private class CBObj
		{
			public object cbLocation;
			public string cbFunction;
			public object cbBaseObj;

			public CBObj(object theLocation, string theFunction, object theBaseObj)
			{
				this.cbLocation = theLocation;
				this.cbFunction = theFunction;
				this.cbBaseObj = theBaseObj;
			}
		}
		private bool CallSubVocab(object TargetToCall, Command vri, string Context, string RecogTxt)
		{
			if (vri.UserDefObj != null)
			{
				if (vri.UserDefObj is string)
				{				
					try
					{
						// invoke the Voice_<ControlClass> method on what ever object was supplied.
						Type t = TargetToCall.GetType();
						// DeclaredOnly means the method must be declared on the target's own
						// runtime type; an inherited public method is not found. Exceptions thrown
						// inside the target arrive wrapped in TargetInvocationException. Returns
						// false when UserDefObj is null or not a string.
						return (bool)t.InvokeMember(vri.UserDefObj as string, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly, null, TargetToCall, new object[]{vri, Context, RecogTxt});
					}
					catch(System.Exception ex)
					{
						throw ex;
					}
				}
			}
			return false;
		}
		public bool Voice_ClinicalNotesControlGeneric(Command vri, string Context, string RecogTxt)
		{
			return this.CallSubVocab(this._ViewForm.clinicalNotesControl1.cncVoice, vri, Context, RecogTxt);
		}
		public bool Voice_ClinicalNotesTemplateGenericScreens(Command vri, string Context, string RecogTxt)
		{
			// initialize to a null template (won't have a description)
			Rallato.POAssist.CNSupport.CNTemplate tmpl = null;

			if (vri.UserDefObj is Rallato.POAssist.CNSupport.CNTemplate)
			{
				// this is called simply because we know it is a clinical note template object stored in the UserDefObj Property
				tmpl = vri.UserDefObj as Rallato.POAssist.CNSupport.CNTemplate;
			}
			
			bool bFoundTemplate = this._ViewForm.clinicalNotesControl1.AppendendTemplateByDiscription(tmpl.Description, Controls.ClinicalNotes.ClinicalNotesControl.CalledContext.VNMenuSelect);
		
			// When the template is found, the display text followed by ", Done" is spoken;
			// otherwise the recognised text is repeated after "Error finding, ".
			string szSaid = vri.TItm.DisplayText + ", Done";
			if (!bFoundTemplate)
			{
				szSaid = "Error finding, " + RecogTxt;
			}
			this._voiceSender.Voice.Speak(szSaid);

			return false;
		}
		public bool Voice_GenericPanelCallBack(Command vri, string Context, string RecogTxt)
		{
			if (vri.UserDefObj is CBObj)
			{
				CBObj cb = vri.UserDefObj as CBObj;
				try
				{
					Type t = cb.cbLocation.GetType();
					// The pane method receives a Command carrying its own callback name and user
					// object, together with the renumbered vocabulary item from this list. The
					// lookup uses the same DeclaredOnly rule as CallSubVocab.
					Command renamed = new Command(vri.TItm, vri.Show, cb.cbFunction, vri.TtsText, cb.cbBaseObj);
					return (bool)t.InvokeMember(cb.cbFunction, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly, null, cb.cbLocation, new object[]{renamed, Context, RecogTxt});
				}
				catch(System.Exception ex)
				{
					throw ex;
				}
			}
			return false;
		}
		#endregion
		#endregion // Methods

		#region Private Variables used by several Vocabularies
		ChartForm _ViewForm;
		IVoiceProvider _voiceSender;
		bool bSingleTooth = false;
		#endregion // Private Variables
	}
}
