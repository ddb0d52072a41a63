/*
 * Tests of notation strokes drawn over the chart. They cover editing, saving and viewing strokes,
 * the always-view option across patients and zoom, and the notation items rolling back when the
 * user lacks rights. Strokes are drawn by calling the input panel's protected mouse handlers.
 * Results are checked on the real screen pixel, in the saved ChartNotationRecord, and by whether
 * the input panel and notation toolbar are present.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Rallato.Controls.Notation;
using Rallato.PORep.Notation;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class NotationsTests
	{
		#region Helpers
		private static Control Chart(ChartForm form)
		{
			return (Control)form.m_teeth2dControl;
		}

		/// <summary>
		/// The notation panel over the chart; null when no notation shows.
		/// </summary>
		private static Control Input(ChartForm form)
		{
			// Searches only the chart control's direct children.
			return Chart(form).Controls.Cast<Control>().SingleOrDefault(c => c.Name == "NotationInput");
		}

		private static Notation Toolbar()
		{
			// Only a visible notation form counts; a hidden one gives null.
			return Application.OpenForms.OfType<Notation>().SingleOrDefault(n => n.Visible);
		}

		private static void Mouse(Control control, string method, Point point)
		{
			// The mouse handlers are protected, so they are invoked by reflection with a single
			// left-button event at the given point.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
		}

		/// <summary>
		/// Draws a stroke across the middle of the chart with the mouse.
		/// </summary>
		private static void Draw(Control input)
		{
			Size size = input.ClientSize;
			// For an 800 by 400 client area, the stroke runs from (200, 200) to (400, 200), so
			// OnScreen's sample point at (266, 200) lies on it.
			Mouse(input, "OnMouseDown", new Point(size.Width / 4, size.Height / 2));
			Mouse(input, "OnMouseMove", new Point(size.Width / 2, size.Height / 2));
			Mouse(input, "OnMouseUp", new Point(size.Width / 2, size.Height / 2));
		}

		/// <summary>
		/// The colour on the screen a third of the way across the middle of the chart.
		/// </summary>
		private static Color OnScreen(ChartForm form)
		{
			// Pumps messages for about 300 ms so that pending painting reaches the screen before
			// it is read.
			for (int i = 0; i < 10; i++)
			{
				Application.DoEvents();
				Thread.Sleep(30);
			}
			Control chart = Chart(form);
			using (Bitmap pixel = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(pixel))
			{
				// Copies from the screen rather than from the control, so the chart must be
				// visible and uncovered at that point.
				g.CopyFromScreen(chart.PointToScreen(new Point(chart.ClientSize.Width / 3, chart.ClientSize.Height / 2)), Point.Empty, new Size(1, 1));
				return pixel.GetPixel(0, 0);
			}
		}
		#endregion

		[Fact]
		public void EditedStrokesShowOverTheChartAreSavedAndShowAgainInView()
		{
			using (new TestData())
			{
				ChartForm form = NotesTests.Open(1);
				try
				{
					Assert.NotEqual(Color.Red.ToArgb(), OnScreen(form).ToArgb());
					NotesTests.Click(form, "EditChartNotationsMenuItem");
					Assert.True(Input(form).Enabled);
					ModalDriver.Click(Toolbar(), "RedPenButton");
					Draw(Input(form));
					Assert.Equal(Color.Red.ToArgb(), OnScreen(form).ToArgb());

					// A second Edit click ends editing; the assertions show that this saves the
					// strokes and removes both the panel and the notation toolbar.
					NotesTests.Click(form, "EditChartNotationsMenuItem");
					Assert.Null(Input(form));
					Assert.Null(Toolbar());
					ChartNotationRecord saved = new ChartNotationRecord();
					Assert.True(saved.Load(1));
					Assert.Equal(Color.Red.ToArgb(), saved.Strokes.Single().Argb);

					NotesTests.Click(form, "ViewChartNotationsMenuItem");
					// In view mode the panel is present but disabled, and the saved stroke is
					// drawn again.
					Assert.False(Input(form).Enabled);
					Assert.Null(Toolbar());
					Assert.Equal(Color.Red.ToArgb(), OnScreen(form).ToArgb());
				}
				finally
				{
					form.Close(true);
				}
			}
		}

		[Fact]
		public void AlwaysViewShowsOnlyPatientsWithNotationsAndZoomingClosesThem()
		{
			using (new TestData())
			{
				ChartForm form = NotesTests.Open(1);
				try
				{
					NotesTests.Click(form, "EditChartNotationsMenuItem");
					Draw(Input(form));
					NotesTests.Click(form, "EditChartNotationsMenuItem");
					NotesTests.Click(form, "AlwaysViewChartNotationsMenuItem");
					Assert.NotNull(Input(form));
					form.SetStartupPatient(2);
					// Patient 2 has no notations, so always-view shows no panel for them.
					Assert.Null(Input(form));
					form.SetStartupPatient(1);
					Assert.NotNull(Input(form));
					NotesTests.Click(form, "UpperArchZoomMenuItem");
					Assert.Null(Input(form));
					NotesTests.Click(form, "ZoomAllMenuItem");
					Assert.NotNull(Input(form));
				}
				finally
				{
					form.Close(true);
				}
			}
		}

		[Fact]
		public void RefusedRightsRollTheNotationItemsBack()
		{
			using (TestData data = new TestData())
			{
				// The user file in the test data swaps one right for two others, and that user is
				// made the logged-in one before the chart opens.
				string users = Path.Combine(data.Folder, "data", "users.xml");
				File.WriteAllText(users, File.ReadAllText(users).Replace("<Right>ChatChartModule</Right>", "<Right>EDITCHARTNOTATIONS</Right><Right>ATPATIENTAPPT</Right>"));
				RegFuncs.WriteAppSettingsString("General", "LoggedInUser", "EQUINT");
				ChartForm form = NotesTests.Open(1);
				try
				{
					foreach (string item in new[] { "EditChartNotationsMenuItem", "ViewChartNotationsMenuItem", "AlwaysViewChartNotationsMenuItem" })
					{
						NotesTests.Click(form, item);
						Assert.False(NotesTests.StateButton(form, item).Checked);
						Assert.Null(Input(form));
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
