/*
 * Tests the chart form's toolbar items and the 2D teeth control's painting, numbering and click
 * selection against the patients of TestData. Form tests go through WithChart, which shows a
 * ChartForm on a selected patient and passes on its 2D control. Control tests build a bare control
 * from a patient's default charting filter with Chart. At maps a point in a tooth's own units to a
 * control pixel through ToothTransform, so Pixel and Scale read colours and zoom without fixed
 * screen coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Rallato.Chart.Engine2D;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.Shared;
using Rallato.Shared.Settings.Chart;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class ChartTests
	{
		#region Helpers
		/// <summary>
		/// Runs the test on the chart form showing the patient, and closes the form.
		/// </summary>
		private static void WithChart(int patientId, Action<ChartForm, Rallato2DTeethControl> test)
		{
			// TestData is disposed only after the form is closed, because the finally block runs
			// inside this using.
			using (new TestData())
			{
				ChartForm form = new ChartForm();
				try
				{
					form.Show();
					form.m_selectedPatient.Select(patientId);
					// Processes the window messages queued by showing the form and selecting the
					// patient before the test reads the control.
					Application.DoEvents();
					// The cast throws InvalidCastException if the form's chart field holds any
					// other control type.
					test(form, (Rallato2DTeethControl)form.m_teeth2dControl);
				}
				finally
				{
					// Runs even when an assertion throws, so a failed test does not leave its form
					// open.
					form.Close(true);
				}
			}
		}

		private static Rallato2DTeethControl Chart(int patientId)
		{
			Patient patient = new Patient();
			patient.Select(patientId);
			// The control paints the mouth state of a filter over the patient's progress items,
			// reset to the default charting state.
			ProgressFilter filter = new ProgressFilter(patient.Progress.Items);
			filter.SetToDefaultChartingState();
			Rallato2DTeethControl chart = new Rallato2DTeethControl();
			// With a fixed size, the control has a client area for ToothTransform and DrawToBitmap
			// without being placed on a form.
			chart.Size = new Size(900, 400);
			chart.Mouth = filter.MouthFilter;
			return chart;
		}

		private static Bitmap Picture(Control chart)
		{
			// The bitmap matches the client area, so a point from At that falls inside the control
			// is a valid GetPixel index.
			Bitmap bitmap = new Bitmap(chart.ClientSize.Width, chart.ClientSize.Height);
			chart.DrawToBitmap(bitmap, chart.ClientRectangle);
			return bitmap;
		}

		/// <summary>
		/// The point of a tooth at (x, y) in its own units: crown ±0.5, facial -y, mesial +x.
		/// </summary>
		private static Point At(Rallato2DTeethControl chart, short position, float x, float y)
		{
			using (Matrix matrix = chart.ToothTransform(position))
			{
				PointF[] point = { new PointF(x, y) };
				matrix.TransformPoints(point);
				// Rounds to the nearest whole pixel, so the point can index GetPixel and be
				// compared in a HashSet.
				return Point.Round(point[0]);
			}
		}

		private static int Pixel(Bitmap picture, Rallato2DTeethControl chart, short position, float x, float y)
		{
			Point point = At(chart, position, x, y);
			// Colours are compared as ARGB integers, so a match with Color.Blue is exact, alpha
			// included.
			return picture.GetPixel(point.X, point.Y).ToArgb();
		}

		private static float Scale(Rallato2DTeethControl chart, short position)
		{
			using (Matrix matrix = chart.ToothTransform(position))
			{
				// For a fixed rotation this sum grows in proportion to the zoom. Unrotated with
				// scale s it is s + 0, and rotated by 90 degrees it is 0 + s.
				return Math.Abs(matrix.Elements[0]) + Math.Abs(matrix.Elements[1]);
			}
		}
		#endregion

		#region Tools of the chart form
		[Fact]
		public void ZoomItemsShowTheirTeethLarger()
		{
			WithChart(1, delegate(ChartForm form, Rallato2DTeethControl chart)
			{
				float whole = Scale(chart, 9);
				string[] keys = { "UpperArchZoomMenuItem", "LowerArchZoomMenuItem", "ULQuadZoomMenuItem", "URQuadZoomMenuItem", "LLQuadZoomMenuItem", "LRQuadZoomMenuItem", "ViewGraphicChartLeftZoom", "ViewGraphicChartRightZoom", "ZoomAllMenuItem" };
				EChartViewFlavor[] views = { EChartViewFlavor.UpperArch, EChartViewFlavor.LowerArch, EChartViewFlavor.UpperLeftQuadrant, EChartViewFlavor.UpperRightQuadrant, EChartViewFlavor.LowerLeftQuadrant, EChartViewFlavor.LowerRightQuadrant, EChartViewFlavor.RGCLeftArch, EChartViewFlavor.RGCRightArch, EChartViewFlavor.Whole };
				// keys[i] must switch the control to views[i], so the two arrays are kept in step
				// by index.
				for (int i = 0; i < keys.Length; i++)
				{
					form.DoToolbarButton(keys[i], ChartForm.CalledContext.Click);
					Assert.Equal(views[i], chart.ChartView);
					// Index 2 is the upper left quadrant, which holds tooth 9, so the enlargement
					// is checked only there.
					if (i == 2)
					{
						Assert.True(Scale(chart, 9) > 1.5 * whole);
					}
				}
				// After ZoomAllMenuItem, the last key, tooth 9's scale must equal the whole-view
				// baseline exactly.
				Assert.Equal(whole, Scale(chart, 9));
			});
		}

		[Fact]
		public void EngineItemsDrawTwoDTeethArchAndMouthGraphics()
		{
			WithChart(1, delegate(ChartForm form, Rallato2DTeethControl chart)
			{
				// After each engine item, tooth 9's centre is recorded. Three distinct points show
				// that each mode lays the teeth out differently.
				HashSet<Point> places = new HashSet<Point>();
				string[] keys = { "ArchGraphicView", "MouthGraphicView", "View2DTeethMenuItem" };
				EEngineFlavor[] modes = { EEngineFlavor.ArchGraphic, EEngineFlavor.MouthGraphic, EEngineFlavor.EngineFlavor2D };
				for (int i = 0; i < keys.Length; i++)
				{
					form.DoToolbarButton(keys[i], ChartForm.CalledContext.Click);
					// The engine items change the mode of the same control rather than replacing
					// it.
					Assert.Same(chart, form.m_teeth2dControl);
					Assert.Equal(modes[i], chart.EngineMode);
					places.Add(At(chart, 9, 0, 0));
				}
				Assert.Equal(3, places.Count);
			});
		}

		[Fact]
		public void DentitionItemsChangeSaveAndRepaintTheTeeth()
		{
			WithChart(1, delegate(ChartForm form, Rallato2DTeethControl chart)
			{
				// Changing all teeth to primary turns position 4 into A while position 3 stays 3.
				// A freshly loaded Patient sees primary teeth, so the change was saved.
				form.DoToolbarButton("PrimPermChangeAllPrimMenuItem", ChartForm.CalledContext.Click);
				Assert.Equal(ERallatoToothNumber.ToothA, chart.Mouth[4].ToothNumber);
				Assert.Equal(ERallatoToothNumber.Tooth3, chart.Mouth[3].ToothNumber);
				Patient reloaded = new Patient();
				reloaded.Select(1);
				Assert.True(reloaded.Progress.Dentition.HasPrimaryTeeth());

				// Changing only the selected position 4 returns it to permanent 4, and the form
				// then clears the selection.
				chart.SelectedToothPositions = new short[] { 4 };
				form.DoToolbarButton("PrimPermChangeSelectedMenuItem", ChartForm.CalledContext.Click);
				Assert.Equal(ERallatoToothNumber.Tooth4, chart.Mouth[4].ToothNumber);
				Assert.Empty(chart.SelectedToothPositions);

				form.DoToolbarButton("ChangeAllMenuItem", ChartForm.CalledContext.Click);
				Assert.Equal(ERallatoToothNumber.ToothA, chart.Mouth[4].ToothNumber);
				Assert.Equal(ERallatoToothNumber.Tooth5, chart.Mouth[5].ToothNumber);

				// A position without a primary tooth cannot change: the form says so.
				chart.SelectedToothPositions = new short[] { 1 };
				// The driver answers the form's message box with OK, so the modal call returns and
				// the click completes.
				using (ModalDriver driver = new ModalDriver().OnMessageBox(DialogResult.OK))
				{
					form.DoToolbarButton("PrimPermChangeSelectedMenuItem", ChartForm.CalledContext.Click);
					driver.AssertDone();
				}

				form.DoToolbarButton("PrimPermChangeAllPermMenuItem", ChartForm.CalledContext.Click);
				Assert.False(form.m_selectedPatient.Progress.Dentition.HasPrimaryTeeth());
				Assert.Equal(ERallatoToothNumber.Tooth4, chart.Mouth[4].ToothNumber);
			});
		}

		[Fact]
		public void SelectionFollowsClicksIntoTheFormAndClearSelectedTeethEmptiesIt()
		{
			WithChart(1, delegate(ChartForm form, Rallato2DTeethControl chart)
			{
				// With notes viewed by selected teeth, each click updates the notes filter. A
				// plain click on 3 selects it, and a click with the last argument true adds 14.
				form.DoToolbarButton("ViewProgNotesBySelectedTeethMenuItem", ChartForm.CalledContext.Click);
				chart.ClickTooth(At(chart, 3, 0, 0), MouseButtons.Left, false);
				Assert.Equal(new[] { ERallatoToothNumber.Tooth3 }, form.ProgressNotes.Filter.ViewBySelectedTeeth);
				chart.ClickTooth(At(chart, 14, 0, 0), MouseButtons.Left, true);
				Assert.Equal(new[] { ERallatoToothNumber.Tooth3, ERallatoToothNumber.Tooth14 }, form.ProgressNotes.Filter.ViewBySelectedTeeth);

				// Clearing empties both the control's selection and the progress notes filter.
				form.DoToolbarButton("ClearSelectedTeethButton", ChartForm.CalledContext.Click);
				Assert.Empty(chart.SelectedToothPositions);
				Assert.Empty(form.ProgressNotes.Filter.ViewBySelectedTeeth);
			});
		}

		[Fact]
		public void PaintBySelectedViewPaintsWhatTheProgressNotesShow()
		{
			WithChart(1, delegate(ChartForm form, Rallato2DTeethControl chart)
			{
				// With completed work hidden from the notes, the first click of
				// paint-by-selected-view leaves tooth 3's mesial area unpainted in blue but still
				// paints tooth 2's centre green. The second click turns the mode off, and the blue
				// returns.
				form.ProgressNotes.Filter.ViewCompletedWork = false;
				form.DoToolbarButton("PaintBySelectViewMenuItem", ChartForm.CalledContext.Click);
				using (Bitmap picture = Picture(chart))
				{
					Assert.NotEqual(Color.Blue.ToArgb(), Pixel(picture, chart, 3, 0.36f, 0));
					Assert.Equal(Color.Green.ToArgb(), Pixel(picture, chart, 2, 0, 0));
				}
				form.DoToolbarButton("PaintBySelectViewMenuItem", ChartForm.CalledContext.Click);
				using (Bitmap picture = Picture(chart))
				{
					Assert.Equal(Color.Blue.ToArgb(), Pixel(picture, chart, 3, 0.36f, 0));
				}
			});
		}

		[Fact]
		public void CopyGraphicChartTakesThePictureOfTheChartOnScreen()
		{
			WithChart(1, delegate(ChartForm form, Rallato2DTeethControl chart)
			{
				// The copied image has the size of the control's client area and shows the same
				// pixels, blue on tooth 3's mesial area and red at tooth 18's centre.
				form.DoToolbarButton("CopyGraphicChartMenuItem", ChartForm.CalledContext.Click);
				using (Bitmap picture = (Bitmap)form.GetChartImage())
				{
					Assert.Equal(chart.ClientSize, picture.Size);
					Assert.Equal(Color.Blue.ToArgb(), Pixel(picture, chart, 3, 0.36f, 0));
					Assert.Equal(Color.Red.ToArgb(), Pixel(picture, chart, 18, 0, 0));
				}
			});
		}
		#endregion

		#region Rules of the control
		[Fact]
		public void WorkIsPaintedInItsStatusColourOnItsTeethAndSurfaces()
		{
			using (new TestData())
			{
				Rallato2DTeethControl chart = Chart(1);
				using (Bitmap picture = Picture(chart))
				{
					// Completed MO amalgam on 3, planned DO composite over caries on 19.
					Assert.Equal(Color.Blue.ToArgb(), Pixel(picture, chart, 3, 0.36f, 0));
					// The occlusal centre of 3 is blue too, while its distal side at -0.36 is not,
					// so only the work's surfaces are filled.
					Assert.Equal(Color.Blue.ToArgb(), Pixel(picture, chart, 3, 0, 0));
					Assert.NotEqual(Color.Blue.ToArgb(), Pixel(picture, chart, 3, -0.36f, 0));
					Assert.Equal(Color.Red.ToArgb(), Pixel(picture, chart, 19, -0.36f, 0));
					Assert.NotEqual(Color.Red.ToArgb(), Pixel(picture, chart, 19, 0.36f, 0));
					// Existing crown on 15, existing-other bridge on 20, fracture on 8.
					Assert.Equal(Color.Green.ToArgb(), Pixel(picture, chart, 15, 0.36f, 0));
					// The bridge is read at +0.36 on y, the lingual side, because facial is -y.
					Assert.Equal(Color.Purple.ToArgb(), Pixel(picture, chart, 20, 0, 0.36f));
					// A y of -1 lies beyond the crown's facial edge at -0.5.
					Assert.Equal(Color.DarkOrange.ToArgb(), Pixel(picture, chart, 8, 0, -1));
					// 1 was extracted: no tooth where 16 has one.
					Assert.NotEqual(Pixel(picture, chart, 16, 0, 0.4f), Pixel(picture, chart, 1, 0, 0.4f));
				}

				// A changed completed-work colour shows on the next rendering of the same control
				// without reloading the patient.
				ChartAppearance.CompletedWorkColor = Color.Lime;
				using (Bitmap picture = Picture(chart))
				{
					Assert.Equal(Color.Lime.ToArgb(), Pixel(picture, chart, 3, 0.36f, 0));
				}
			}
		}

		[Fact]
		public void PrimaryTeethAreSmallerAndNumberedInThePracticesNumbering()
		{
			using (new TestData())
			{
				Rallato2DTeethControl chart = Chart(2);
				// The label area is the bounding box of two facial points beyond tooth 4's crown,
				// between -2.2 and -1.6 on y.
				Rectangle label = new Rectangle(At(chart, 4, -0.5f, -2.2f), new Size(1, 1));
				label = Rectangle.Union(label, new Rectangle(At(chart, 4, 0.5f, -1.6f), new Size(1, 1)));
				using (Bitmap universal = Picture(chart))
				{
					// MO on primary A (position 4): the mesial area lies inside its smaller crown.
					Assert.Equal(Color.Blue.ToArgb(), Pixel(universal, chart, 4, 0.27f, 0));
					// The point at 0.45 would still lie inside a permanent crown's ±0.5, yet it
					// reads the same as 0.62, so the primary crown ends before it.
					Assert.Equal(Pixel(universal, chart, 4, 0.62f, 0), Pixel(universal, chart, 4, 0.45f, 0));
					Assert.Equal(Color.Blue.ToArgb(), Pixel(universal, chart, 20, 0, 0));

					// Switching the practice to FDI must change at least one pixel in the label
					// area while tooth 4's centre keeps its colour.
					RallatoSysCache.Practice.ToothNumberingSystem = EToothNumberingSystem.FDI;
					using (Bitmap fdi = Picture(chart))
					{
						bool differs = false;
						for (int x = label.Left; x <= label.Right; x++)
						{
							for (int y = label.Top; y <= label.Bottom; y++)
							{
								differs |= universal.GetPixel(x, y) != fdi.GetPixel(x, y);
							}
						}
						Assert.True(differs);
						Assert.Equal(Pixel(universal, chart, 4, 0, 0), Pixel(fdi, chart, 4, 0, 0));
					}
				}
			}
		}

		[Fact]
		public void ClicksSelectTeethByTheRules()
		{
			using (new TestData())
			{
				Rallato2DTeethControl chart = Chart(1);
				List<string> events = new List<string>();
				// Each selection change is logged as its positions joined by commas, and each
				// right click as its position and point, so the list records the order of events.
				chart.SelectionChanged += selection => events.Add(string.Join(",", selection));
				chart.ToothRightClicked += e => events.Add("right " + e.ToothPosition + " " + e.Point);

				// Clicking 5 selects 5. A click on 7 at y -1.9, beyond its crown, still selects 7,
				// and adding 30 gives 7,30.
				chart.ClickTooth(At(chart, 5, 0, 0), MouseButtons.Left, false);
				chart.ClickTooth(At(chart, 7, 0, -1.9f), MouseButtons.Left, false);
				chart.ClickTooth(At(chart, 30, 0, 0), MouseButtons.Left, true);
				// Adding 7 again removes it and leaves 30. A plain click on 30, already the only
				// selection, raises no event, and neither does the click at (2, 2).
				chart.ClickTooth(At(chart, 7, 0, 0), MouseButtons.Left, true);
				chart.ClickTooth(At(chart, 30, 0, 0), MouseButtons.Left, false);
				chart.ClickTooth(new Point(2, 2), MouseButtons.Left, false);
				chart.ClickTooth(At(chart, 12, 0, 0), MouseButtons.Right, false);
				// With selection and right clicks disabled, the clicks on 3 raise nothing. Setting
				// {30} over {30} raises no event, and null clears the selection, logged as "".
				chart.SelectionEnabled = false;
				chart.RightClickEnabled = false;
				chart.ClickTooth(At(chart, 3, 0, 0), MouseButtons.Left, false);
				chart.ClickTooth(At(chart, 3, 0, 0), MouseButtons.Right, false);
				chart.SelectedToothPositions = new short[] { 30 };
				chart.SelectedToothPositions = null;

				Assert.Equal(new[] { "5", "7", "7,30", "30", "right 12 " + At(chart, 12, 0, 0), "" }, events);
				Assert.Empty(chart.SelectedToothPositions);

				// Zoomed to the upper right quadrant, the lower teeth are not there to click.
				chart.SelectionEnabled = true;
				// The point of 32 is taken in the whole view. After zooming to the upper right
				// quadrant, a click there does not select 32, while tooth 1 is clicked at its new
				// place.
				Point lower = At(chart, 32, 0, 0);
				chart.ChartView = EChartViewFlavor.UpperRightQuadrant;
				chart.ClickTooth(lower, MouseButtons.Left, false);
				Assert.NotEqual(new short[] { 32 }, chart.SelectedToothPositions);
				chart.ClickTooth(At(chart, 1, 0, 0), MouseButtons.Left, false);
				Assert.Equal(new short[] { 1 }, chart.SelectedToothPositions);
			}
		}
		#endregion
	}
}
