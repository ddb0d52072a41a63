/*
 * Shows a small modal dialog where the user picks one or more sextants for a procedure code.
 * SelectSextants creates the form at the mouse cursor and pre-selects the sextants that contain
 * the given teeth. It then shows the dialog and returns the control's selection, or an empty array
 * if the user cancels. The OK handler keeps the dialog open until at least one sextant is
 * selected. When voice is initialized, a voice helper is bound to the form and tracks its
 * activation.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

using Rallato.Controls;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.Strings;
using Rallato.Customizer;
using Rallato.Shared.Nondb;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Chart.SelectForms
{
	internal class SextantSelectForm  : BaseSelectForm
    {
        private Infragistics.Win.Misc.UltraButton Accept;
        internal Rallato.Controls.SextantSelectionControl sextantSelectionControl1;

        private Infragistics.Win.Misc.UltraButton CancelBtn;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Private, so SelectSextants is the only way to get this form; voice is wired after
        /// InitializeComponent so the controls already exist.
        /// </summary>
        private SextantSelectForm()
		{			
			// Required designer support
			InitializeComponent();

            // Initialize Voice
            InitializeVoice();
		}
        internal static EProcedureSextant[] SelectSextants(string adaCode, ERallatoToothNumber[] selectedToothNumbers)
        {
            using SextantSelectForm frm = new SextantSelectForm();
            Point cursor = Cursor.Position;
            // Placing the form at the cursor only takes effect because StartPosition is Manual.
            frm.RepositionForm(cursor);

            ArrayList arlSextant = new ArrayList();
            
            // add procedure code to title bar.  [D0210:  Sextant Select]
            frm.Text = frm.Text + "  [" + adaCode + "]";

            // find the sextants that the tooth numbers map to and populate the list of selected sextants
            // with it in case it has not been populated 
            foreach (ERallatoToothNumber toothNum in selectedToothNumbers)
            {
                short tp = MouthFilter.GetToothPosition(toothNum);
                EProcedureSextant sex = MouthFilter.Sextant(tp);

                // Several teeth in one sextant collapse to a single entry; an empty tooth array
                // leaves nothing preselected.
                if (!arlSextant.Contains(sex))
                {
                    arlSextant.Add(sex);
                }
            }
            
            // ToArray(typeof) yields a typed array, which the control's property requires.
            frm.sextantSelectionControl1.SelectedSextants = (EProcedureSextant[])arlSextant.ToArray(typeof(EProcedureSextant));


            // Any result but Cancel, such as the OK set by Accept_Click, returns the selection;
            // Escape maps to CancelBtn and so to Cancel.
            if (frm.ShowDialog() != DialogResult.Cancel)
            {
                return frm.sextantSelectionControl1.SelectedSextants;
            }
            else
            {
                // An empty array rather than null, so callers can check Length directly.
                return new EProcedureSextant[0];
            }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }


			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Accept = new Infragistics.Win.Misc.UltraButton();
            this.sextantSelectionControl1 = new Rallato.Controls.SextantSelectionControl();
            this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // Accept
            // 
            this.Accept.Location = new System.Drawing.Point(16, 120);
            this.Accept.Name = "Accept";
            this.Accept.Size = new System.Drawing.Size(64, 23);
            this.Accept.TabIndex = 14;
            this.Accept.Text = "OK";
            this.Accept.Click += new System.EventHandler(this.Accept_Click);
            // 
            // sextantSelectionControl1
            // 
            this.sextantSelectionControl1.AllowMultipleSelection = true;
            this.sextantSelectionControl1.Location = new System.Drawing.Point(0, 0);
            this.sextantSelectionControl1.Name = "sextantSelectionControl1";
            this.sextantSelectionControl1.SelectedSextants = new Rallato.PORep.EProcedureSextant[0];
            this.sextantSelectionControl1.Size = new System.Drawing.Size(168, 112);
            this.sextantSelectionControl1.TabIndex = 15;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(88, 120);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(64, 23);
            this.CancelBtn.TabIndex = 16;
            this.CancelBtn.Text = "Cancel";
            // 
            // SextantSelectForm
            // 
            this.AcceptButton = this.Accept;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.Text = "Select Sextant";
            this.ClientSize = new System.Drawing.Size(168, 152);
            this.ControlBox = false;
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.sextantSelectionControl1);
            this.Controls.Add(this.Accept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SextantSelectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);

        }
		#endregion

		internal void Accept_Click(object sender, System.EventArgs e)
		{   
            // Pressing Enter also reaches this check, since Accept is the form's AcceptButton.
            if (sextantSelectionControl1.SelectedSextants.Length > 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else // make them select something
            {
                string appName = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                string msg = StringMgr.RallatoGetString(StringMgr.Module.Chart, "SextantMustBeSelected", "A sextant must be selected for this procedure.");

                // The form stays open after the message so the user can still choose.
                RallatoMessageBox.Show(msg, appName, MessageBoxButtons.OK);

            }
		}

        public void InitializeVoice()
        {
            IVoiceProvider voice = VoiceDynLoad.vp;

            //Proceed if Voice successfully initialized
            if (voice.VoiceIsInitialized()) {
                SextantSelectFormVoice sextantVoice = new SextantSelectFormVoice();
                sextantVoice.InjectVoiceSend(voice);
                sextantVoice.InjectSextantSelectForm(this);
                // The vocabulary is sent on each activation and unloaded on deactivation, so it
                // applies only while this form is active.
                this.Activated += new System.EventHandler(sextantVoice.SendVocab);
                this.Deactivate += new System.EventHandler(sextantVoice.UnloadVocab);
                

            }
        }
    }
}
