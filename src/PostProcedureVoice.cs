/*
 * Loads voice commands, each pairing an ADA code with a spoken phrase, from a binary file in the
 * database folder. It keeps only those whose code has a button on the procedure button control
 * and, when a phrase is recognized, posts that procedure to the chart form. GenerateCommandList
 * rereads the file only when its last-write time differs from the one stored after the previous
 * read, so the full list is kept between calls while the filtered list is rebuilt every time.
 * GetSubVocab runs that build before returning the filtered list, and reading goes through a
 * binder that admits only the command type and strings.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;
using Rallato.Controls.ProcButtons;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Rallato.Shared.Nondb;
using Rallato.Controls.ProgressNotes;
using Rallato.Controls.Notation;
using Rallato.Controls.Tx;
using Rallato.Controls;

namespace Rallato.Chart
{
	/// <summary>
	/// Serializable object to store ADA code and associated voice command.
	/// </summary>
	[Serializable]
	public class ProcedureVoiceCmd : ISerializable
	{
		private string			m_code = "";
		public string			m_command = "";

		public ProcedureVoiceCmd() {}
		public ProcedureVoiceCmd(string code, string cmd)
		{
			m_code = code;
			m_command = cmd;
		}
		/// <summary>
		/// Reads entries by name, so a missing entry keeps its empty-string default and an unknown
		/// one is ignored; the names match those written by GetObjectData.
		/// </summary>
		public ProcedureVoiceCmd(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Code":
						m_code = (string)info.GetValue(entry.Name, m_code.GetType());
						break;
					case "Command":
						m_command = (string)info.GetValue(entry.Name, m_command.GetType());
						break;
				}
			}
		}

		public string ADACode
		{
			get { return m_code; }
			set { m_code = value; }
		}
		public string Command
		{
			get { return m_command; }
			set { m_command = value; }
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Code", m_code, m_code.GetType());
			info.AddValue("Command", m_command, m_command.GetType());
		}
	}

	/// <summary>
	/// Restricts deserialization of the voice command file to ProcedureVoiceCmd objects.
	/// </summary>
	internal sealed class ProcedureVoiceCmdBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Any other type name throws, which leaves GenerateCommandList before the timestamp is
			// stored, so the next call tries the file again.
			if ( typeName == typeof(ProcedureVoiceCmd).FullName )
				return typeof(ProcedureVoiceCmd);
			if ( typeName == typeof(string).FullName )
				return typeof(string);
			throw new SerializationException("Unexpected type in voice command file: " + typeName);
		}
	}

	public class PostProcedureVoice
	{
		private ProcButtons				_ViewControl;
		private Form					_ViewForm;
		private IVoiceProvider			_vp;
		private CommandList				_CmdLst = new CommandList();
		private DateTime				VocabListDateTime = new DateTime();
		private ArrayList				CompleteCommandList = new ArrayList();

		public PostProcedureVoice(ProcButtons pb, IVoiceProvider vp)
		{
			_ViewControl	= pb;
			_ViewForm		= _ViewControl.ParentForm;
			_vp				= vp;
		}

		public void GenerateCommandList()
		{
			string fileName = RegFuncs.GetDatabasePath() + "VCmds.dat";

			// Read file if changed.
			if ( File.Exists(fileName) && File.GetLastWriteTimeUtc(fileName) != VocabListDateTime )
			{
				ProcedureVoiceCmd pvc;
				IFormatter binFmt = new BinaryFormatter();
				binFmt.Binder = new ProcedureVoiceCmdBinder();
				using Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				// Cleared only after the file has opened, so a failed open keeps the previous
				// list.
				CompleteCommandList.Clear();
				// The file holds commands written back to back with no count, so reading runs
				// until the position reaches the stream length.
				while ( stream.Position < stream.Length )
				{
					pvc = (ProcedureVoiceCmd)binFmt.Deserialize(stream);
					if ( pvc != null )
						CompleteCommandList.Add(pvc);
				}
				stream.Close();
				VocabListDateTime = File.GetLastWriteTimeUtc(fileName);
			}

			// Build command list with known ADA Codes
			_CmdLst.Clear();
			// Each kept command routes recognition to Voice_GenericProcedure by name and carries
			// its ADA code as the user object that the handler reads back.
			foreach ( ProcedureVoiceCmd pvc in CompleteCommandList )
				if ( _ViewControl != null && _ViewControl.ButtonExists(pvc.ADACode) )
					_CmdLst.Add(new Command(new VocabItem(-1, pvc.Command), "Voice_GenericProcedure", pvc.ADACode));
		}

		public CommandList GetSubVocab()
		{
			GenerateCommandList();
			return _CmdLst;
		}

		public void ActivateCurVocab()
		{
			if ( _ViewControl == null )
				return;
		}

		public bool Voice_GenericProcedure(Command vri, string Context, string RecogTxt)
		{
			// Debugging.  Show success of speech recognition per "pretty" words.
			string			sLetters = "";
			char			ch;
			// Spaces the code's characters apart so speech reads them singly, for example "D1110"
			// becomes "D 1 1 1 0 ".
			for(int Q=0;Q<((string)vri.UserDefObj).Length;Q++)
			{
				ch		= ((string)vri.UserDefObj)[Q];
				sLetters += ch + " ";
			}

			_vp.Voice.Speak(RecogTxt + ". Code: " + sLetters);

			string	ADACode = (string)vri.UserDefObj;
			if ( _ViewForm == null || !(_ViewForm is ChartForm) || ADACode == null || ADACode.Length < 1 )
				return false;

			ChartForm		cf = (ChartForm)_ViewForm;

			// The Yes/No prompt appears only when auto charting and verify-before-post are both
			// on; otherwise the code is posted at once.
			if (cf.AutoChartingStateOn == false || cf.VerifyBeforeVoicePost == false
				|| RallatoMessageBox.Show("Post procedure code \"" + ADACode + "\"?", @"Pelnero Dental Systems",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// HowCalled is static, so it is set to Voice just for this call and then reset to
				// Undefined.
				ChartForm.HowCalled = ChartForm.CalledContext.Voice;
				cf.PostProcedures(new string[]{ADACode});
				ChartForm.HowCalled = ChartForm.CalledContext.Undefined;
			}
			// Returns false on every path, whether or not anything was posted.
			return false;
		}
	}
}
