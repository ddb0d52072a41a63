/*
 * Builds a voice vocabulary for a sextant selection dialog and reacts to recognized phrases by
 * toggling the dialog's six sextant checkboxes, accepting or cancelling it. The constructor fills
 * one CommandList in which each entry pairs a numbered vocab item with the name of one of the
 * public Voice_ methods below, and several phrases share a handler. The voice provider and the
 * form are injected separately and must both be set before SendVocab, UnloadVocab, ReceiveCommand
 * or any handler runs, since all of them dereference these fields.
 */
using System;

using BRIVINO.Interfaces.Voice;
using Rallato.POAssist;

namespace Rallato.Chart.SelectForms
{
    public class SextantSelectFormVoice
    :
        IReceiveFromVoice
    {

        /// <summary>
        /// Built once in the constructor and always sent whole, by SendVocab on load and by
        /// UnloadVocab on unload.
        /// </summary>
        private CommandList _CmdLst;
        /// <summary>
        /// Each of these fields holds the value returned by _CmdLst.Add for one phrase.
        /// </summary>
        private int eOK, eCancel;
        private int eS1, eUpperRightSextant, eMaxillaryRightSextant;
        private int eS2, eUpperAnteriorSextant, eMaxillaryAnteriorSextant;
        private int eS3, eUpperLeftSextant, eMaxillaryLeftSextant;
        private int eS4, eLowerLeftSextant, eMandibularLeftSextant;
        private int eS5, eLowerAnteriorSextant, eMandibularAnteriorSextant;
        private int eS6, eLowerRightSextant, eMandibularRightSextant;

        IVoiceProvider _vp;
        SextantSelectForm _ViewForm;

        public SextantSelectFormVoice()
        {
            _CmdLst = new CommandList();

            // RetCode grows by one after each use, so every vocab item gets its own code: OK is
            // 100, Cancel 101, the six numbered sextants 102 to 107, and the twelve anatomical
            // names 108 to 119.
            long RetCode = 100;
            eOK = _CmdLst.Add(new Command(new VocabItem(RetCode++, "OK"), "Voice_OK"));
            eCancel = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Cancel"), "Voice_Cancel"));

            // check tooth nomenclature
            if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.UniversalNumbering)
            {
                // Under universal numbering the sextants are spoken as 3 to 8, with or without a
                // leading "0", but they still map to Voice_S1 to Voice_S6, so saying "0 3" toggles
                // the first checkbox.
                eS1 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Sextant 3", new string[] { "Sextant 3", "3", "Sextant 0 3", "0 3" }), "Voice_S1"));
                eS2 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Sextant 4", new string[] { "Sextant 4", "4", "Sextant 0 4", "0 4" }), "Voice_S2"));
                eS3 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Sextant 5", new string[] { "Sextant 5", "5", "Sextant 0 5", "0 5" }), "Voice_S3"));
                eS4 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Sextant 6", new string[] { "Sextant 6", "6", "Sextant 0 6", "0 6" }), "Voice_S4"));
                eS5 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Sextant 7", new string[] { "Sextant 7", "7", "Sextant 0 7", "0 7" }), "Voice_S5"));
                eS6 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Sextant 8", new string[] { "Sextant 8", "8", "Sextant 0 8", "0 8" }), "Voice_S6"));
            }
            else
            {
                // Under any other numbering system, "S1" or a bare "1" reaches the same handler as
                // "Sextant 3" does under universal numbering.
                eS1 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "S1", new string[] { "S1", "1" }), "Voice_S1"));
                eS2 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "S2", new string[] { "S2", "2" }), "Voice_S2"));
                eS3 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "S3", new string[] { "S3", "3" }), "Voice_S3"));
                eS4 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "S4", new string[] { "S4", "4" }), "Voice_S4"));
                eS5 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "S5", new string[] { "S5", "5" }), "Voice_S5"));
                eS6 = _CmdLst.Add(new Command(new VocabItem(RetCode++, "S6", new string[] { "S6", "6" }), "Voice_S6"));
            }
            // These are registered whatever the numbering system is. Each sextant gets two
            // synonyms that route to the same handler as its numbered form, so "Upper Right
            // Sextant" and "Maxillary Right Sextant" both call Voice_S1.
            eUpperRightSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Upper Right Sextant"), "Voice_S1")); eMaxillaryRightSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Maxillary Right Sextant"), "Voice_S1"));
            eUpperAnteriorSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Upper Anterior Sextant"), "Voice_S2")); eMaxillaryAnteriorSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Maxillary Anterior Sextant"), "Voice_S2"));
            eUpperLeftSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Upper Left Sextant"), "Voice_S3")); eMaxillaryLeftSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Maxillary Left Sextant"), "Voice_S3"));
            eLowerLeftSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Lower Left Sextant"), "Voice_S4")); eMandibularLeftSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Mandibular Left Sextant"), "Voice_S4"));
            eLowerAnteriorSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Lower Anterior Sextant"), "Voice_S5")); eMandibularAnteriorSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Mandibular Anterior Sextant"), "Voice_S5"));
            eLowerRightSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Lower Right Sextant"), "Voice_S6")); eMandibularRightSextant = _CmdLst.Add(new Command(new VocabItem(RetCode++, "Mandibular Right Sextant"), "Voice_S6"));
        }

        /// <summary>
        /// _vp is used when sending or unloading vocabulary and when activating the window, so it
        /// must be injected first.
        /// </summary>
        internal void InjectVoiceSend(IVoiceProvider vp) {
            _vp = vp;
        }

        /// <summary>
        /// Every handler and the INCOMING_MESSAGE branch reach into this form.
        /// </summary>
        internal void InjectSextantSelectForm(SextantSelectForm ssf) {
            _ViewForm = ssf;
        }

        /// <summary>
        /// Only the two session codes do anything here, and any other RetCode falls through to the
        /// empty default.
        /// </summary>
        public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
        {
            switch (RetCode)
            {
                case Command.SESSION_LOAD:
                    // The form is passed as the sender, which matches the EventHandler-style
                    // signature of SendVocab.
                    SendVocab(_ViewForm, null);
                    break;
                case Command.INCOMING_MESSAGE:
                    // The form's window handle lets the provider bring this dialog to the front.
                    _vp.ActivateWindow(_ViewForm.Handle);
                    break;
                default:
                    break;
            }
            return;
        }

        private void ActivateCurVocab() {
        }

        /// <summary>
        /// This has an EventHandler-compatible signature, so it can be attached directly to form
        /// events.
        /// </summary>
        public void SendVocab(object sender, EventArgs e) {
            ActivateCurVocab();
            // The title, the context "SelectSextant" and the list are the same as in UnloadVocab,
            // so load and unload refer to the same registration.
            _vp.Voice.SendCommand("Select Sextant", this, "SelectSextant", Command.SESSION_LOAD, _CmdLst);
        }

        public void UnloadVocab(object sender, EventArgs e) {
            ActivateCurVocab();
            // Only the session code differs from SendVocab.
            _vp.Voice.SendCommand("Select Sextant", this, "SelectSextant", Command.SESSION_UNLOAD, _CmdLst);
        }
        #region ReceiveCommand callbacks

        /// <summary>
        /// Runs the form's own accept logic, as if its button had been clicked.
        /// </summary>
        public bool Voice_OK(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            _ViewForm.Accept_Click(_ViewForm, null);
            return true;
        }

        public bool Voice_Cancel(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt) {
            // DialogResult is set before Close so that a caller waiting on ShowDialog receives
            // Cancel.
            _ViewForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _ViewForm.Close();
            return true;
        }

        /// <summary>
        /// This toggles rather than sets the checkbox, so saying the same sextant twice leaves it
        /// unchecked.
        /// </summary>
        public bool Voice_S1(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt) {
            _ViewForm.sextantSelectionControl1.sex1CB.Checked = !_ViewForm.sextantSelectionControl1.sex1CB.Checked;
            return true;
        }
        /// <summary>
        /// This uses the same toggle on the second checkbox and is reached by the second numbered
        /// phrase or the upper or maxillary anterior name.
        /// </summary>
        public bool Voice_S2(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt) {
            _ViewForm.sextantSelectionControl1.sex2CB.Checked = !_ViewForm.sextantSelectionControl1.sex2CB.Checked;
            return true;
        }
        /// <summary>
        /// This toggles the third checkbox.
        /// </summary>
        public bool Voice_S3(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt) {
            _ViewForm.sextantSelectionControl1.sex3CB.Checked = !_ViewForm.sextantSelectionControl1.sex3CB.Checked;
            return true;
        }
        /// <summary>
        /// This toggles the fourth checkbox and is reached by the lower or mandibular left name.
        /// </summary>
        public bool Voice_S4(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt) {
            _ViewForm.sextantSelectionControl1.sex4CB.Checked = !_ViewForm.sextantSelectionControl1.sex4CB.Checked;
            return true;
        }
        /// <summary>
        /// This toggles the fifth checkbox.
        /// </summary>
        public bool Voice_S5(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt) {
            _ViewForm.sextantSelectionControl1.sex5CB.Checked = !_ViewForm.sextantSelectionControl1.sex5CB.Checked;
            return true;
        }
        /// <summary>
        /// This toggles the sixth checkbox and is reached by the lower or mandibular right name.
        /// </summary>
        public bool Voice_S6(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt) {
            _ViewForm.sextantSelectionControl1.sex6CB.Checked = !_ViewForm.sextantSelectionControl1.sex6CB.Checked;
            return true;
        }

        #endregion
    }
}
