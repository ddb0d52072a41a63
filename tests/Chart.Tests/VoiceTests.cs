using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;
using Rallato.Chart.SelectForms;
using Rallato.PORep;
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
		/// Says the phrase once the recognizer has the dialog's vocabulary in front.
		/// </summary>
		private static void Say(PassthroughVoiceProvider vp, string phrase)
		{
			for (int i = 0; i < 100 && !((VoiceRecognizer)vp.Voice).Hear(phrase); i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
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
						Say(vp, "upper left");
						Say(vp, "quad 4");
						Say(vp, "OK");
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
	}
}
