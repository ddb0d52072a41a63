/*
 * Tests of the chart's progress notes and panes: the view filters, the date, provider and teeth
 * views, copying, and print preview. They also cover clinical notes with templates, the
 * presenter's cases, a new treatment-planned procedure, and the View menu's pane items. Open shows
 * the chart for a patient, and Click drives tools through DoToolbarButton as a menu click would;
 * other test classes use both. Results are read from the list's tab-delimited text, the private
 * toolbar and dock managers, and the programs log that WaitForLog polls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Controls.ClinicalNotes;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.Shared.Forms;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class NotesTests
	{
		#region Helpers
		/// <summary>
		/// The chart window shown with the patient selected.
		/// </summary>
		internal static ChartForm Open(int patientId)
		{
			ChartForm form = new ChartForm();
			form.Show();
			form.SetStartupPatient(patientId);
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Clicks the tool as its menu item would (a state button changes state first).
		/// </summary>
		internal static void Click(ChartForm form, string key)
		{
			// A result of -2 from DoToolbarButton fails the test; any other result passes.
			Assert.NotEqual(-2, form.DoToolbarButton(key, ChartForm.CalledContext.Click));
		}

		internal static StateButtonTool StateButton(ChartForm form, string key)
		{
			return (StateButtonTool)Tool(form, key);
		}

		private static ToolBase Tool(ChartForm form, string key)
		{
			UltraToolbarsManager tools = (UltraToolbarsManager)typeof(ChartForm).GetField("ToolbarsManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			return tools.Tools[key];
		}

		/// <summary>
		/// The listed rows of the progress notes, as the copied text has them.
		/// </summary>
		private static string[] Rows(ChartForm form)
		{
			// Drops the header line; for example, a header plus 22 rows gives 22 entries.
			return form.ProgressNotes.GetTabDelimitedTextVersion().Split(new[] { "\r\n" }, StringSplitOptions.None).Skip(1).ToArray();
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			return ModalDriver.Find<T>(parent, name);
		}

		private static string WaitForLog(string text)
		{
			string log = RegFuncs.GetPelneroExePath() + "programs/programs.log";
			// Polls every 50 ms, up to 100 times (about five seconds), until the log exists and
			// holds the text. It returns the log either way, or "" if the log was never written,
			// so the caller's Contains assertion reports a miss.
			for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).Contains(text)); i++)
			{
				Thread.Sleep(50);
			}
			return File.Exists(log) ? File.ReadAllText(log) : "";
		}
		#endregion

		[Fact]
		public void EachViewItemNarrowsTheListAndInvalidConditionsShowAsChosen()
		{
			using (new TestData())
			{
				ChartForm form = Open(1);
				try
				{
					// Patient 1 has 23 items; the invalid condition is not shown by default.
					Assert.Equal(22, Rows(form).Length);
					Assert.True(StateButton(form, "ReferralsMenuItem").Checked);
					// Each entry gives the view item, how many rows it covers, and a fragment
					// found only in those rows. For example, turning TreatmentPlanMenuItem off
					// leaves 22 - 3 = 19 rows, none containing "\tTP\t".
					string[][] views =
					{
						new[] { "TreatmentPlanMenuItem", "3", "\tTP\t" }, new[] { "ViewConditionsMenuItem", "2", "\tCond\t" },
						new[] { "CompletedMenuItem", "7", "\tD7140\t" }, new[] { "ViewExistingMenuItem", "6", "\tE\t" },
						new[] { "ExamsMenuItem", "1", "\tD0120\t" }, new[] { "ProcedureNotesMenuItem", "1", "Procedure Note" },
						new[] { "ViewClinicalNotesMenuItem", "1", "Clinical Note" }, new[] { "ReferralsMenuItem", "1", "\tReferral\t" }
					};
					foreach (string[] view in views)
					{
						Click(form, view[0]);
						Assert.False(StateButton(form, view[0]).Checked);
						Assert.Equal(22 - int.Parse(view[1]), Rows(form).Length);
						Assert.DoesNotContain(Rows(form), row => row.Contains(view[2]));
						// The second click turns the view back on and restores the full list.
						Click(form, view[0]);
						Assert.Equal(22, Rows(form).Length);
					}

					// Showing conditions lists the invalid condition too, giving all 23 items.
					Click(form, "SetupViewWithConditionsMenuItem");
					Assert.Equal(23, Rows(form).Length);
					// Under the existing setup, the invalid condition follows the Existing item,
					// so turning Existing off hides its 6 rows and that condition: 23 - 6 - 1 =
					// 16.
					Click(form, "SetupViewWithExistingMenuItem");
					Click(form, "ViewExistingMenuItem");
					Assert.Equal(23 - 6 - 1, Rows(form).Length);
					// With the do-not-view setup, Existing back on gives 22, and the invalid
					// condition is hidden again.
					Click(form, "SetupDoNotViewCondDiagMenuItem");
					Click(form, "ViewExistingMenuItem");
					Assert.Equal(22, Rows(form).Length);
				}
				finally
				{
					form.Close(true);
				}
			}
		}

		[Fact]
		public void DateRangeProviderAndSelectedTeethNarrowTheListUntilViewAll()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				ChartForm form = Open(1);
				try
				{
					DateTime from = new DateTime(2023, 1, 1);
					// Two dialogs come in order: the date range form, matched as a plain Form, and
					// then the provider picker. Only the From date is set, so the range is open at
					// its end.
					driver.On<Form>(f =>
					{
						DateTimePicker fromDate = Find<DateTimePicker>(f, "FromDate");
						fromDate.Checked = true;
						fromDate.Value = from;
						Assert.False(Find<DateTimePicker>(f, "ToDate").Checked);
						ModalDriver.Click(f, "OkButton");
					}).On<SelectProviderForm>(f =>
					{
						ListBox providers = Find<ListBox>(f, "ProviderList");
						// The provider is selected by its id rather than by list position.
						providers.SetSelected(providers.Items.Cast<Provider>().ToList().FindIndex(p => p.ProviderId == "CLIND"), true);
						ModalDriver.Click(f, "OkButton");
					});
					Click(form, "PaintBySelectViewMenuItem");
					Click(form, "ViewProgNotesByDateMenuItem");
					Assert.Equal(9, Rows(form).Length);
					Assert.True(Rows(form).All(row => DateTime.Parse(row.Split('\t')[0]) >= from));
					Assert.EndsWith(" - for the date range " + from.ToShortDateString() + " to ALL", form.Text);
					Assert.True(StateButton(form, "ViewProgNotesByDateMenuItem").Checked);

					Click(form, "ViewProgNotesByProviderMenuItem");
					driver.AssertDone();
					// Only two rows remain, with tooth columns "UR" and empty.
					Assert.Equal(new[] { "UR", "" }, Rows(form).Select(row => row.Split('\t')[1]));

					// View All drops the date and provider filters and restores the plain title.
					Click(form, "ViewAllProgressNotesMenuItem");
					Assert.Equal(22, Rows(form).Length);
					Assert.Equal("Pelnero Patient Chart - Harper, Jonah Lee (Joe)", form.Text);

					form.m_teeth2dControl.SelectedToothPositions = new short[] { 3 };
					Click(form, "ViewProgNotesBySelectedTeethMenuItem");
					Assert.Equal(new[] { "3", "UR" }, Rows(form).Select(row => row.Split('\t')[1]));
					// The teeth view clears View All, and View All in turn clears the teeth view.
					Assert.False(StateButton(form, "ViewAllProgressNotesMenuItem").Checked);
					Click(form, "ViewAllProgressNotesMenuItem");
					Assert.Equal(22, Rows(form).Length);
					Assert.False(StateButton(form, "ViewProgNotesBySelectedTeethMenuItem").Checked);
				}
				finally
				{
					form.Close(true);
				}
			}
		}

		[Fact]
		public void CopyPutsTheListedNotesOnTheClipboardAsTabDelimitedText()
		{
			using (new TestData())
			{
				ChartForm form = Open(1);
				try
				{
					Click(form, "CopyMenuItem");
					// The copied text holds a header line plus the 22 listed rows.
					string[] lines = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.None);
					Assert.Equal(23, lines.Length);
					Assert.Equal("Date\tTooth\tSurface\tCode\tDescription\tStatus\tProvider\tNotes", lines[0]);
					// Dates use the current culture's short format, so the expected text is built
					// the same way.
					Assert.Equal(new DateTime(2018, 9, 1).ToShortDateString() + "\t2\tO\tD2140\tAmalgam, one surface\tE\t\t", lines[1]);
					Assert.Contains(lines, line => line.EndsWith("\tProcedure Note\tC\tAMARLOW\tCrown seated; contacts and occlusion checked."));
				}
				finally
				{
					form.Close(true);
				}
			}
		}

		[Fact]
		public void PrintPreviewShowsTheNotesAndChartOnThePageSetUp()
		{
			using (new TestData())
			using (ModalDriver driver = new ModalDriver())
			{
				ChartForm form = Open(1);
				try
				{
					Bitmap page = null;
					// Printer setup turns on landscape; the preview, matched as a plain Form, must
					// report one page and yields a copy of its page image.
					driver.On<PrinterSetup>(f =>
					{
						Find<CheckBox>(f, "LandscapeCheck").Checked = true;
						ModalDriver.Click(f, "OkButton");
					}).On<Form>(f =>
					{
						Assert.Equal("Page 1 of 1", Find<Label>(f, "PageLabel").Text);
						// The image is copied into a new bitmap before the preview is closed.
						page = new Bitmap(Find<PictureBox>(f, "PagePicture").Image);
						ModalDriver.Click(f, "CloseButton");
					});
					Click(form, "SetupPrinterMenuItem");
					Click(form, "PrintProgNotesWithChartMenuItem");
					driver.AssertDone();

					Assert.True(page.Width > page.Height);
					// The chart's background is blue; text and lines are black or grey.
					int blue = 0;
					// Samples every fourth pixel of the upper half and counts those whose blue
					// exceeds red by more than 20; the count must pass 1000.
					for (int x = 0; x < page.Width; x += 4)
					{
						for (int y = 0; y < page.Height / 2; y += 4)
						{
							Color c = page.GetPixel(x, y);
							blue += c.B > c.R + 20 ? 1 : 0;
						}
					}
					Assert.True(blue > 1000, blue + " blue pixels");
				}
				finally
				{
					form.Close(true);
				}
			}
		}

		[Fact]
		public void ClinicalNoteWithATemplateIsSavedBeforeAnotherProgramStarts()
		{
			using (new TestData())
			{
				ChartForm form = Open(1);
				try
				{
					Click(form, "ViewClinNotesWindowMenuItem");
					ClinicalNotesControl notes = form.clinicalNotesControl1;
					// The patient starts with a single clinical note in the list.
					Assert.Single(Find<ListBox>(notes, "NotesList").Items.Cast<object>());
					Find<TextBox>(notes, "NoteText").Text = "Tooth 19 sensitive to cold.";
					ComboBox templates = Find<ComboBox>(notes, "TemplateList");
					// Template text is appended to the note: Recall by the button, then one found
					// by description with the VNMenuSelect context. "crown SEAT" is matched and
					// "Bleaching" is not.
					templates.SelectedIndex = templates.FindStringExact("Recall");
					ModalDriver.Click(notes, "AddTemplateButton");
					Assert.True(notes.AppendendTemplateByDiscription("crown SEAT", ClinicalNotesControl.CalledContext.VNMenuSelect));
					Assert.False(notes.AppendendTemplateByDiscription("Bleaching", ClinicalNotesControl.CalledContext.VNMenuSelect));
					Assert.NotNull(notes.SelectedNote);

					// Switching to the other program saves the open note first: the reloaded
					// patient has one clinical note whose text joins the typed text and both
					// templates in order, with the expected provider id.
					Click(form, "SwitchToTreatmentMgrMenuItem");
					string text = "Tooth 19 sensitive to cold. Reviewed medical history. Oral hygiene instructions given. Next recall in six months. Temporary removed, crown tried in, contacts and occlusion adjusted, cemented.";
					Patient saved = new Patient();
					saved.Select(1);
					IProgressItemContainer note = saved.Progress.Items.Cast<IProgressItemContainer>().Single(item => item.Kind == EProgressItemKind.ClinicalNote && item.Note == text);
					Assert.Equal("AMARLOW", note.ProviderId);
					// The saved note now sits in the list beside the original one.
					Assert.Equal(2, Find<ListBox>(notes, "NotesList").Items.Count);
					Assert.Contains(Rows(form), row => row.EndsWith("\tClinical Note\tC\tAMARLOW\t" + text));

					// Save clears the selection and the text, and the program start shows up in
					// the log.
					ModalDriver.Click(notes, "SaveButton");
					Assert.Null(notes.SelectedNote);
					Assert.Equal("", Find<TextBox>(notes, "NoteText").Text);
					Assert.Contains("TPMan.exe /s", WaitForLog("TPMan.exe /s"));
				}
				finally
				{
					form.Close(true);
				}
			}
		}

		[Fact]
		public void PresenterPaneListsTheCasesAndSwitchToPresenterOpensTheSelectedOne()
		{
			using (new TestData())
			{
				ChartForm form = Open(1);
				try
				{
					Click(form, "ViewPresenterWindowMenuItem");
					TreeView cases = Find<TreeView>(form, "CasesTree");
					// Each case node shows its title and status; its children list procedures as
					// tooth, code, description and status.
					Assert.Equal(new[] { "Restore lower left (None)", "Periodontal therapy (Accepted)" }, cases.Nodes.Cast<TreeNode>().Select(n => n.Text));
					Assert.Equal("18  D2740 Crown, porcelain/ceramic TP", cases.Nodes[0].Nodes[1].Text);
					cases.SelectedNode = cases.Nodes[0].Nodes[1];
					Click(form, "SwitchToPresenterMenuItem");
					// The selected case's id is passed on the logged command line, and the first
					// case's status moves from none to Proposed.
					Assert.Contains(" /CASEID1", WaitForLog(" /CASEID1"));
					Assert.Equal(ETxCaseStatus.Proposed, TxCase.LoadByPatient(1)[0].Status);
				}
				finally
				{
					form.Close(true);
				}
			}
		}

		[Fact]
		public void ANewTreatmentPlannedProcedureIsListedAndLightsTheTreatmentPlannerIcon()
		{
			using (new TestData())
			{
				ChartForm form = Open(6);
				try
				{
					ToolBase planner = Tool(form, "TreatmentPlannerMenuItem");
					// The current icon image reference is kept so that a new image object can be
					// detected.
					Image before = planner.SharedProps.AppearancesLarge.Appearance.Image;
					int rows = Rows(form).Length;
					// Adds a treatment-planned procedure on tooth 3 for the patient in view; the
					// list and the icon must update with no further call.
					ProcedureContainer.SetupCreateContainer(form.m_selectedPatient, 10, EChartStatus.TreatmentPlanned, ERallatoToothNumber.Tooth3, ERallatoToothNumber.Tooth3).DbAdd(form.m_selectedPatient, "CLIND");
					Assert.Equal(rows + 1, Rows(form).Length);
					Assert.NotSame(before, planner.SharedProps.AppearancesLarge.Appearance.Image);
				}
				finally
				{
					form.Close(true);
				}
			}
		}

		[Fact]
		public void ViewMenuOpensAndBringsForwardEachPane()
		{
			using (new TestData())
			{
				ChartForm form = Open(1);
				try
				{
					UltraDockManager panes = (UltraDockManager)typeof(ChartForm).GetField("DockManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					// These are parallel arrays: each menu item's pane key sits at the same index.
					string[] items = { "ViewProgNotesWindowMenuItem", "ViewClinNotesWindowMenuItem", "ViewPresenterWindowMenuItem", "ViewPerioWindowMenuItem", "ViewGraphicChartWindowMenuItem", "ViewProcCodesWindowMenuItem", "ViewProcBtnsWindowMenuItem" };
					string[] keys = { "ProgressNotesPane", "ClinicalNotesPane", "PresenterPane", "PerioPane", "GraphicChartPane", "ProcCodesPane", "ProcButtonsPane" };
					for (int i = 0; i < items.Length; i++)
					{
						// The pane is closed first, so the click has to reopen it and make it
						// active.
						panes.PaneFromKey(keys[i]).Closed = true;
						Click(form, items[i]);
						Assert.False(panes.PaneFromKey(keys[i]).Closed, keys[i]);
						Assert.True(panes.PaneFromKey(keys[i]).IsActive, keys[i]);
					}
				}
				finally
				{
					form.Close(true);
				}
			}
		}
	}
}
