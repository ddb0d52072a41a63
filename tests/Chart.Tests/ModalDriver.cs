using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Rallato.Chart.Tests
{
	/// <summary>
	/// Acts on modal dialogs as a user would, from a timer, so that a test does not block on
	/// them. Each step waits until a dialog of its type is the topmost modal form, not closing
	/// and with no step of its own still to run, then acts on it; the steps run in the order
	/// given. A step that fails, or a dialog no step takes within five seconds, cancels the
	/// dialog; AssertDone then reports it.
	/// </summary>
	internal sealed class ModalDriver : IDisposable
	{
		private Timer m_timer = new Timer();
		private Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> m_steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
		private List<Form> m_seen = new List<Form>();
		private Exception m_failure;
		private int m_idleTicks;
		// Set while a step is taken and its act has not yet begun.
		private bool m_acting;

		public ModalDriver()
		{
			m_timer.Interval = 50;
			m_timer.Tick += Timer_Tick;
			m_timer.Start();
		}

		/// <summary>
		/// Fails the test when a step failed, a dialog went untaken, or a step is left.
		/// </summary>
		public void AssertDone()
		{
			if (m_failure != null)
			{
				throw new Exception("A dialog step failed", m_failure);
			}
			Assert.Empty(m_steps);
		}

		public ModalDriver On<T>(Action<T> act) where T : Form
		{
			m_steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(form => form is T, form => act((T)form)));
			return this;
		}

		/// <summary>
		/// Answers the next message box with the given button.
		/// </summary>
		public ModalDriver OnMessageBox(DialogResult answer)
		{
			m_steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(form => form.GetType().Name == "MessageBoxForm", form => form.DialogResult = answer));
			return this;
		}

		/// <summary>
		/// Clicks the named button of a form.
		/// </summary>
		public static void Click(Control form, string buttonName)
		{
			((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
		}

		public static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		private void Fail(Form dialog, Exception ex)
		{
			m_failure = m_failure ?? ex;
			m_idleTicks = 0;
			dialog.DialogResult = DialogResult.Cancel;
		}

		public void Dispose()
		{
			m_timer.Dispose();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			// Forms are remembered once seen, for the runtime's list of open forms can lose a
			// dialog that a message box was shown over.
			foreach (Form form in Application.OpenForms)
			{
				if (!m_seen.Contains(form))
				{
					m_seen.Add(form);
				}
			}
			Form top = m_seen.LastOrDefault(form => !form.IsDisposed && form.Visible && form.Modal);
			if (top == null || m_acting || top.DialogResult != DialogResult.None)
			{
				m_idleTicks = 0;
			}
			else if (m_steps.Count > 0 && m_steps.Peek().Key(top))
			{
				m_idleTicks = 0;
				Action<Form> act = m_steps.Dequeue().Value;
				m_acting = true;
				top.BeginInvoke(new Action(delegate
				{
					// Cleared before acting, for the act may open a dialog of its own.
					m_acting = false;
					try
					{
						act(top);
					}
					catch (Exception ex)
					{
						Fail(top, ex);
					}
				}));
			}
			else if (++m_idleTicks > 100)
			{
				Fail(top, new Exception("No step took the dialog " + top.Text));
			}
		}
	}
}
