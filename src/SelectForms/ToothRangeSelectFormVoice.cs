/*
 * Builds a voice vocabulary for the tooth range selection dialog and turns recognized phrases into
 * text in that dialog's tooth selector box. The constructor chooses between an FDI (international)
 * and an ADA vocabulary, and for FDI between whole-number and digit-by-digit forms. The provider
 * and the form must both be injected before ReceiveCommand, SendVocab or any Voice_ handler runs,
 * since those dereference _vp and _ViewForm. Each Command carries its handler's method name as a
 * string. The OK, Cancel and Use For All handlers close the dialog and return true. The selection
 * handlers edit the selector's single textbox or its split left/right pair, echo the phrase by
 * speech and return false.
 */
#region Using

using System;
using Rallato.Shared.Nondb;
using Rallato.POAssist;
using Rallato.Shared;

using BRIVINO.Interfaces.Voice;

#endregion

namespace Rallato.Chart.SelectForms
{
	public class ToothRangeSelectFormVoice : IReceiveFromVoice
	{
        #region Class

		/// <summary>
		/// Letters A–J and K–T are the only letters here. The handlers use IndexOf + 1 only as a
		/// nonzero test, so a letter token gives a nonzero value and a digit gives -1 + 1 = 0.
		/// </summary>
		private const string Alphabet		= "---ABCDEFGHIJ------KLMNOPQRST---";

		private CommandList			_CmdLst;
		/// <summary>
		/// Set only in the constructor; chooses the FDI vocabulary over the ADA one.
		/// </summary>
		private bool bDoInternational		= false;
		/// <summary>
		/// Can be true only when bDoInternational is true; selects the digit-by-digit FDI phrases
		/// in ActivateCurVocab.
		/// </summary>
		private bool bSayDigits				= false;

		// Command List Indicies
		private int eOK						= 0;
		/// <summary>
		/// These fields hold the indexes returned by _CmdLst.Add and are used to reach commands
		/// later through _CmdLst[...].
		/// </summary>
		private int eCancel					= 0;
		private int eUseForAll				= 0;
		private int eClear					= 0;
		private int eAnd					= 0;
		private int eComma					= 0;
		private int eDash					= 0;
		private int eThrough				= 0;

		/// <summary>
		/// Only the group matching the numbering mode is assigned. The other group keeps its
		/// initial 0, so ActivateCurVocab touches the international indexes only when
		/// bDoInternational is set.
		/// </summary>
		private int eSelectToothNum			= 0;
		private int eSelectToothAlpha		= 0;
		private int	eSelectRangeNum			= 0;
		private int eSelectRangeAlpha		= 0;

		private int eSelectTooth_International				= 0;
		private int eSelectTooth_InternationalPrimary		= 0;
		private int eSelectTooth_InternationalDigit			= 0;
		private int eSelectTooth_InternationalPrimaryDigit	= 0;

		private int eSelectTeethRange_International				= 0;
		private int eSelectTeethRange_InternationalPrimary			= 0;
		private int eSelectTeethRange_InternationalDigit			= 0;
		private int eSelectTeethRange_InternationalPrimaryDigit		= 0;

		/// <summary>
		/// Stays null until InjectVoiceSend; the constructor's vp argument is only inspected, never
		/// stored.
		/// </summary>
		private IVoiceProvider01	_vp				= null;

		/// <summary>
		/// Stays null until InjectToothRangeSelectForm; every handler reads the selector box
		/// through it.
		/// </summary>
		private ToothRangeSelectForm	_ViewForm	= null;

        #endregion
        #region Lifecycle

		#region Construction
		/// <summary>
		/// A null vp, or one without the VoicePro interface, leaves bDoInternational false, so the
		/// ADA vocabulary is built even for an FDI practice.
		/// </summary>
		public ToothRangeSelectFormVoice(IVoiceProvider01 vp)
		{
			if (vp != null && vp.SupportVoiceProInterface01())
				if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.FDI)
					bDoInternational = true;

			// Digit recognition is consulted only for FDI, so ADA never uses digit phrases.
			if (bDoInternational)
				if (VoiceDynLoad.UsingToothDigitRecognition())
					bSayDigits = true;

			_CmdLst				= new CommandList();

			// Configure the _Command for this object

			long nVocabId = 100;

			// Each VocabItem takes the next id from nVocabId. OK is 100, Cancel 101, and so on up to
			// Through at 107. The first selection command gets 108.
			eOK = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "OK"), "Voice_OK"));
			eCancel = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Cancel"), "Voice_Cancel"));
			eUseForAll = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Use For All"), "Voice_UseForAll"));
			eClear = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Clear"), "Voice_Clear"));
			// And and Comma share the Voice_Comma handler, and Dash and Through share Voice_Dash;
			// the extra string argument passes the plain spoken word alongside the handler name.
			eAnd = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "And (,)", "And"), "Voice_Comma", "And"));
			eComma = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Comma (,)", "Comma"), "Voice_Comma", "Comma"));
			eDash = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Dash (-)", "Dash"), "Voice_Dash", "Dash"));
			eThrough = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Through (-)", "Through"), "Voice_Dash", "Through"));

			// The alternates in each FDI command differ only in letter case. The handlers drop the
			// first seven characters or split on spaces, and they speak the text lowercased, so
			// the case has no effect on the result.
			if(bDoInternational)
			{
				// ************ International ************************

				eSelectTooth_International = _CmdLst.Add(
					new Command(new VocabItem(nVocabId++, 
							"Select \\<11~48>", 
							new string[]{
										"Select <11-18>",
										"SElect <21-28>",
										"SELect <31-38>",
										"SELEct <41-48>"
							}), 
						"Voice_SelectToothInternational"));
					
				// Primary teeth use quadrants 5–8 with positions 1–5 but share the permanent-teeth
				// handler.
				eSelectTooth_InternationalPrimary = _CmdLst.Add(
					new Command(new VocabItem(nVocabId++, 
							"Select \\<51~85>", 
							new string[]{
										"select <51-55>",
										"sElect <61-65>",
										"sELect <71-75>",
										"sELEct <81-85>"									
							}), 
						"Voice_SelectToothInternational"));

				// Digit forms are spoken as separate digits, for example "Select 1 1".
				// Voice_SelectToothInternational removes the spaces and yields "11".
				eSelectTooth_InternationalDigit = _CmdLst.Add(
					new Command(new VocabItem(nVocabId++, 
							"Select \\<1 1 ~ 4 8>", 
							new string[]{
										"SelecT <1 1 - 1 8>",
										"SElecT <2 1 - 2 8>",
										"SELecT <3 1 - 3 8>",
										"SELEcT <4 1 - 4 8>"									
							}), 
						"Voice_SelectToothInternational"));

				eSelectTooth_InternationalPrimaryDigit = _CmdLst.Add(
					new Command(new VocabItem(nVocabId++, 
							"Select \\<5 1 ~ 8 5>", 
							new string[]{
										"selecT <5 1 - 5 5>",
										"sElecT <6 1 - 6 5>",
										"sELecT <7 1 - 7 5>",
										"sELEcT <8 1 - 8 5>"									
							}), 
						"Voice_SelectToothInternational"));

				// The 16 alternates cover every ordered pair of the four quadrants (4 × 4), so a
				// range may start and end in different quadrants.
				this.eSelectTeethRange_International = _CmdLst.Add(
					new Command(new VocabItem(nVocabId++, 
							"Select Teeth <11~48> Through <11~48>", 
							new string[]{
										"Select teeth <11-18> through <11-18>",
										"Select Teeth <11-18> through <21-28>",
										"Select TEeth <11-18> through <31-38>",
										"Select TEEth <11-18> through <41-48>",
										"SElect teeth <21-28> through <11-18>",
										"SElect Teeth <21-28> through <21-28>",
										"SElect TEeth <21-28> through <31-38>",
										"SElect TEEth <21-28> through <41-48>",
										"SELect teeth <31-38> through <11-18>",
										"SELect Teeth <31-38> through <21-28>",
										"SELect TEeth <31-38> through <31-38>",
										"SELect TEEth <31-38> through <41-48>",
										"SELEct teeth <41-48> through <11-18>",
										"SELEct Teeth <41-48> through <21-28>",
										"SELEct TEeth <41-48> through <31-38>",
										"SELEct TEEth <41-48> through <41-48>"
							}), 
						"Voice_SelectTeethRangeInternational"));

				this.eSelectTeethRange_InternationalPrimary = _CmdLst.Add(
					new Command(new VocabItem(nVocabId++, 
							"Select Teeth <51~85> Through <51~85>", 
							new string[]{
										"select teeth <51-55> through <51-55>",
										"select Teeth <51-55> through <61-65>",
										"select TEeth <51-55> through <71-75>",
										"select TEEth <51-55> through <81-85>",
										"sElect teeth <61-65> through <51-55>",
										"sElect Teeth <61-65> through <61-65>",
										"sElect TEeth <61-65> through <71-75>",
										"sElect TEEth <61-65> through <81-85>",
										"sELect teeth <71-75> through <51-55>",
										"sELect Teeth <71-75> through <61-65>",
										"sELect TEeth <71-75> through <71-75>",
										"sELect TEEth <71-75> through <81-85>",
										"sELEct teeth <81-85> through <51-55>",
										"sELEct Teeth <81-85> through <61-65>",
										"sELEct TEeth <81-85> through <71-75>",
										"sELEct TEEth <81-85> through <81-85>"
							}), 
						"Voice_SelectTeethRangeInternational"));

				// Digit ranges are recognized as seven space-separated tokens, which
				// Voice_SelectTeethRangeInternational joins back into two tooth numbers.
				this.eSelectTeethRange_InternationalDigit = _CmdLst.Add(
					new Command(new VocabItem(nVocabId++, 
							"Select Teeth <1 1 ~ 4 8> Through <1 1 ~ 4 8>", 
							new string[]{
										"SelecT teeth <1 1-1 8> through <1 1 - 1 8>",
										"SelecT Teeth <1 1 - 1 8> through <2 1 - 2 8>",
										"SelecT TEeth <1 1 - 1 8> through <3 1 - 3 8>",
										"SelecT TEEth <1 1 - 1 8> through <4 1 - 4 8>",
										"SElecT teeth <2 1-2 8> through <1 1 - 1 8>",
										"SElecT Teeth <2 1 - 2 8> through <2 1 - 2 8>",
										"SElecT TEeth <2 1 - 2 8> through <3 1 - 3 8>",
										"SElecT TEEth <2 1 - 2 8> through <4 1 - 4 8>",
										"SELecT teeth <3 1-3 8> through <1 1 - 1 8>",
										"SELecT Teeth <3 1 - 3 8> through <2 1 - 2 8>",
										"SELecT TEeth <3 1 - 3 8> through <3 1 - 3 8>",
										"SELecT TEEth <3 1 - 3 8> through <4 1 - 4 8>",
										"SELEcT teeth <4 1-4 8> through <1 1 - 1 8>",
										"SELEcT Teeth <4 1 - 4 8> through <2 1 - 2 8>",
										"SELEcT TEeth <4 1 - 4 8> through <3 1 - 3 8>",
										"SELEcT TEEth <4 1 - 4 8> through <4 1 - 4 8>"
							}), 
						"Voice_SelectTeethRangeInternational"));

				this.eSelectTeethRange_InternationalPrimaryDigit = _CmdLst.Add(
					new Command(new VocabItem(nVocabId++, 
							"Select Teeth <5 1 ~ 8 5> Through <5 1 ~ 8 5>", 
							new string[]{
										"selecT teeth <5 1-5 5> through <5 1 - 5 5>",
										"selecT Teeth <5 1 - 5 5> through <6 1 - 6 5>",
										"selecT TEeth <5 1 - 5 5> through <7 1 - 7 5>",
										"selecT TEEth <5 1 - 5 5> through <8 1 - 8 5>",
										"sElecT teeth <6 1-6 5> through <5 1 - 5 5>",
										"sElecT Teeth <6 1 - 6 5> through <6 1 - 6 5>",
										"sElecT TEeth <6 1 - 6 5> through <7 1 - 7 5>",
										"sElecT TEEth <6 1 - 6 5> through <8 1 - 8 5>",
										"sELecT teeth <7 1-7 5> through <5 1 - 5 5>",
										"sELecT Teeth <7 1 - 7 5> through <6 1 - 6 5>",
										"sELecT TEeth <7 1 - 7 5> through <7 1 - 7 5>",
										"sELecT TEEth <7 1 - 7 5> through <8 1 - 8 5>",
										"sELEcT teeth <8 1-8 5> through <5 1 - 5 5>",
										"sELEcT Teeth <8 1 - 8 5> through <6 1 - 6 5>",
										"sELEcT TEeth <8 1 - 8 5> through <7 1 - 7 5>",
										"sELEcT TEEth <8 1 - 8 5> through <8 1 - 8 5>"
							}), 
						"Voice_SelectTeethRangeInternational"));
			}
			else
			{
				// ************ ADA ************************

				eSelectToothNum = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Select <1-32>", "select <1-32>"), "Voice_SelectTooth"));
				// ADA phrases accept 1–32 or the letters A–T; Voice_SelectTooth and
				// Voice_SelectRange tell the two apart using Alphabet.
				eSelectToothAlpha = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Select <A-T>", "SELECT <A-T>"), "Voice_SelectTooth"));
				eSelectRangeNum = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Select Teeth <1-32> Through <1-32>", "select teeth <1-32> through <1-32>"), "Voice_SelectRange"));
				eSelectRangeAlpha = _CmdLst.Add(new Command(new VocabItem(nVocabId++, "Select Teeth <A-T> Through <A-T>", "SELECT TEETH <A-T> THROUGH <A-T>"), "Voice_SelectRange"));
			}

		}

		#endregion

		#region Injection Methods

		/// <summary>
		/// Must be called before any vocabulary is sent or any handler runs, since they call
		/// through _vp.
		/// </summary>
		internal void InjectVoiceSend(IVoiceProvider01 vp)
		{
			_vp = vp;
		}

		/// <summary>
		/// Must be called before use; every handler and ActivateCurVocab dereference _ViewForm.
		/// </summary>
		internal void InjectToothRangeSelectForm(ToothRangeSelectForm trsf)
		{
			_ViewForm = trsf;
		}

		#endregion

        #endregion
        #region Instance methods

		#region IReceiveFromVoice Handling

		/// <summary>
		/// A session load re-sends the vocabulary and an incoming message brings the dialog to the
		/// front. Other codes are ignored.
		/// </summary>
		public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
		{
			switch(RetCode)
			{
				// The form is passed as the sender, but SendVocab ignores its arguments.
				case Command.SESSION_LOAD:
					SendVocab(_ViewForm, null);
					break;
				case Command.INCOMING_MESSAGE:
					// Bring the application to the front
					_vp.ActivateWindow(_ViewForm.Handle);
					break;
				default:
					break;
			}
		}

		#region Helpers
		
		/// <summary>
		/// Runs before every send, so the Show flags follow the selector's current split mode
		/// rather than its mode at construction.
		/// </summary>
		private void ActivateCurVocab()
		{
			// Voice_Comma appends to the single textbox text, so list separators are shown only
			// outside split mode.
			_CmdLst[eAnd].Show = !_ViewForm.FromRangeSelectorBox.SplitTextBox;
			_CmdLst[eComma].Show = !_ViewForm.FromRangeSelectorBox.SplitTextBox;

			if (this.bDoInternational)
			{
				// For FDI exactly one of each whole-number/digit pair is shown, chosen by
				// bSayDigits; ADA commands are left as they are.
				_CmdLst[eSelectTooth_International].Show = !bSayDigits;
				_CmdLst[eSelectTooth_InternationalPrimary].Show = !bSayDigits;
				_CmdLst[eSelectTooth_InternationalDigit].Show = bSayDigits;
				_CmdLst[eSelectTooth_InternationalPrimaryDigit].Show = bSayDigits;

				_CmdLst[eSelectTeethRange_International].Show = !bSayDigits;
				_CmdLst[eSelectTeethRange_InternationalPrimary].Show = !bSayDigits;
				_CmdLst[eSelectTeethRange_InternationalDigit].Show = bSayDigits;
				_CmdLst[eSelectTeethRange_InternationalPrimaryDigit].Show = bSayDigits;
			}
		}

		#endregion

		#endregion

		#region Command Handling

		#region Global Commands

		/// <summary>
		/// Refreshes the Show flags and then sends the whole list under the "ToothRange" context as
		/// a session load.
		/// </summary>
		public void SendVocab(object sender, System.EventArgs e)
		{
			ActivateCurVocab();
			_vp.Voice.SendCommand("Tooth Range", this, "ToothRange", Command.SESSION_LOAD, _CmdLst);
		}

		/// <summary>
		/// Same as SendVocab but sends the list as a session unload.
		/// </summary>
		public void UnloadVocab(object sender, System.EventArgs e)
		{
			ActivateCurVocab();
			_vp.Voice.SendCommand("Tooth Range", this, "ToothRange", Command.SESSION_UNLOAD, _CmdLst);
		}
		#endregion

		#region Individual Voice Handling

		/// <summary>
		/// Runs the form's accept logic, then sets DialogResult to OK and closes, returning true.
		/// </summary>
		public bool Voice_OK(Command vri, string Context, string RecogTxt)
		{
			// Calling Accept_Click emulates the ok button click
			_ViewForm.Accept_Click(_ViewForm, null);
			// ...But then we need to close the form the user is enjoying
			_ViewForm.DialogResult = System.Windows.Forms.DialogResult.OK;
			_ViewForm.Close();

			return true;
		}

		/// <summary>
		/// Closes without running any accept logic, so the selector text is not applied.
		/// </summary>
		public bool Voice_Cancel(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_ViewForm.Close();

			return true;
		}

		/// <summary>
		/// Runs the form's use-for-all logic, then closes with OK like Voice_OK.
		/// </summary>
		public bool Voice_UseForAll(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.UseForAllButton_Click(_ViewForm, null);
			_ViewForm.DialogResult = System.Windows.Forms.DialogResult.OK;
			_ViewForm.Close();

			return true;
		}

		/// <summary>
		/// In split mode both halves are emptied and the left caret method is called; otherwise
		/// only the single textbox is emptied.
		/// </summary>
		public bool Voice_Clear(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.FromRangeSelectorBox.SplitTextBox)
			{
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitLeftText = "";
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitRightText = "";
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitLeftCarrot(-1);
			}
			else
			{
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxText = "";
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxCarrot(-1);
			}

			return true;
		}

		/// <summary>
		/// Always appends to the single textbox text, which is why ActivateCurVocab hides And and
		/// Comma in split mode.
		/// </summary>
		public bool Voice_Comma(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxText += ",";
			return true;
		}

		/// <summary>
		/// In split mode no dash is typed. With no active box it calls the left caret method;
		/// otherwise it calls the right one. If the active box is the same afterwards, it goes back
		/// to the left, so repeated dashes alternate between the halves.
		/// </summary>
		public bool Voice_Dash(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.FromRangeSelectorBox.SplitTextBox)
			{
				System.Windows.Forms.RichTextBox r;
				r = _ViewForm.FromRangeSelectorBox.ToothSelectionActiveTextbox();
				if (r == null)
					_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitLeftCarrot(-1);
				else
				{
					System.Windows.Forms.RichTextBox r2;
					_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitRightCarrot(-1);
					r2 = _ViewForm.FromRangeSelectorBox.ToothSelectionActiveTextbox();
					if (r == r2)
						_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitLeftCarrot(-1);
				}
			}
			else
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxText += "-";

			return true;
		}


		/// <summary>
		/// Example: "Select 12" gives "12", and IndexOf('1') + 1 = 0 keeps the whole token. "Select
		/// A" gives IndexOf('A') + 1 = 4, which is nonzero, so only the first character "A" is
		/// kept. In single mode the token is appended with no separator, so a prior "3" becomes
		/// "312" unless Comma or Dash was spoken in between.
		/// </summary>
		public bool Voice_SelectTooth(Command vri, string Context, string RecogTxt)
		{
			string sTooth = RecogTxt.Substring("Select ".Length);
			
			short iTooth = (short) (Alphabet.IndexOf(sTooth[0]) + 1);
			if (iTooth != 0)
				sTooth = sTooth[0].ToString();

			System.Windows.Forms.RichTextBox r;
			if (_ViewForm.FromRangeSelectorBox.SplitTextBox)
			{
				r = _ViewForm.FromRangeSelectorBox.ToothSelectionActiveTextbox();
				if (r != null)
					r.Text = sTooth;
			}
			else
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxText += sTooth;

			_vp.Voice.Speak(RecogTxt);
			return false;	// Don't accept... just process it like you want
		}

		/// <summary>
		/// Example: "Select Teeth 3 Through 14" splits into [Select, Teeth, 3, Through, 14]. Tokens
		/// 2 and 4 are the ends, and fewer than five tokens throws. A letter end is cut to its
		/// first character, and single mode appends "3-14".
		/// </summary>
		public bool Voice_SelectRange(Command vri, string Context, string RecogTxt)
		{
			string[] Splits = RecogTxt.Split(new char[]{' '});

			if (Splits.Length < 5)
				throw new Exception("Invalid length for 'Select Teeth <1-32> Through <1-32>'");

			short iTooth = (short) (Alphabet.IndexOf(Splits[2][0]) + 1);
			if (iTooth != 0)
				Splits[2] = Splits[2][0].ToString();

			iTooth = (short) (Alphabet.IndexOf(Splits[4][0]) + 1);
			if (iTooth != 0)
				Splits[4] = Splits[4][0].ToString();

			if (_ViewForm.FromRangeSelectorBox.SplitTextBox)
			{
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitLeftText = Splits[2];
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitRightText = Splits[4];
				// After both halves are filled, the right caret method is called with
				// int.MaxValue.
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitRightCarrot(int.MaxValue);
			}
			else
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxText += Splits[2] + "-" + Splits[4];

			_vp.Voice.Speak(RecogTxt);

			return false;
		}

		/// <summary>
		/// Example: "Select 2 1" becomes "2 1" after the prefix is dropped, then "21" once the
		/// spaces are removed; whole-number phrases pass through unchanged.
		/// </summary>
		public bool Voice_SelectToothInternational(Command vri, string Context, string RecogText)
		{
			string sTooth = RecogText.Substring("Select ".Length);
			sTooth = sTooth.Replace(" ", "");

			if (_ViewForm.FromRangeSelectorBox.SplitTextBox)
			{
				System.Windows.Forms.RichTextBox r;
				r = _ViewForm.FromRangeSelectorBox.ToothSelectionActiveTextbox();
				if (r != null)
					r.Text = sTooth;
			}
			else
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxText += sTooth;

			// Lowercasing makes the case-only variants of the phrase read back the same.
			_vp.Voice.Speak(RecogText.ToLower());
			return false;	// Don't accept... just process it like you want
		}

		public bool Voice_SelectTeethRangeInternational(Command vri, string Context, string RecogText)
		{
			string[] Splits = RecogText.Split(new char[]{' '});

			// Any other token count, such as a mix of whole and digit forms, throws instead of
			// guessing the ends.
			if((Splits.Length != 5) && (Splits.Length != 7))
				throw new Exception("Invalid length for 'Select Teeth <11~48> Through <11-48>'");

			// This is a vocab for 'Select Teeth <11~48> Through <11~48>'
			// There are 5 splits when the teeth are recognized as whole numbers, 7 when recognized digit by digit
			// For examples, 'Select teeth 13 through 17' causes
			// Splits.Length == 5
			// Splits[2] = '13'
			// Splits[4] = '17'
			// For examples, 'Select teeth 2 1 through 3 1' causes
			// Splits.Length == 7
			// Splits[2] = '2'
			// Splits[3] = '1'
			// Splits[5] = '3'
			// Splits[6] = '1'

			if(Splits.Length == 7)
			{
				// Joining into slots 2 and 4 lets the rest of the method treat both forms alike,
				// e.g. "2"+"1" gives "21" and "3"+"1" gives "31".
				Splits[2] = Splits[2] + Splits[3];
				Splits[4] = Splits[5] + Splits[6];
			}

			// As in Voice_SelectRange, split mode fills both halves and calls the right caret
			// method, while single mode appends "start-end".
			if (_ViewForm.FromRangeSelectorBox.SplitTextBox)
			{
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitLeftText = Splits[2];
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitRightText = Splits[4];
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxSplitRightCarrot(int.MaxValue);
			}
			else
				_ViewForm.FromRangeSelectorBox.ToothSelectionTextboxText += Splits[2] + "-" + Splits[4];

			// Lowercasing makes the case-only variants of the phrase read back the same.
			_vp.Voice.Speak(RecogText.ToLower());

			return false;
		}

		#endregion

		#endregion

		#endregion
	}
}
