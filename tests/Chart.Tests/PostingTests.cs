using System;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.Controls.ProcButtons;
using Rallato.Controls.ProcCodeList;
using Rallato.Controls.ToothSelectTextBox;
using Rallato.PORep;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class PostingTests
	{
		private static Button FindButton(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button && control.Text == text)
				{
					return (Button)control;
				}
				Button inner = FindButton(control, text);
				if (inner != null)
				{
					return inner;
				}
			}
			return null;
		}

		[Fact]
		public void ProcedureButtonsPostTheirCodesAndSetupSavesNewButtons()
		{
			using (new TestData())
			{
				ProcButtons pane = new ProcButtons();
				string[] posted = null;
				pane.ProcessProceduresEvent += delegate(object sender, string[] codes) { posted = codes; };
				FindButton(pane, "MOD Amalgam").PerformClick();
				Assert.Equal(new string[] { "D2160" }, posted);
				Assert.True(pane.ButtonExists("d2160"));
				Assert.False(pane.ButtonExists("D6240"));

				using (ModalDriver driver = new ModalDriver().On<ProcButtonsSetupForm>(delegate(ProcButtonsSetupForm setup)
				{
					setup.CaptionBox.Text = "Bridge pontic";
					setup.CodesBox.Text = "d6240, D6750";
					setup.AddBtn.PerformClick();
					setup.OkBtn.PerformClick();
				}))
				{
					pane.Setup();
					driver.AssertDone();
				}
				Assert.True(pane.ButtonExists("D6240"));

				ProcButtons restarted = new ProcButtons();
				restarted.ProcessProceduresEvent += delegate(object sender, string[] codes) { posted = codes; };
				FindButton(restarted, "Bridge pontic").PerformClick();
				Assert.Equal(new string[] { "D6240", "D6750" }, posted);
			}
		}

		[Fact]
		public void ProcedureCodesPanePostsTheCheckedCodesByCategory()
		{
			using (new TestData())
			{
				ProcCodeList pane = new ProcCodeList();
				TreeView tree = (TreeView)pane.Controls[0];
				string[] posted = null;
				pane.ProcessProceduresEvent += delegate(object sender, string[] codes) { posted = codes; };
				Assert.Equal("Diagnostic", tree.Nodes[0].Text);
				tree.Nodes.Find("D2750", true)[0].Checked = true;
				tree.Nodes.Find("D0120", true)[0].Checked = true;
				FindButton(pane, "&Post").PerformClick();
				Assert.Equal(new string[] { "D0120", "D2750" }, posted);
				Assert.False(tree.Nodes.Find("D2750", true)[0].Checked);
			}
		}

		[Theory]
		[InlineData("us", "3", "3")]
		[InlineData("us", "3-6", "3 4 5 6")]
		[InlineData("us", "3,5, 7", "3 5 7")]
		[InlineData("us", "6-3", "6 5 4 3")]
		[InlineData("us", "a-c", "33 34 35")]
		[InlineData("us", "3-C", "")]
		[InlineData("us", "33", "")]
		[InlineData("international", "11-13", "8 7 6")]
		[InlineData("INTERNATIONAL", "18,28,38,48", "1 16 17 32")]
		[InlineData("international", "55,65,75,85", "33 42 43 52")]
		[InlineData("international", "3", "")]
		public void ToothBoxReadsTeethByItsNumbering(string nationality, string text, string expected)
		{
			ToothSelectTextBox box = new ToothSelectTextBox();
			box.ToothNationality = nationality;
			box.ToothSelectionTextboxText = text;
			Assert.Equal(expected, string.Join(" ", Array.ConvertAll(box.GetTeeth, delegate(ERallatoToothNumber t) { return ((int)t).ToString(); })));
		}

		[Fact]
		public void SplitToothBoxGivesTheRangeBetweenItsEnds()
		{
			ToothSelectTextBox box = new ToothSelectTextBox();
			box.SplitTextBox = true;
			box.ToothSelectionTextboxSplitLeftText = "K";
			box.ToothSelectionTextboxSplitRightText = "M";
			Assert.Equal(new ERallatoToothNumber[] { ERallatoToothNumber.ToothK, ERallatoToothNumber.ToothL, ERallatoToothNumber.ToothM }, box.GetTeeth);
			box.ToothSelectionTextboxSplitRightText = "";
			Assert.Empty(box.GetTeeth);
		}

		[Fact]
		public void SurfaceEntriesBecomeOneProcedureEachOrOnePerSurface()
		{
			SurfaceSelectionControl control = new SurfaceSelectionControl();
			Assert.Equal(new string[] { "" }, control.SurfacesStrings);

			control.SurfacesString = "mod, DO";
			control.MesialCheckEditor.Checked = true;
			control.IncisalCheckEditor.Checked = true;
			Assert.Equal(new string[] { "MOD", "DO", "MO" }, control.SurfacesStrings);

			control.UseIncisorSurfaces = true;
			control.AddSelectedSurfacesToString();
			Assert.Equal("MOD,DO,MI", control.SurfacesString);
			Assert.False(control.MesialCheckEditor.Checked);

			control.ProcedurePostingOption = ProcPostingOption.ForSeparateProcs;
			Assert.Equal(new string[] { "M", "O", "D", "I" }, control.SurfacesStrings);
			Assert.True(control.ValidateSurfaceString());
		}

		[Fact]
		public void SurfaceTextWithAStrangeLetterOrARepeatedSurfaceIsRefused()
		{
			SurfaceSelectionControl control = new SurfaceSelectionControl();
			foreach (string text in new string[] { "MOX", "MOD,OI", "BF" })
			{
				control.SurfacesString = text;
				using (ModalDriver driver = new ModalDriver().OnMessageBox(DialogResult.OK))
				{
					Assert.False(control.ValidateSurfaceString());
					driver.AssertDone();
				}
			}
			control.SurfacesString = "mod,b5,L";
			Assert.True(control.ValidateSurfaceString());
		}
	}
}
