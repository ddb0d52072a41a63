/*
 * Drives the chart's voice commands by feeding phrases straight to the recognizer. The tests cover
 * tooth selection in Universal and FDI numbering, view and pane commands, charting states, the
 * modal select dialogs, and setting up a spoken procedure phrase. Each chart test runs inside
 * WithVoicedChart, which enables voice in a TestData copy, opens the chart on patient 2 and
 * afterwards restores a passthrough provider. ModalDriver answers the dialogs and message boxes
 * that a phrase opens, in the order they are queued.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;
using Rallato.Chart.SelectForms;
using Rallato.Controls;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.Shared;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class VoiceTests
	{
		/// <summary>
		/// Says each phrase once the recognizer has a vocabulary that takes it.
		/// </summary>
		private static void Say(IVoice voice, params string[] phrases)
		{
			foreach (string phrase in phrases)
			{
				bool heard = false;
				// Hear is retried up to 100 times, 20 ms apart, with window messages pumped
				// between tries, because the phrase may be taken only after the window has
				// processed earlier events. A phrase never heard fails with the phrase itself as
				// the message.
				for (int i = 0; i < 100 && !(heard = ((VoiceRecognizer)voice).Hear(phrase)); i++)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				Assert.True(heard, phrase);
			}
		}

		/// <summary>
		/// Xlib functions, used only to move the X input focus.
		/// </summary>
		[DllImport("libX11.so.6")]
		private static extern IntPtr XOpenDisplay(string name);

		[DllImport("libX11.so.6")]
		private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

		[DllImport("libX11.so.6")]
		private static extern int XCloseDisplay(IntPtr display);

		[Fact]
		public void SelectDialogsTakeTheirPhrasesOneAfterAnother()
		{
			WithVoicedChart(EToothNumberingSystem.UniversalNumbering, (form, voice) =>
			{
				// The user types in the recognizer window, which gives it the X input focus.
				IntPtr display = XOpenDisplay(null);
				// Revert-to 0 and time zero are Xlib's RevertToNone and CurrentTime.
				XSetInputFocus(display, ((Form)voice).Handle, 0, IntPtr.Zero);
				XCloseDisplay(display);
				using (ModalDriver driver = new ModalDriver())
				{
					// The handlers run in queue order. The quadrant dialog takes two quadrant
					// phrases and OK, and the sextant dialog takes one sextant phrase and OK.
					// While the sextant dialog is open, the chart's "select 3" must not be heard.
					driver.On<QuadSelectForm>(dialog => Say(voice, "upper left", "quad 4", "OK"))
						.On<SextantSelectForm>(dialog =>
						{
							Say(voice, "Upper Anterior Sextant");
							Assert.False(((VoiceRecognizer)voice).Hear("select 3"));
							Say(voice, "OK");
						});
					Assert.Equal(new[] { EProcedureQuadrant.UpperLeft, EProcedureQuadrant.LowerRight }, QuadSelectForm.SelectQuadrants("D4341", new ERallatoToothNumber[0]));
					Assert.Equal(new[] { EProcedureSextant.UpperAnterior }, SextantSelectForm.SelectSextants("D4321", new ERallatoToothNumber[0]));
					driver.AssertDone();
				}
				// Once both dialogs are closed, the chart vocabulary takes "Select 3" again.
				Say(voice, "Select 3");
				Assert.Equal(new short[] { 3 }, form.m_teeth2dControl.SelectedToothPositions);
			});
		}
	
		/// <summary>
		/// Opens the chart with voice on and patient 2 (primary teeth at 4 to 13) selected.
		/// </summary>
		private static void WithVoicedChart(EToothNumberingSystem numbering, Action<ChartForm, IVoice> test)
		{
			using (new TestData())
			{
				RegFuncs.WriteAppSettings("Voice", "VoiceEnabled", 1);
				// The numbering system is set on the cached practice before the form is built.
				RallatoSysCache.Practice.ToothNumberingSystem = numbering;
				ChartForm form = new ChartForm();
				try
				{
					form.Show();
					form.SetStartupPatient(2);
					test(form, VoiceDynLoad.vp.Voice);
				}
				finally
				{
					form.Close(true);
					// A passthrough provider and a null message-box provider stop voice from
					// reaching later tests.
					VoiceDynLoad.InjectVoiceProvider(new PassthroughVoiceProvider());
					RallatoMessageBox.InjectVoiceProvider(null);
				}
			}
		}

		[Fact]
		public void ChartSelectsTeethZoomsAndClearsThePatientBySpokenCommands()
		{
			WithVoicedChart(EToothNumberingSystem.UniversalNumbering, (form, voice) =>
			{
				Say(voice, "Select 3", "select c", "select teeth 20 through 22", "View Upper Arch");
				// "select c" gives position 6 and "20 through 22" gives three positions, added
				// after 3.
				Assert.Equal(new short[] { 3, 6, 20, 21, 22 }, form.m_teeth2dControl.SelectedToothPositions);
				Assert.Equal(EChartViewFlavor.UpperArch, form.m_teeth2dControl.ChartView);
				Say(voice, "Clear Patient");
				Assert.False(form.m_selectedPatient.IsValid);
			});
		}

		[Fact]
		public void ChartTakesInternationalToothNumbers()
		{
			WithVoicedChart(EToothNumberingSystem.FDI, (form, voice) =>
			{
				Say(voice, "select 11", "select teeth 55 through 53");
				// FDI 11 is position 8, and primary teeth 55 through 53 give 4, 5 and 6; the list
				// keeps the order in which teeth were selected.
				Assert.Equal(new short[] { 8, 4, 5, 6 }, form.m_teeth2dControl.SelectedToothPositions);
			});
		}
	
		[Fact]
		public void PaneVocabulariesActOnTheirPanes()
		{
			WithVoicedChart(EToothNumberingSystem.UniversalNumbering, (form, voice) =>
			{
				// View Exams toggles the filter, so the value is read first and the test expects
				// its negation.
				bool exams = form.ProgressNotes.Filter.ViewExams;
				Say(voice, "View Progress Notes", "View Exams");
				Assert.Equal(!exams, form.ProgressNotes.Filter.ViewExams);
				Say(voice, "View Image", "View By Selected Teeth");
				Assert.True(Img.Image.RallatoImage.Service.ViewBySelectedTeeth);
				Say(voice, "View All Images");
			});
		}

		[Fact]
		public void ProcedurePanesTakeChartingStates()
		{
			WithVoicedChart(EToothNumberingSystem.UniversalNumbering, (form, voice) =>
			{
				Say(voice, "View Procedure Buttons", "Completed");
				Assert.Equal(EChartStatus.Completed, CheckedStatus(form));
				Say(voice, "Treatment Plan");
				Assert.Equal(EChartStatus.TreatmentPlanned, CheckedStatus(form));
			});
		}

		private static EChartStatus CheckedStatus(ChartForm form)
		{
			// Reads the private selected charting state by reflection.
			return (EChartStatus)typeof(ChartForm).GetMethod("GetCurrentlySelectedState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
		}

		[Fact]
		public void SetupSavesAPhraseThatPostsItsCodeOnceVerified()
		{
			WithVoicedChart(EToothNumberingSystem.UniversalNumbering, (form, voice) =>
			{
				using (ModalDriver driver = new ModalDriver())
				{
					// Add opens the editor, which gets D0120 and "Recall Exam"; back in setup,
					// post verification is checked and OK pressed. The two message boxes answer
					// the two spoken postings. No on the first leaves the progress item count
					// unchanged, and Yes on the second posts one D0120 procedure.
					driver.On<VoiceProcSetup>(setup => ModalDriver.Click(setup, "AddButton"))
						.On<EditVoiceProc>(edit => Enter(edit, "D0120", "Recall Exam"))
						.On<VoiceProcSetup>(setup =>
						{
							ModalDriver.Find<CheckBox>(setup, "VerifyPostCheckBox").Checked = true;
							ModalDriver.Click(setup, "OkBtn");
						})
						.OnMessageBox(DialogResult.No)
						.OnMessageBox(DialogResult.Yes);
					form.DoToolbarButton("VoiceProcSetup", ChartForm.CalledContext.Click);
					Assert.True(form.VerifyBeforeVoicePost);
					int before = form.m_selectedPatient.Progress.Items.Count;
					Say(voice, "View Procedure Buttons", "recall exam");
					Assert.Equal(before, form.m_selectedPatient.Progress.Items.Count);
					Say(voice, "recall exam");
					driver.AssertDone();
					// Only items after the earlier count are searched, and Single requires exactly
					// one procedure among them.
					Assert.Equal("D0120", form.m_selectedPatient.Progress.Items.Cast<IProgressItemContainer>().Skip(before).OfType<ProcedureContainer>().Single().AdaCode);
				}
			});
		}

		private static void Enter(EditVoiceProc edit, string code, string command)
		{
			ModalDriver.Find<Control>(edit, "ProcEditBox").Text = code;
			ModalDriver.Find<Control>(edit, "VoiceCmdEditBox").Text = command;
			ModalDriver.Click(edit, "OKBtn");
		}

		[Fact]
		public void VoiceCommandEditorRefusesTakenReservedAndSpecialPhrases()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				VoiceCommandList commands = new VoiceCommandList();
				commands.Add("d2750", "gold crown");
				// The first two entries are each refused with a message box, matching the stored
				// pair only when case is ignored. Each reserved or special phrase leaves
				// DialogResult at None with no message box, and "Periodic Exam" is accepted.
				driver.On<EditVoiceProc>(edit => Enter(edit, "D2750", "Crown"))
					.OnMessageBox(DialogResult.OK)
					.On<EditVoiceProc>(edit => Enter(edit, "D0120", "GOLD Crown"))
					.OnMessageBox(DialogResult.OK)
					.On<EditVoiceProc>(edit =>
					{
						foreach (string refused in new string[] { "Treatment Plan", "Exam, periodic" })
						{
							Enter(edit, "D0120", refused);
							Assert.Equal(DialogResult.None, edit.DialogResult);
						}
						Enter(edit, "D0120", "Periodic Exam");
					});
				ProcedureVoiceCmd cmd = EditVoiceProc.CreateVoiceCmd(commands);
				driver.AssertDone();
				Assert.Equal("Periodic Exam", cmd.Command);
			}
		}
	}
}
