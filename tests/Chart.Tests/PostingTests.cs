/*
 * Checks how procedure codes become progress items for a patient. Some tests post through
 * ProcedureAdder.CreateNewProcedures with a tooth list and the treatment-planned status; others
 * open a ChartForm and post from the buttons pane, the codes tree or the typed codes box, with
 * Auto charting on or off and a status button pressed. Each dialog that posting raises is answered
 * in turn by a handler queued on a ModalDriver, and AssertDone checks that all were used. Results
 * are read by counting progress items before posting and formatting each later ProcedureContainer
 * as code, teeth and surfaces. The remaining tests exercise controls alone: tooth text, surface
 * entry, button setup, the codes tree and reserved voice phrases.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.Controls.ProcButtons;
using Rallato.Controls.ProcCodeList;
using Rallato.Controls.ToothSelectTextBox;
using Rallato.Chart.EditForms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Chart.SelectForms;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class PostingTests
	{
		#region Helpers

		/// <summary>
		/// This provider id is passed to each Post and to every DbAdd in these tests.
		/// </summary>
		private const string Provider = "AMARLOW";

		/// <summary>
		/// Patient 6 as the chart selects it, with the count of its progress items so far.
		/// </summary>
		private static Patient SelectPatient(out int itemsBefore)
		{
			Patient patient = new Patient();
			patient.Select(6);
			// The count is taken right after Select; NewProcedures and Posted skip that many items
			// to see only what a test added.
			itemsBefore = patient.Progress.Items.Count;
			return patient;
		}

		/// <summary>
		/// The procedures added after the first itemsBefore items.
		/// </summary>
		private static List<ProcedureContainer> NewProcedures(Patient patient, int itemsBefore)
		{
			List<ProcedureContainer> procedures = new List<ProcedureContainer>();
			int index = 0;
			foreach (IProgressItemContainer item in patient.Progress.Items)
			{
				// The index counts every item, not only procedures, so itemsBefore must be the
				// full item count. New items must also come after the old ones in Items.
				if (index++ >= itemsBefore && item is ProcedureContainer)
				{
					procedures.Add((ProcedureContainer)item);
				}
			}
			return procedures;
		}

		/// <summary>
		/// The new procedures as "code teeth surfaces" texts, the teeth by number or by area,
		/// e.g. "D2160 3 MOD", "D4341 UR".
		/// </summary>
		private static List<string> Posted(Patient patient, int itemsBefore)
		{
			return NewProcedures(patient, itemsBefore).ConvertAll(delegate(ProcedureContainer procedure)
			{
				// A nonzero Area means the procedure covers an area, so its ToothString is used
				// (e.g. "UR"). Otherwise the affected tooth numbers are joined with commas in
				// their stored order (e.g. "6,5,4,3").
				string teeth = procedure.Record.Area != 0 ? procedure.ToothString
					: string.Join(",", Array.ConvertAll(procedure.AffectedTeeth, delegate(ERallatoToothNumber t) { return ((int)t).ToString(); }));
				// Trim removes the spaces left by empty parts: "D0150" + " " + "" + " " + "" gives
				// "D0150  ", which becomes "D0150"; a tooth with no surface gives "D2750 19".
				return (procedure.AdaCode + " " + teeth + " " + procedure.Surface).Trim();
			});
		}

		private static IProgressItemContainer[] Post(Patient patient, string code, params ERallatoToothNumber[] teeth)
		{
			// Posts a single code with the treatment-planned status and returns the items the
			// batch created.
			return ProcedureAdder.CreateNewProcedures(new string[] { code }, patient, Provider, teeth, EChartStatus.TreatmentPlanned);
		}

		/// <summary>
		/// The chart window showing the patient, with Auto on or off and the status button
		/// (none for the toggle state) checked, and the teeth (positions) selected.
		/// </summary>
		private static ChartForm OpenChart(int patientId, bool auto, string statusKey, params short[] teeth)
		{
			ChartForm form = new ChartForm();
			form.Show();
			form.m_selectedPatient.Select(patientId);
			// The Auto button flips the state, so it is pressed only when the current state
			// differs from the one wanted.
			if (form.AutoChartingStateOn != auto)
			{
				form.DoToolbarButton(ChartForm.AUTO_STATE_BUTTON_KEY, ChartForm.CalledContext.Click);
			}
			if (statusKey != null)
			{
				PressStatus(form, statusKey);
			}
			// The positions are short values, the same type the chart control uses for its
			// selection.
			form.m_teeth2dControl.SelectedToothPositions = teeth;
			return form;
		}

		private static UltraToolbarsManager Toolbars(ChartForm form)
		{
			return (UltraToolbarsManager)typeof(ChartForm).GetField("ToolbarsManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// Clicks the status button as the toolbar does: the codes box leaves edit mode first.
		/// </summary>
		private static void PressStatus(ChartForm form, string key)
		{
			StateButtonTool button = (StateButtonTool)Toolbars(form).Tools[key];
			// Only an unchecked button is clicked, so calling this for the status already checked
			// leaves it checked.
			if (!button.Checked)
			{
				Toolbars(form).ClickTool(button);
			}
		}

		/// <summary>
		/// Types the text into the charting codes box.
		/// </summary>
		private static void TypeCodes(ChartForm form, string text)
		{
			ComboBoxTool box = (ComboBoxTool)Toolbars(form).Tools["ChartingProcedureCodes"];
			// The box is put in edit mode before its text is set, so the text counts as typed; a
			// later status press makes the box leave edit mode.
			Toolbars(form).BeginEdit(box);
			box.Text = text;
		}

		/// <summary>
		/// Answers the surface dialog with the surfaces text, by OK or Use For All.
		/// </summary>
		private static Action<SurfaceSelectForm> Surfaces(string text, bool useForAll)
		{
			return delegate(SurfaceSelectForm form)
			{
				// The click handlers are called directly with null arguments; setting DialogResult
				// afterwards is what closes the modal dialog.
				form.SurfSelectionControl.SurfacesString = text;
				if (useForAll)
				{
					form.ApplyAllButton_Click(form, null);
				}
				else
				{
					form.acceptButton_Click(form, null);
				}
				form.DialogResult = DialogResult.OK;
			};
		}

		/// <summary>
		/// Answers the tooth range dialog with the text ("from-to" in its split mode), or cancels
		/// it when the text is null.
		/// </summary>
		private static Action<ToothRangeSelectForm> Teeth(string text)
		{
			return delegate(ToothRangeSelectForm form)
			{
				if (text == null)
				{
					form.DialogResult = DialogResult.Cancel;
					return;
				}
				ToothSelectTextBox box = form.FromRangeSelectorBox;
				// In split mode the text must hold a '-', since index 1 of Split is read; "6-3"
				// gives "6" on the left and "3" on the right.
				if (box.SplitTextBox)
				{
					box.ToothSelectionTextboxSplitLeftText = text.Split('-')[0];
					box.ToothSelectionTextboxSplitRightText = text.Split('-')[1];
				}
				else
				{
					box.ToothSelectionTextboxText = text;
				}
				form.Accept_Click(form, null);
				form.DialogResult = DialogResult.OK;
			};
		}

		private static ERallatoToothNumber[] T(params int[] teeth)
		{
			// T(30, 3) casts each int to the tooth enum, keeping the order given.
			return Array.ConvertAll(teeth, delegate(int t) { return (ERallatoToothNumber)t; });
		}

		#endregion

		private static Button FindButton(Control parent, string text)
		{
			// Depth first; the first button whose text matches exactly, access-key '&' included as
			// in "&Post", is returned, else null.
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
		public void ButtonsAndTheCodesPanePostAtOnceWithAutoOnAndTheCheckedStatus()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver().On(Surfaces("MOD", false)).On(Surfaces("", true)))
			{
				ChartForm form = OpenChart(6, true, ChartForm.TREATMENT_PLAN_STATE_BUTTON_KEY, 3);
				int before = form.m_selectedPatient.Progress.Items.Count;
				form.DoToolbarButton("ViewProcBtnsWindowMenuItem", ChartForm.CalledContext.Click);
				// With Auto on, the button posts at once with the status checked at that moment,
				// treatment planned.
				FindButton(form.ProcButtons, "MOD Amalgam").PerformClick();

				// Completed is pressed before the codes pane posts, so the two D2750 procedures
				// get Completed.
				PressStatus(form, ChartForm.COMPLETED_STATE_BUTTON_KEY);
				form.DoToolbarButton("ViewProcCodesWindowMenuItem", ChartForm.CalledContext.Click);
				form.m_teeth2dControl.SelectedToothPositions = new short[] { 30, 19 };
				ProcCodeList codes = (ProcCodeList)typeof(ChartForm).GetField("ProcCodeList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				((TreeView)codes.Controls[0]).Nodes.Find("D2750", true)[0].Checked = true;
				FindButton(codes, "&Post").PerformClick();
				driver.AssertDone();

				// The two D2750 procedures come out as tooth 19 then tooth 30, though positions 30
				// and 19 were selected in that order.
				Assert.Equal(new string[] { "D2160 3 MOD", "D2750 19", "D2750 30" }, Posted(form.m_selectedPatient, before));
				Assert.Equal(new EChartStatus[] { EChartStatus.TreatmentPlanned, EChartStatus.Completed, EChartStatus.Completed },
					NewProcedures(form.m_selectedPatient, before).ConvertAll(delegate(ProcedureContainer p) { return p.ChartStatus; }).ToArray());
				// Posting clears the chart's tooth selection.
				Assert.Empty(form.m_teeth2dControl.SelectedToothPositions);
				form.Close(true);
			}
		}

		[Fact]
		public void TypedCodesWaitForAStatusButtonWithAutoOff()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver().On(Surfaces("", true)).OnMessageBox(DialogResult.OK))
			{
				ChartForm form = OpenChart(6, false, null, 3, 30);
				int before = form.m_selectedPatient.Progress.Items.Count;
				Assert.True(Toolbars(form).Tools["ChartingProcedureCodes"].SharedProps.Visible);
				TypeCodes(form, "D2750");
				// With Auto off, typing a code posts nothing until a status button is pressed.
				Assert.Empty(Posted(form.m_selectedPatient, before));
				PressStatus(form, ChartForm.COMPLETED_STATE_BUTTON_KEY);
				Assert.Equal(new string[] { "D2750 3", "D2750 30" }, Posted(form.m_selectedPatient, before));
				// After the status press posts, the toggle state button is checked again.
				Assert.True(((StateButtonTool)Toolbars(form).Tools["ToggleStateButton"]).Checked);

				form.m_teeth2dControl.SelectedToothPositions = new short[] { 14 };
				TypeCodes(form, "D9999");
				// D9999 is unknown, so pressing Existing only shows the message box, and the count
				// stays at the two D2750 procedures.
				PressStatus(form, ChartForm.EXISTING_STATE_BUTTON_KEY);
				driver.AssertDone();
				Assert.Equal(2, Posted(form.m_selectedPatient, before).Count);

				// Auto on again hides the box itself, not only its tool.
				form.DoToolbarButton(ChartForm.AUTO_STATE_BUTTON_KEY, ChartForm.CalledContext.Click);
				foreach (ToolStripItem item in Toolbars(form).Toolbars["Charting"].m_strip.Items)
				{
					// The check is on each combo's hosted Control, since the tool being hidden
					// does not by itself hide the box.
					Assert.False(item is ToolStripComboBox && ((ToolStripComboBox)item).Control.Visible);
				}
				form.Close(true);
			}
		}

		[Fact]
		public void ToggleExistenceCodesFlipTheTeethAndEachStatusNeedsItsRight()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				// A user denied the TxPlan right is added to the users table and made the
				// logged-in user before the chart opens.
				List<Provider> users = Rallato.Persist.XmlTable.Load<Provider>("users");
				Provider noPlans = new Provider();
				noPlans.ProviderId = "NOPLANS";
				noPlans.DeniedRights.Add("TxPlan");
				users.Add(noPlans);
				Rallato.Persist.XmlTable.Save("users", users);
				RegFuncs.WriteAppSettingsString("General", "LoggedInUser", "NOPLANS");
				ChartForm form = OpenChart(6, true, ChartForm.TREATMENT_PLAN_STATE_BUTTON_KEY, 3);
				Patient patient = form.m_selectedPatient;
				int before = patient.Progress.Items.Count;
				// Under treatment plan this user may not post, so nothing is added. The code stays
				// in the codes box and tooth 3 stays selected, waiting for another status.
				form.PostProcedures(new string[] { "D4381" });
				Assert.Empty(Posted(patient, before));
				Assert.Equal("D4381", ((ComboBoxTool)Toolbars(form).Tools["ChartingProcedureCodes"]).Text);
				Assert.Equal(new short[] { 3 }, form.m_teeth2dControl.SelectedToothPositions);

				// Pressing Existing posts the code left in the box on tooth 3, which gives the
				// first D4381. Tooth 3 is selected again because posting clears the selection.
				PressStatus(form, ChartForm.EXISTING_STATE_BUTTON_KEY);
				form.m_teeth2dControl.SelectedToothPositions = new short[] { 3 };
				form.PostProcedures(new string[] { "MISS", "D4381", "MISS" });
				// MISS is posted twice around D4381 on tooth 3, so the tooth flips to missing and
				// back, ending Permanent.
				Assert.Equal(EDentitionState.Permanent, patient.Progress.Dentition.GetDentitionState(3, DateTime.Now));
				form.m_teeth2dControl.SelectedToothPositions = new short[] { 5 };
				form.PostProcedures(new string[] { "MISS" });
				Assert.Equal(EDentitionState.Missing, patient.Progress.Dentition.GetDentitionState(5, DateTime.Now));
				// Two D4381 procedures on tooth 3 are posted in all: one from the box and one from
				// the array; the MISS codes add no ProcedureContainer.
				Assert.Equal(new string[] { "D4381 3", "D4381 3" }, Posted(patient, before));
				Assert.Equal(EChartStatus.ExistingCurrent, NewProcedures(patient, before)[0].ChartStatus);
				driver.AssertDone();
				form.Close(true);
			}
		}

		[Fact]
		public void ToothCodesGoThroughTheSurfaceDialog()
		{
			// Four surface answers, in posting order: MOD by OK for D2160; the restoration
			// painting panel, flags and Use For All for D2750 on both teeth; separate procedures
			// from "MO" for D2150; and a cancel for D2140.
			using (new TestData())
			using (ModalDriver driver = new ModalDriver()
				.On(Surfaces("MOD", false))
				.On<SurfaceSelectForm>(delegate(SurfaceSelectForm form)
				{
					form.ShowSRButton_Click(form, null);
					form.surfacePaintSelectionControl.SurfacePaintFlags = SurfaceRestorationFlags.PitMesial | SurfaceRestorationFlags.CuspDistobuccal;
					Surfaces("", true)(form);
				})
				.On<SurfaceSelectForm>(delegate(SurfaceSelectForm form)
				{
					form.SurfSelectionControl.ProcedurePostingOption = ProcPostingOption.ForSeparateProcs;
					Surfaces("MO", false)(form);
				})
				.On<SurfaceSelectForm>(delegate(SurfaceSelectForm form) { form.DialogResult = DialogResult.Cancel; }))
			{
				int before;
				Patient patient = SelectPatient(out before);
				Post(patient, "D2160", T(3));
				Post(patient, "D2750", T(30, 3));
				Post(patient, "D2150", T(14));
				Post(patient, "D2140", T(19, 20));
				driver.AssertDone();
				// D2750 was passed teeth 30 then 3 but posts tooth 3 first. "MO" with separate
				// procedures gives one D2150 per surface, and the cancelled D2140 posts nothing.
				Assert.Equal(new string[] { "D2160 3 MOD", "D2750 3", "D2750 30", "D2150 14 M", "D2150 14 O" }, Posted(patient, before));
				// Index 2 is D2750 on tooth 30, so the painted flags set in the single Use For All
				// dialog reach the second tooth too.
				Assert.Equal(SurfaceRestorationFlags.PitMesial | SurfaceRestorationFlags.CuspDistobuccal, NewProcedures(patient, before)[2].SurfaceRestorationCustomizationFlags);
			}
		}

		[Fact]
		public void CodesWithoutTheirTeethAskForThemAndRangesPostOnce()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver()
				.On(Teeth("3,5"))
				.On(Teeth(null))
				.On(Teeth("6-3")))
			{
				int before;
				Patient patient = SelectPatient(out before);
				Post(patient, "D4381");
				Post(patient, "D4381");
				Post(patient, "D5211");
				// D5212 is given its teeth, so no dialog opens; the three teeth stay in the order
				// given.
				Post(patient, "D5212", T(22, 24, 23));
				// D5110 is passed tooth 20 but posts teeth 1 to 16, so its teeth do not come from
				// the argument.
				Post(patient, "D5110", T(20));
				driver.AssertDone();
				// The D5211 range is one procedure listing 6, 5, 4, 3, not one per tooth.
				Assert.Equal(new string[] { "D4381 3", "D4381 5", "D5211 6,5,4,3", "D5212 22,24,23", "D5110 1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16" }, Posted(patient, before));
				// Index 3 is D5212; its range runs from 22 to 24 though 23 was passed last.
				Assert.Equal(ERallatoToothNumber.Tooth22, NewProcedures(patient, before)[3].RangeStart);
				Assert.Equal(ERallatoToothNumber.Tooth24, NewProcedures(patient, before)[3].RangeEnd);
			}
		}

		[Fact]
		public void QuadrantAndSextantCodesAskWithTheSelectedTeethsAreasChecked()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver()
				.On<QuadSelectForm>(delegate(QuadSelectForm form)
				{
					// Teeth 3, 2 and 14 preselect upper right and upper left; the handler adds
					// lower right, so three quadrant procedures are posted.
					Assert.Equal(new EProcedureQuadrant[] { EProcedureQuadrant.UpperRight, EProcedureQuadrant.UpperLeft }, form.quadrantSelectionControl1.SelectedQuadrants);
					form.quadrantSelectionControl1.lowerRightCB.Checked = true;
					form.ultraButton1_Click(form, null);
				})
				.On<SextantSelectForm>(delegate(SextantSelectForm form)
				{
					// Teeth 8 and 9 preselect only the upper anterior sextant, which posts with
					// area text S2.
					Assert.Equal(new EProcedureSextant[] { EProcedureSextant.UpperAnterior }, form.sextantSelectionControl1.SelectedSextants);
					form.Accept_Click(form, null);
				}))
			{
				int before;
				Patient patient = SelectPatient(out before);
				Post(patient, "D4341", T(3, 14, 2));
				Post(patient, "D4321", T(8, 9));
				driver.AssertDone();
				Assert.Equal(new string[] { "D4341 UR", "D4341 UL", "D4341 LR", "D4321 S2" }, Posted(patient, before));
			}
		}

		[Fact]
		public void MultiCodesPostTheirSubCodesAndBridgesSpanTheRange()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver()
				.On(Surfaces("", false))
				.On(Surfaces("", false))
				.On(Surfaces("", true)))
			{
				int before;
				Patient patient = SelectPatient(out before);
				// NPEXAM posts three sub-codes with no teeth, and SRP4 posts D4341 in four
				// quadrants.
				Post(patient, "NPEXAM", T(3));
				Post(patient, "SRP4");
				// The bridge on teeth 6 and 3 posts D6750 on each end and D6240 on each tooth
				// between (4 and 5).
				IProgressItemContainer[] bridge = Post(patient, "BRIDGE", T(6, 3));
				driver.AssertDone();
				Assert.Equal(new string[] { "D0150", "D0210", "D1110", "D4341 UR", "D4341 UL", "D4341 LL", "D4341 LR",
					"D6750 3", "D6750 6", "D6240 4", "D6240 5" }, Posted(patient, before));
				// The batch returns the procedures it posted.
				Assert.Equal<IProgressItemContainer>(NewProcedures(patient, before).GetRange(7, 4), bridge);
			}
		}

		[Fact]
		public void BridgesNeedTeethBetweenTheirEnds()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver()
				.OnMessageBox(DialogResult.OK)
				.OnMessageBox(DialogResult.OK)
				.On(Teeth("3-4"))
				.OnMessageBox(DialogResult.OK)
				.On(Teeth(null)))
			{
				int before;
				Patient patient = SelectPatient(out before);
				Post(patient, "BRIDGE", T(3));
				Post(patient, "BRIDGE", T(3, 4));
				Post(patient, "BRIDGE");
				driver.AssertDone();
				Assert.Empty(Posted(patient, before));
			}
		}

		[Fact]
		public void UnknownAndRetiredCodesOnlyTellTheUser()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver()
				.OnMessageBox(DialogResult.OK)
				.OnMessageBox(DialogResult.OK)
				.OnMessageBox(DialogResult.OK))
			{
				int before;
				Patient patient = SelectPatient(out before);
				Post(patient, "D9999", T(3));
				// The lower-case code is refused like the unknown one; the box below gives the
				// same code in upper case.
				Post(patient, "xx01", T(3));
				Assert.Empty(Posted(patient, before));

				// Typed, the code comes in upper case, as the charting codes box gives it.
				ChartForm form = OpenChart(6, false, null, 10);
				before = form.m_selectedPatient.Progress.Items.Count;
				TypeCodes(form, "XX01");
				PressStatus(form, ChartForm.TREATMENT_PLAN_STATE_BUTTON_KEY);
				driver.AssertDone();
				Assert.Empty(Posted(form.m_selectedPatient, before));
				form.Close(true);
			}
		}

		[Fact]
		public void SurfacePaintingOfARestorationIsEditedAndSaved()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver().On<EditSurfPaintForm>(delegate(EditSurfPaintForm form)
			{
				SurfacePaintSelection paint = ModalDriver.Find<SurfacePaintSelection>(form, "SurfPaintSelectionCtrl");
				Assert.True(paint.isPaintSurfaceEnabled(PaintType.PAINT_SURF_CUSP_DISTOLINGUAL));
				paint.SurfacePaintFlags = SurfaceRestorationFlags.CuspDistolingual | SurfaceRestorationFlags.PitDistal;
				form.DialogResult = DialogResult.OK;
			}))
			{
				int before;
				Patient patient = SelectPatient(out before);
				// Two completed procedures, codes 19 and 12, are added on teeth 3 and 4; only
				// tooth 3 then reports a surface restoration, and tooth 30 has none.
				ProcedureContainer.SetupCreateContainer(patient, 19, EChartStatus.Completed, ERallatoToothNumber.Tooth3, ERallatoToothNumber.Tooth3).DbAdd(patient, Provider);
				ProcedureContainer.SetupCreateContainer(patient, 12, EChartStatus.Completed, ERallatoToothNumber.Tooth4, ERallatoToothNumber.Tooth4).DbAdd(patient, Provider);
				Assert.True(ESPProcSelect.DoesToothHaveSurfaceRestoration(patient, ERallatoToothNumber.Tooth3));
				Assert.False(ESPProcSelect.DoesToothHaveSurfaceRestoration(patient, ERallatoToothNumber.Tooth4));
				Assert.False(ESPProcSelect.DoesToothHaveSurfaceRestoration(patient, ERallatoToothNumber.Tooth30));
				Patient sample = new Patient();
				sample.Select(1);
				// Patient 1's own data already has a surface restoration on tooth 15.
				Assert.True(ESPProcSelect.DoesToothHaveSurfaceRestoration(sample, ERallatoToothNumber.Tooth15));

				ESPProcSelect.EditSurfaceRestoration(patient, ERallatoToothNumber.Tooth3);
				driver.AssertDone();
				// A fresh Patient reloads patient 6 from storage, so the painted flags must have
				// been saved, not only set in memory.
				Patient again = new Patient();
				again.Select(6);
				Assert.Equal(SurfaceRestorationFlags.CuspDistolingual | SurfaceRestorationFlags.PitDistal, NewProcedures(again, before)[0].SurfaceRestorationCustomizationFlags);
			}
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
				// ButtonExists matches the code regardless of case.
				Assert.True(pane.ButtonExists("d2160"));
				Assert.False(pane.ButtonExists("D6240"));

				using (ModalDriver driver = new ModalDriver().On<ProcButtonsSetupForm>(delegate(ProcButtonsSetupForm setup)
				{
					setup.CaptionBox.Text = "Bridge pontic";
					// The codes are typed in lower case and separated by a comma and space; the
					// new button posts them upper-cased and trimmed.
					setup.CodesBox.Text = "d6240, D6750";
					setup.AddBtn.PerformClick();
					setup.OkBtn.PerformClick();
				}))
				{
					pane.Setup();
					driver.AssertDone();
				}
				Assert.True(pane.ButtonExists("D6240"));

				// A new pane finds the added button, so Setup saved it where a later pane reads
				// it.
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
				// D0120 is checked after D2750.
				tree.Nodes.Find("D0120", true)[0].Checked = true;
				FindButton(pane, "&Post").PerformClick();
				// The codes come out as D0120 then D2750, not in the order they were checked.
				// Posting unchecks them.
				Assert.Equal(new string[] { "D0120", "D2750" }, posted);
				Assert.False(tree.Nodes.Find("D2750", true)[0].Checked);
			}
		}

		[Fact]
		public void VoiceCommandsMayNotTakeTheChartsOwnPhrasesOrSpecialCharacters()
		{
			foreach (string phrase in new string[] { "  view   PERIO ", "Select 12", "select teeth a through c", "Quadrant 2", "Completed", "Use For All", "Cusp Distolingual", "Lower Anterior Sextant" })
			{
				// "  view   PERIO " is reserved, so phrases are matched ignoring case and extra
				// spaces.
				Assert.True(ReservedVoiceCommandList.IsReserved("Procedure_Codes", phrase), phrase);
			}
			Assert.False(ReservedVoiceCommandList.IsReserved("Procedure_Codes", "Gold crown"));
			// The same phrase is free under another list name, so reservation depends on the list.
			Assert.False(ReservedVoiceCommandList.IsReserved("Other", "Completed"));
			int position;
			Assert.True(ReservedVoiceCommandList.FindSpecialChar("Root canal, molar", out position));
			// The comma in "Root canal, molar" is at index 10, counting from 0.
			Assert.Equal(10, position);
			// A period, apostrophe, hyphen, space and digit count as no special character, and the
			// position is then -1.
			Assert.False(ReservedVoiceCommandList.FindSpecialChar("Dr. O'Neil-Smith 2", out position));
			Assert.Equal(-1, position);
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
			// In split mode the two end boxes give the teeth from K through M, ends included.
			Assert.Equal(new ERallatoToothNumber[] { ERallatoToothNumber.ToothK, ERallatoToothNumber.ToothL, ERallatoToothNumber.ToothM }, box.GetTeeth);
			box.ToothSelectionTextboxSplitRightText = "";
			// With one end empty, no teeth come back.
			Assert.Empty(box.GetTeeth);
		}

		[Fact]
		public void SurfaceEntriesBecomeOneProcedureEachOrOnePerSurface()
		{
			SurfaceSelectionControl control = new SurfaceSelectionControl();
			// An empty control gives one empty entry, not an empty array.
			Assert.Equal(new string[] { "" }, control.SurfacesStrings);

			control.SurfacesString = "mod, DO";
			control.MesialCheckEditor.Checked = true;
			control.IncisalCheckEditor.Checked = true;
			// Typed entries are split at commas, trimmed and upper-cased. The checked Mesial and
			// Incisal boxes add "MO" as a third entry while UseIncisorSurfaces is off.
			Assert.Equal(new string[] { "MOD", "DO", "MO" }, control.SurfacesStrings);

			control.UseIncisorSurfaces = true;
			control.AddSelectedSurfacesToString();
			// With UseIncisorSurfaces on, the same two boxes add "MI", joined to the text with a
			// comma.
			Assert.Equal("MOD,DO,MI", control.SurfacesString);
			// Adding the checked boxes to the text clears them.
			Assert.False(control.MesialCheckEditor.Checked);

			control.ProcedurePostingOption = ProcPostingOption.ForSeparateProcs;
			// Separate procedures give one entry per distinct surface, in first-seen order across
			// all entries.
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
				// A fresh driver for each text expects exactly one message box per refused text.
				using (ModalDriver driver = new ModalDriver().OnMessageBox(DialogResult.OK))
				{
					Assert.False(control.ValidateSurfaceString());
					driver.AssertDone();
				}
			}
			control.SurfacesString = "mod,b5,L";
			// Lower case and the digit in "b5" are accepted.
			Assert.True(control.ValidateSurfaceString());
		}
	}
}
