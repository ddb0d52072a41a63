// Stand-in for the desktop speech recognizer: a small window that lists the vocabulary the
// application has loaded and takes typed phrases as if they were spoken.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BRIVINO.Interfaces.Voice
{
	/// <summary>
	/// Keeps each receiver's vocabulary as last sent, under its context; a send replaces the
	/// receiver's earlier context, an unload of that context drops it. The most recently sent
	/// or brought forward context is in front, and when an unload drops the front one, the next
	/// one's receiver is asked for its vocabulary again (request 3). A phrase typed in the box
	/// (or given to Hear) is matched against the front context's shown commands; the receiver
	/// is told it was recognized (request 7) and its method named by the command's CallBackFunc
	/// is called with (command, context name, recognized text). A callback returning true leaves the answer to the recognizer, which
	/// says the command's TtsText or the recognized text. As the platform raises no activation
	/// when a dialog opens or closes (X without a window manager), the recognizer follows the
	/// foreground itself: the topmost modal dialog, else the application's main window, is
	/// activated and the one it replaces deactivated, so vocabularies load and unload as forms
	/// come and go, and the recognizer's window is raised above it.
	/// </summary>
	public class VoiceRecognizer : Form, IVoice
	{
		#region Private Types and Variables
		private class Context
		{
			public string Name;
			public string Id;
			public IReceiveFromVoice Receiver;
			public List<Command> Commands = new List<Command>();
		}

		/// <summary>
		/// Loaded contexts; the last one is in front.
		/// </summary>
		private List<Context> m_contexts = new List<Context>();
		private Form m_mainForm;
		private Form m_foreground;
		private TreeView m_vocabulary = new TreeView();
		private TextBox m_phrase = new TextBox();
		private ListBox m_log = new ListBox();
		private Timer m_foregroundTimer = new Timer();
		#endregion

		#region Construction
		/// <summary>
		/// A recognizer for the module whose main window is given.
		/// </summary>
		public VoiceRecognizer(string moduleName, Form mainForm)
		{
			m_mainForm = mainForm;
			Text = "Voice - " + moduleName;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(280, 360);
			Rectangle screen = Screen.PrimaryScreen.WorkingArea;
			Location = new Point(screen.Right - Width, screen.Bottom - Height);

			m_vocabulary.Dock = DockStyle.Fill;
			m_log.Dock = DockStyle.Bottom;
			m_log.Height = 90;
			m_phrase.Dock = DockStyle.Bottom;
			m_phrase.KeyDown += new KeyEventHandler(Phrase_KeyDown);
			Controls.Add(m_vocabulary);
			Controls.Add(m_log);
			Controls.Add(m_phrase);

			m_foregroundTimer.Interval = 200;
			m_foregroundTimer.Tick += new EventHandler(ForegroundTimer_Tick);
			m_foregroundTimer.Start();
		}
		#endregion

		#region IVoice
		public void SendCommand(string contextName, IReceiveFromVoice receiver, string contextId, long request, CommandList commands)
		{
			Context context = m_contexts.Find(c => c.Receiver == receiver);
			if (request != (long)VoiceModuleReq.VMOD_SEND_CMD_MODE && (context == null || context.Id != contextId))
			{
				return;
			}
			switch (request)
			{
				case (long)VoiceModuleReq.VMOD_SEND_CMD_MODE:
					m_contexts.Remove(context);
					context = new Context();
					context.Name = contextName;
					context.Id = contextId;
					context.Receiver = receiver;
					foreach (Command cmd in commands)
					{
						if (cmd.Show)
						{
							context.Commands.Add(cmd);
						}
					}
					m_contexts.Add(context);
					break;
				case (long)VoiceModuleReq.VMOD_ACTIVATE_MODE:
					m_contexts.Remove(context);
					m_contexts.Add(context);
					break;
				case (long)VoiceModuleReq.VMOD_UNLOAD_MODE:
					bool wasFront = context == Front;
					m_contexts.Remove(context);
					ShowVocabulary();
					// The context now in front is asked for its vocabulary as it stands now.
					if (wasFront && Front != null)
					{
						Front.Receiver.ReceiveCommand(Front.Name, (long)VoiceReturnCode.Activated, "");
					}
					return;
			}
			ShowVocabulary();
		}

		public void Speak(string text)
		{
			Console.WriteLine("Voice: " + text);
			Log(text);
		}
		#endregion

		#region Recognition
		/// <summary>
		/// Takes the phrase as spoken. Returns whether a command of the front context
		/// recognized it.
		/// </summary>
		public bool Hear(string phrase)
		{
			Context context = Front;
			if (context != null)
			{
				foreach (Command cmd in context.Commands)
				{
					foreach (string recogText in cmd.TItm.ArrRecogText)
					{
						string recognized = RecognitionText.Match(recogText, phrase);
						if (recognized != null)
						{
							Log("> " + recognized);
							context.Receiver.ReceiveCommand(context.Name, (long)VoiceReturnCode.Recognized, recognized);
							MethodInfo callBack = context.Receiver.GetType().GetMethod(cmd.CallBackFunc, BindingFlags.Public | BindingFlags.Instance);
							if ((bool)callBack.Invoke(context.Receiver, new object[] { cmd, context.Name, recognized }))
							{
								Speak(cmd.TtsText ?? recognized);
							}
							return true;
						}
					}
				}
			}
			Log("? " + phrase);
			return false;
		}

		private Context Front
		{
			get { return m_contexts.Count > 0 ? m_contexts[m_contexts.Count - 1] : null; }
		}

		private void Phrase_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Enter)
			{
				return;
			}
			e.SuppressKeyPress = true;
			string phrase = m_phrase.Text;
			m_phrase.Clear();
			try
			{
				Hear(phrase);
			}
			catch (TargetInvocationException ex)
			{
				Log("! " + ex.InnerException.Message);
			}
		}
		#endregion

		#region Window
		private void ShowVocabulary()
		{
			m_vocabulary.BeginUpdate();
			m_vocabulary.Nodes.Clear();
			for (int i = m_contexts.Count - 1; i >= 0; i--)
			{
				TreeNode node = m_vocabulary.Nodes.Add(m_contexts[i].Name);
				foreach (Command cmd in m_contexts[i].Commands)
				{
					node.Nodes.Add(cmd.TItm.DisplayText);
				}
			}
			if (m_vocabulary.Nodes.Count > 0)
			{
				m_vocabulary.Nodes[0].Expand();
			}
			m_vocabulary.EndUpdate();
		}

		private void Log(string line)
		{
			m_log.Items.Add(line);
			m_log.TopIndex = m_log.Items.Count - 1;
		}

		/// <summary>
		/// Keeps the window usable while a modal dialog is open and activates the foreground form
		/// in the platform's place.
		/// </summary>
		private void ForegroundTimer_Tick(object sender, EventArgs e)
		{
			if (!Enabled)
			{
				Enabled = true;
			}
			if (!m_mainForm.Visible)
			{
				return;
			}
			Form foreground = m_mainForm;
			foreach (Form form in Application.OpenForms)
			{
				if (form.Modal && form.Visible)
				{
					foreground = form;
				}
			}
			if (foreground == m_foreground)
			{
				return;
			}
			if (m_foreground != null && !m_foreground.IsDisposed)
			{
				RaiseFormEvent(m_foreground, "OnDeactivate");
			}
			m_foreground = foreground;
			RaiseFormEvent(foreground, "OnActivated");
			BringToFront();
		}

		/// <summary>
		/// Raises the form's event as the platform would; a handler's failure is logged.
		/// </summary>
		private void RaiseFormEvent(Form form, string onEvent)
		{
			try
			{
				typeof(Form).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
			}
			catch (TargetInvocationException ex)
			{
				Log("! " + ex.InnerException.Message);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_foregroundTimer.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
