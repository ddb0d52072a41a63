/*
 * Places chart selection dialogs where the last one was shown, with one position shared by every
 * instance through a static field. The constructor loads the saved coordinates and, if either is
 * zero, centres on the primary screen or on the cursor. RepositionForm clamps that point into a
 * screen's working area, applies it and saves it for the next dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using Rallato.Shared;
using Rallato.Common;
using Rallato.Shared.Nondb;

namespace Rallato.Chart.SelectForms
{
	/// <summary>
	/// Base form for the chart selection dialogs; remembers and restores the dialog position.
	/// </summary>
	public class BaseSelectForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by all instances; a zero coordinate here or in the settings means no saved
		/// position.
		/// </summary>
		private static Point m_previousPos = new Point(-1,-1);

		public BaseSelectForm()
		{
			m_previousPos.X = (int)RegFuncs.GetAppSettingsInt("Chart", "SelectDlgXPos", (uint)0);
			m_previousPos.Y = (int)RegFuncs.GetAppSettingsInt("Chart", "SelectDlgYPos", (uint)0);
			// If either axis is zero, both are recomputed: a 400-wide form on a 1920-wide primary
			// screen gets X 760.
			if( (m_previousPos.X == 0) || (m_previousPos.Y == 0))
			{
				if(ChartForm.CalledContext.Voice == ChartForm.HowCalled)
				{
					m_previousPos = new Point(Screen.PrimaryScreen.Bounds.Width/2 - Width/2,Screen.PrimaryScreen.Bounds.Height/2 - Height/2);
				}
				else
				{
					m_previousPos.X = Cursor.Position.X - Width/2;
					m_previousPos.Y = Cursor.Position.Y - Height/2;
				}
			}
		}

		public void RepositionForm(Point mousePos)
		{
			Point formLocation = Location;
			bool needToRepaint = false;

			//Used for the dual monitor environment.  Determines which 
			//screen the form should land on.
			Screen screenMouseIsOn = Screen.PrimaryScreen;
			// The screen under the cursor is used only outside the Voice case; otherwise the
			// primary screen's working area bounds the dialog.
			if (ChartForm.CalledContext.Voice != ChartForm.HowCalled)
			{
				screenMouseIsOn = this.GetScreenMouseIsOn();
			}

			formLocation.Y = m_previousPos.Y;

			// Perform checks on the size of the rectangle and the screen we are getting drawn on
			// checking for edges the dialog might hit and then adjusting Point specs accordingly
			if (formLocation.Y < screenMouseIsOn.WorkingArea.Top)
			{
				formLocation.Y = screenMouseIsOn.WorkingArea.Top;
				needToRepaint = true;
			}
			else if ((formLocation.Y + this.Height) > screenMouseIsOn.WorkingArea.Bottom)
			{
				// Clamped one pixel inside the edge: with bottom 1040 and height 300, Y becomes
				// 739.
				formLocation.Y = screenMouseIsOn.WorkingArea.Bottom - this.Height - 1;
				needToRepaint = true;
			}

			formLocation.X = m_previousPos.X;

			if (formLocation.X < screenMouseIsOn.WorkingArea.Left)
			{
				formLocation.X = screenMouseIsOn.WorkingArea.Left;
				needToRepaint = true;
			}
			else if ((formLocation.X + this.Width) > screenMouseIsOn.WorkingArea.Right)
			{
				formLocation.X = screenMouseIsOn.WorkingArea.Right - this.Width - 1;
				needToRepaint = true;
			}

			// The client size is captured before the move and reapplied after it.
			Size preservedSize = ClientSize;
			if (needToRepaint)
			{
				Location = formLocation;
			}
			else
			{
				Location = m_previousPos;
			}
			ClientSize = preservedSize;

			m_previousPos = Location;
			// A stored zero would read as unset in the constructor, so a zero coordinate is saved
			// as 1.
			if(m_previousPos.X == 0)
			{
				m_previousPos.X = 1;
			}
			if(m_previousPos.Y == 0)
			{
				m_previousPos.Y = 1;
			}
			RegFuncs.WriteAppSettings("Chart", "SelectDlgXPos", (uint)m_previousPos.X);
			RegFuncs.WriteAppSettings("Chart", "SelectDlgYPos", (uint)m_previousPos.Y);

		}

		private Screen GetScreenMouseIsOn()
		{
			Screen []screens = Screen.AllScreens;
			Point mousePos = Cursor.Position;
			Screen currentScreen;
			int currentScreenIndex = 0;

			// If several screens match, the last one wins; if none match, index 0 is returned.
			for (int i = 0 ; i < screens.Length;i++)
			{
				currentScreen = screens[i];
				if (this.IsMouseOnScreen(currentScreen,mousePos))
				{
					currentScreenIndex = i;
				}
			}
			return screens[currentScreenIndex];
		}

		private bool IsMouseOnScreen(Screen scr, Point mousePos)
		{
			bool isOn = false;

			// Left and top edges count as on the screen; right and bottom edges do not.
			if (mousePos.X >= scr.WorkingArea.Left)
			{
				if (mousePos.X < scr.WorkingArea.Right)
				{
					if (mousePos.Y >= scr.WorkingArea.Top)
					{
						if (mousePos.Y < scr.WorkingArea.Bottom)
						{
							isOn = true;
						}
					}
				}
			}

			return isOn;
		}
	}
}
