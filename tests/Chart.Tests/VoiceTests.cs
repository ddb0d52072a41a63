using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
		/// Records what the recognizer calls.
		/// </summary>
		public class Receiver : IReceiveFromVoice
		{
			public List<string> Calls = new List<string>();

			public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
			{
				Calls.Add(RetCode + " " + Context);
			}

			public bool Voice_Tooth(Command vri, string Context, string RecogTxt)
			{
				Calls.Add(Context + ": " + RecogTxt);
				return true;
			}
		}

		[Theory]
		[InlineData("SELECT <1-32>", "select 3", "SELECT 3")]
		[InlineData("SELECT <1-32>", "Select   32", "SELECT 32")]
		[InlineData("select <A-T>", "SELECT c", "select C")]
		[InlineData("Select <11-18>", "select 11", "Select 11")]
		[InlineData("SelecT <1 1 - 1 8>", "select 1  8", "SelecT 1 8")]
		[InlineData("SelecT teeth <1 1-1 8> through <2 1 - 2 8>", "select teeth 1 2 through 2 4", "SelecT teeth 1 2 through 2 4")]
		[InlineData("Auto-State", "auto state", "Auto-State")]
		[InlineData("SELECT <1-32>", "select 33", null)]
		[InlineData("select <A-T>", "select U", null)]
		[InlineData("Select <11-18>", "select 1 1", null)]
		[InlineData("View Quadrant 2", "view quadrant 20", null)]
		public void PhraseMatchesRecognitionTextWithSlotsAndAnyCase(string recognitionText, string phrase, string recognized)
		{
			Assert.Equal(recognized, RecognitionText.Match(recognitionText, phrase));
		}

		[Fact]
		public void PhraseReachesTheFrontReceiversCallback()
		{
			using (VoiceRecognizer voice = new VoiceRecognizer("Chart", new System.Windows.Forms.Form()))
			{
				Receiver chart = new Receiver();
				Receiver dialog = new Receiver();
				CommandList teeth = new CommandList();
				teeth.Add(new Command(new VocabItem(1, "Select <1-32>", "SELECT <1-32>"), "Voice_Tooth"));
				int hidden = teeth.Add(new Command(new VocabItem(2, "Quadrant 2", "2", "Quad 2"), "Voice_Tooth"));
				teeth[hidden].Show = false;
				CommandList range = new CommandList();
				range.Add(new Command(new VocabItem(1, "Quadrant 2", "2", "Quad 2"), "Voice_Tooth"));

				voice.SendCommand("Teeth", chart, "Teeth", (long)VoiceModuleReq.VMOD_SEND_CMD_MODE, teeth);
				Assert.True(voice.Hear("select 3"));
				Assert.False(voice.Hear("quad 2"));
				Assert.Equal(new[] { "7 Teeth", "Teeth: SELECT 3" }, chart.Calls);

				// A dialog's vocabulary comes in front; once it unloads, the chart's is asked for again.
				voice.SendCommand("Select Quadrant", dialog, "SelectQuadrant", Command.SESSION_LOAD, range);
				Assert.False(voice.Hear("select 3"));
				Assert.True(voice.Hear("QUAD 2"));
				Assert.Equal("Select Quadrant: Quad 2", dialog.Calls[1]);
				voice.SendCommand("Select Quadrant", dialog, "SelectQuadrant", Command.SESSION_UNLOAD, range);
				Assert.Equal("3 Teeth", chart.Calls[2]);
				Assert.False(voice.Hear("quad 2"));
			}
		}
	
		/// <summary>
		/// Says each phrase once the recognizer has a vocabulary that takes it.
		/// </summary>
		private static void Say(IVoice voice, params string[] phrases)
		{
			foreach (string phrase in phrases)
			{
				bool heard = false;
				for (int i = 0; i < 100 && !(heard = ((VoiceRecognizer)voice).Hear(phrase)); i++)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				Assert.True(heard, phrase);
			}
		}

		[Fact]
		public void QuadrantDialogTakesQuadrantsByVoice()
		{
			using (TestData data = new TestData())
			using (Form chart = new Form())
			using (ModalDriver driver = new ModalDriver())
			{
				PassthroughVoiceProvider vp = new PassthroughVoiceProvider();
				chart.Show();
				vp.InitializeVoice("Chart", chart);
				VoiceDynLoad.InjectVoiceProvider(vp);
				try
				{
					driver.On<QuadSelectForm>(dialog =>
					{
						Say(vp.Voice, "upper left", "quad 4", "OK");
					});
					Assert.Equal(new[] { EProcedureQuadrant.UpperLeft, EProcedureQuadrant.LowerRight }, QuadSelectForm.SelectQuadrants("D4341", new ERallatoToothNumber[0]));
					driver.AssertDone();
				}
				finally
				{
					vp.CloseVoice();
					VoiceDynLoad.InjectVoiceProvider(new PassthroughVoiceProvider());
				}
			}
		}
	
		/// <summary>
		/// Opens the chart with voice on and patient 2 (primary teeth at 4 to 13) selected.
		/// </summary>
		private static void WithVoicedChart(EToothNumberingSystem numbering, Action<ChartForm, IVoice> test)
		{
			using (new TestData())
			{
				RegFuncs.WriteAppSettings("Voice", "VoiceEnabled", 1);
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
				Assert.Equal(new short[] { 8, 4, 5, 6 }, form.m_teeth2dControl.SelectedToothPositions);
			});
		}
	
		[Fact]
		public void PaneVocabulariesActOnTheirPanes()
		{
			WithVoicedChart(EToothNumberingSystem.UniversalNumbering, (form, voice) =>
			{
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
			return (EChartStatus)typeof(ChartForm).GetMethod("GetCurrentlySelectedState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
		}

		[Fact]
		public void SetupSavesAPhraseThatPostsItsCodeOnceVerified()
		{
			WithVoicedChart(EToothNumberingSystem.UniversalNumbering, (form, voice) =>
			{
				using (ModalDriver driver = new ModalDriver())
				{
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
