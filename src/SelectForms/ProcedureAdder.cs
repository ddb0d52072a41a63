/*
 * Turns one or more procedure codes into procedure containers posted for a patient. Whenever the
 * caller did not supply teeth, surfaces, quadrants or sextants, it asks the user for them through
 * selection forms. The public static entry point creates one ProcedureAdder and runs each code
 * through the private worker. The worker looks the code up, then either expands a multi-code into
 * its sub codes by calling itself again or posts the code according to its treatment area, writing
 * each container with DbAdd and concatenating the arrays from nested calls into one result.
 * ProcedureAdderAdditionalInfo carries the surfaces, quadrant or sextant that a static multi-code
 * sub code fixes in advance, so the worker can skip the matching dialog; the single instance also
 * keeps a tooth selection marked for all codes, which later codes in the same call reuse.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Rallato.Controls;
using Rallato.Strings;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.Persist;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.Shared.Nondb;

namespace Rallato.Chart.SelectForms
{
    /// <summary>
    /// Carries what a static multi-code sub code already fixes for the procedure it posts: surfaces
    /// for tooth codes, a quadrant or a sextant. The worker builds one of these only in the static
    /// multi-code branch and sets just the part that matches the sub code's treatment area, leaving
    /// the rest at their defaults.
    /// </summary>
    public class ProcedureAdderAdditionalInfo
    {
        public ProcedureAdderAdditionalInfo() { }

        /// <summary>
        /// True when any of the six surface flags is set; Quad and Sextant are not considered. The
        /// tooth branch of the worker uses this to choose between posting from these flags and
        /// opening the surface form, so an instance that has only a quadrant set still leads to the
        /// dialog for a tooth code.
        /// </summary>
        public bool IsAtLeastOneSurfaceSelected()
        {
            return m_mesial || m_occlusal || m_distal || m_lingual || m_facial || m_classFive;
        }

        public bool Mesial
        {
            get { return m_mesial; }
            set { m_mesial = value; }
        }

        public bool Distal
        {
            get { return m_distal; }
            set { m_distal = value; }
        }

        public bool Occlusal
        {
            get { return m_occlusal; }
            set { m_occlusal = value; }
        }

        public bool Lingual
        {
            get { return m_lingual; }
            set { m_lingual = value; }
        }

        public bool Facial
        {
            get { return m_facial; }
            set { m_facial = value; }
        }

        public bool ClassFive
        {
            get { return m_classFive; }
            set { m_classFive = value; }
        }

        /// <summary>
        /// Read by the Quad case of the worker, which posts one container with this value instead
        /// of asking; EProcedureQuadrant.None there means the quadrant form is shown.
        /// </summary>
        public EProcedureQuadrant Quad
        {
            get { return m_quad; }
            set { m_quad = value; }
        }

        /// <summary>
        /// Plays the same role for the Sextant case: any value other than EProcedureSextant.None
        /// suppresses the sextant form.
        /// </summary>
        public EProcedureSextant Sextant
        {
            get { return m_sextant; }
            set { m_sextant = value; }
        }
        private bool m_mesial;
        private bool m_occlusal;
        private bool m_distal;
        private bool m_lingual;
        private bool m_facial;
        private bool m_classFive;
        private EProcedureQuadrant m_quad;
        private EProcedureSextant m_sextant;
    }
    /// <summary>
    /// Creates and posts procedures for a patient's chart. Instances exist only inside the static
    /// CreateNewProcedures, one per call, so the tooth selection cached in m_UseForAllTeeth lasts
    /// for the codes of that one call and no longer.
    /// </summary>
    public class ProcedureAdder
    {
        /// <summary>
        /// A procedure code whose Category equals this value is treated as a multi-code and
        /// expanded through MultiCodeRecord instead of being posted itself; the same test marks
        /// nested multi-codes among sub codes.
        /// </summary>
        private const int TreatmentPlanOnlyMultiCodeCategory = 999;
        /// <summary>
        /// The MultiCodeRecord.Type value that selects the dynamic bridge build; any other type is
        /// handled as a static list of sub codes.
        /// </summary>
        private const int DynamicBridgeType = 1;
        /// <summary>
        /// These bounds seed the min/max search in GetBeginAndEndTeeth: the beginning starts at the
        /// highest value and the end at the lowest, so the first tooth examined replaces both.
        /// </summary>
        private const short HighestToothValue = 112;
        private const short LowestToothValue = 1;

        /// <summary>
        /// Private so that callers go through the static entry point, which owns the per-call
        /// instance.
        /// </summary>
        private ProcedureAdder() { }

        /// <summary>
        /// Posts every code in ADACodes in order against the same selected teeth and returns all
        /// containers created, flattened into one array. An empty ADACodes gives an empty result
        /// after the two settings are written. Every code shares newMe, so choosing "use for all"
        /// in a tooth range form applies that tooth selection to the later codes of this call.
        /// </summary>
        public static IProgressItemContainer[] CreateNewProcedures(string[] ADACodes, Patient patient, string chartProviderId, ERallatoToothNumber[] selectedToothNumbers, EChartStatus esubmitStatus)
        {
            ArrayList returnMe = new ArrayList();
            ProcedureAdder newMe = new ProcedureAdder( );
            // The two Chart settings are written as zero once per call, before the first code is
            // handled.
            RegFuncs.WriteAppSettings("Chart", "SelectDlgXPos", (UInt32)0);
            RegFuncs.WriteAppSettings("Chart", "SelectDlgYPos", (UInt32)0);
            foreach (string ADACode in ADACodes)
            {
                // Each code's containers are appended in code order; an invalid or cancelled code
                // contributes nothing and does not stop the loop.
                returnMe.AddRange(newMe.CreateNewProcedures(patient, chartProviderId, selectedToothNumbers, ADACode, esubmitStatus));
            }
            // ArrayList.ToArray with the element type builds the typed array that the signature
            // returns.
            return (IProgressItemContainer[])returnMe.ToArray(typeof(IProgressItemContainer));
        }

        /// <summary>
        /// Forwards a null Info for every call that has no pre-set surfaces, quadrant or sextant,
        /// so the worker falls back to its selection dialogs. It is used by the entry point, the
        /// bridge build and nested multi-codes.
        /// </summary>
        private IProgressItemContainer[] CreateNewProcedures(Patient patient, string chartProviderId, ERallatoToothNumber[] selectedToothNumbers, string adaCode, EChartStatus esubmitStatus)
        {
            return CreateNewProcedures( patient,  chartProviderId,  selectedToothNumbers,  adaCode,  esubmitStatus, null);
        }

        /// <summary>
        /// Finds the lowest and highest tooth values in teeth by comparing them as Int16. For {8,
        /// 3, 6}, the beginning drops 112 → 8 → 3 and the end rises 1 → 8, giving 3 and 8. It
        /// returns false only for an empty array, in which case the outputs stay at 112 and 1; the
        /// order of the input and any duplicates in it do not matter.
        /// </summary>
        private bool GetBeginAndEndTeeth(ERallatoToothNumber[] teeth, out ERallatoToothNumber BeginningTooth, out ERallatoToothNumber EndingTooth)
        {
            BeginningTooth = (ERallatoToothNumber)HighestToothValue;
            EndingTooth = (ERallatoToothNumber)LowestToothValue;
            if (teeth.Length < 1)
            {
                return false;
            }
            foreach (ERallatoToothNumber tooth in teeth)
            {
                BeginningTooth = (ERallatoToothNumber)Math.Min((Int16)BeginningTooth, (Int16)tooth);
                EndingTooth = (ERallatoToothNumber)Math.Max((Int16)EndingTooth, (Int16)tooth);
            }
            return true;
        }

        /// <summary>
        /// Posts one procedure code and returns the containers created for it, recursing for
        /// multi-codes. selectedToothNumbers may be empty, in which case the tooth-based branches
        /// ask the user; Info is null except for static multi-code sub codes. An unknown code, a
        /// cancelled dialog or an invalid bridge range ends with an empty or partial array rather
        /// than an exception. Each container is written with DbAdd as soon as it is set up, so
        /// containers posted before a later cancel remain posted.
        /// </summary>
        private IProgressItemContainer[] CreateNewProcedures(Patient patient, string chartProviderId, ERallatoToothNumber[] selectedToothNumbers, string adaCode, EChartStatus esubmitStatus, ProcedureAdderAdditionalInfo Info)
        {
            // useForAllSurfaces and its flags hold a surface choice marked "use for all" in the
            // surface form. Because they are locals, they last only for the teeth of this one
            // call, unlike the instance-level tooth cache.
            string[] useForAllSurfaces = new string[0];
            SurfaceRestorationFlags useForAllSurfaceFlags = 0;
            ArrayList progressItemContainers = new ArrayList();
            // bottomTooth and topTooth receive the ends of a bridge or tooth range; they stay None
            // on paths that never fill them.
            ERallatoToothNumber bottomTooth = ERallatoToothNumber.None;
            ERallatoToothNumber topTooth = ERallatoToothNumber.None;
            // The code is looked up in the cached procedure code table. The patient's progress
            // item events are then suspended for the rest of the method, and because no branch
            // returns early, every path reaches the ResumeEvents call at the end; recursive calls
            // nest their own suspend and resume pairs inside this one.
            ProcedureCodeRecord procedureCodeRecord = RallatoSysCache.ProcedureCodes.LookUpByADACode(adaCode);

            // Suspend events
            patient.Progress.Items.SuspendEvents();

            // if the ADACode is invalid provide an error
            if (procedureCodeRecord == null || procedureCodeRecord.CodeId == 0)
            {
                string pelneroDentalSystemsString = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                string invalidCodeEnterValidCodeString = StringMgr.RallatoGetString(StringMgr.Module.Chart, "InvalidCodeEnterValidCode", "\"{0}\" is not a valid Code,\r please enter a valid code.");

                string invalidCodeEnterValidCode = string.Format(invalidCodeEnterValidCodeString, adaCode);

                // Nothing is posted for an unknown code, including one whose record has CodeId 0;
                // control falls through to resuming events, and an empty array is returned.
                RallatoMessageBox.Show(invalidCodeEnterValidCode, pelneroDentalSystemsString, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                // On the multi-code path the code itself is never posted; only its sub codes are,
                // through recursive calls whose results are appended.
                if (procedureCodeRecord.Category == TreatmentPlanOnlyMultiCodeCategory) // Treament Plan Only multi-code
                {
                    // This commands gets the Multi Code based on the ADA code provided
                    EntityCollection multiCodeRecords = MultiCodeRecord.LoadByADACode(adaCode);
                    // Only the first record returned for the code is used. If there is none, or
                    // the first is disabled, nothing is posted and no message is shown.
                    if (multiCodeRecords.Count != 0)
                    {
                        MultiCodeRecord multiCodeRecord = multiCodeRecords[0] as MultiCodeRecord;

                        // If the Multicode is enabled
                        if (multiCodeRecord.Enabled != 0)
                        {
                            // Dynamic Multi-Code - Build a Bridge
                            if (multiCodeRecord.Type == DynamicBridgeType)
                            {
                                // midTeethCount is left at 0 on the paths that post nothing (one
                                // tooth, a cancelled or too short selection, adjacent ends), and
                                // the check after the selection branches relies on that.
                                Int16 midTeethCount = 0;

                                // One tooth is not a valid range, no tooth asks for a tooth range,
                                // two or more teeth build the bridge on those teeth
                                if (selectedToothNumbers.Length == 1)
                                {
                                    // A single chart tooth cannot be both ends of a bridge, so
                                    // only the message is shown and midTeethCount remains 0.
                                    string pelneroDentalSystemsString = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                                    string invalidBridgeToothRange = StringMgr.RallatoGetString(StringMgr.Module.Chart, "InvalidBridgeToothRange", "Invalid Tooth Range for Bridge Multi-Code");
                                    RallatoMessageBox.Show(invalidBridgeToothRange, pelneroDentalSystemsString);
                                }
                                else if (selectedToothNumbers.Length == 0)
                                {
                                    // With no chart selection, the tooth range form is shown in a
                                    // loop until the user cancels, picks a range with room for at
                                    // least one middle tooth, or returns fewer than two teeth.
                                    bool cancel = false;

                                    do
                                    {
                                        cancel = false;
                                        // This calls the form directly rather than SelectTeeth, so
                                        // a cached "use for all" selection is neither used nor set
                                        // here; selectedToothNumbers is replaced by the form's
                                        // output.
                                        ToothRangeSelectForm.ReturnValue retVal = ToothRangeSelectForm.Select(true, adaCode, out selectedToothNumbers);

                                        if (retVal == ToothRangeSelectForm.ReturnValue.Cancel)
                                        {
                                            break;
                                        }

                                        // Only the first and last returned teeth are compared, in
                                        // either order, so the range is taken from those two ends.
                                        // A result of fewer than two teeth leaves cancel false and
                                        // midTeethCount 0, which ends the loop with nothing
                                        // posted.
                                        if (selectedToothNumbers.Length >= 2)
                                        {
                                            bottomTooth = (ERallatoToothNumber)Math.Min((Int16)selectedToothNumbers[0], (Int16)selectedToothNumbers[selectedToothNumbers.Length - 1]);
                                            topTooth = (ERallatoToothNumber)Math.Max((Int16)selectedToothNumbers[0], (Int16)selectedToothNumbers[selectedToothNumbers.Length - 1]);
                                            // This is the count of teeth strictly between the
                                            // ends: for 4 and 5 it is 5 - 4 - 1 = 0, which leaves
                                            // no middle tooth and is rejected below.
                                            midTeethCount = (Int16)(topTooth - bottomTooth - 1);

                                            if (midTeethCount == 0)
                                            {
                                                string pelneroDentalSystemsString = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                                                string invalidBridgeToothRange = StringMgr.RallatoGetString(StringMgr.Module.Chart, "InvalidBridgeToothRange", "Invalid Tooth Range for Bridge Multi-Code");
                                                RallatoMessageBox.Show(invalidBridgeToothRange, pelneroDentalSystemsString);
                                                // Setting cancel repeats the loop so the user can
                                                // pick another range.
                                                cancel = true;
                                            }
                                        }
                                    }
                                    while (cancel);
                                }
                                else
                                {
                                    // Multiple Teeth were selected on the chart, build bridge on those teeth
                                    GetBeginAndEndTeeth(selectedToothNumbers, out bottomTooth, out topTooth);
                                    // For chart teeth, the lowest and highest of the whole
                                    // selection are the ends, so unselected teeth in between still
                                    // get the middle code: a chart selection of 3 and 6 covers 4
                                    // and 5. Adjacent ends give 0 and only the message.
                                    midTeethCount = (Int16)(topTooth - bottomTooth - 1);
                                    if (midTeethCount == 0)
                                    {
                                        string pelneroDentalSystemsString = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                                        string invalidBridgeToothRange = StringMgr.RallatoGetString(StringMgr.Module.Chart, "InvalidBridgeToothRange", "Invalid Tooth Range for Bridge Multi-Code");
                                        RallatoMessageBox.Show(invalidBridgeToothRange, pelneroDentalSystemsString);
                                    }
                                }

                                if (midTeethCount != 0)
                                {
                                    // SubCodes[1]'s code goes on the two end teeth and SubCodes[0]'s
                                    // code goes on every tooth strictly between them, so the record
                                    // needs at least two sub codes. For range 3–6, SubCodes[1] is
                                    // posted on 3 and 6 and SubCodes[0] on 4 and 5.
                                    ProcedureCodeRecord middleCode = RallatoSysCache.ProcedureCodes.LookUpById(multiCodeRecord.SubCodes[0].CodeId);
                                    ProcedureCodeRecord endCode = RallatoSysCache.ProcedureCodes.LookUpById(multiCodeRecord.SubCodes[1].CodeId);

                                    // If either sub code is missing from the cache, the bridge is
                                    // skipped without a message.
                                    if (middleCode != null && endCode != null)
                                    {
                                        // One single-tooth array is filled first with the bottom
                                        // tooth, then with the top tooth. Each end is posted with
                                        // the end code through the overload that passes a null
                                        // Info, so a tooth code still opens the surface form for
                                        // each end.
                                        ERallatoToothNumber[] teeth = new ERallatoToothNumber[1];
                                        teeth[0] = bottomTooth;
                                        progressItemContainers.AddRange(CreateNewProcedures(patient, chartProviderId, teeth, endCode.ADACode, esubmitStatus));
                                        teeth[0] = topTooth;
                                        progressItemContainers.AddRange(CreateNewProcedures(patient, chartProviderId, teeth, endCode.ADACode, esubmitStatus));

                                        // The middle teeth are the consecutive tooth values above
                                        // bottomTooth: for ends 10 and 14, midTeethCount is 3 and
                                        // the array holds 11, 12 and 13, all posted together in
                                        // one call with the middle code.
                                        ERallatoToothNumber[] midTeeth = new ERallatoToothNumber[midTeethCount];
                                        for (Int16 x = 0; x < midTeethCount; x++)
                                        {
                                            midTeeth[x] = (ERallatoToothNumber)(bottomTooth + x + 1);
                                        }
                                        progressItemContainers.AddRange(CreateNewProcedures(patient, chartProviderId, midTeeth, middleCode.ADACode, esubmitStatus));
                                    }
                                }
                            }
                            // Static Multi-Code
                            else
                            {
                                // For a static multi-code, each of the first NumOfCodes sub codes
                                // is posted in order against the same selected teeth, unless the
                                // sub code fixes its own tooth, quadrant, sextant or surfaces.
                                for (int x = 0; x < multiCodeRecord.NumOfCodes; x++)
                                {
                                    // The sub code record is built from its id directly rather
                                    // than taken from RallatoSysCache.
                                    ProcedureCodeRecord codeRecord = new ProcedureCodeRecord(multiCodeRecord.SubCodes[x].CodeId);

                                    // Nested Multicode
                                    if (codeRecord.Category == TreatmentPlanOnlyMultiCodeCategory)
                                    {
                                        // A nested multi-code recurses with the same teeth and a
                                        // null Info, so its own sub codes are expanded by the same
                                        // rules; surfaces on the outer sub code are not passed
                                        // down.
                                        progressItemContainers.AddRange(CreateNewProcedures(patient, chartProviderId, selectedToothNumbers, codeRecord.ADACode, esubmitStatus));
                                    }
                                    else // Normal code
                                    {
                                        // tempTeeth starts as the caller's selection and is
                                        // replaced only when the sub code names a nonzero tooth.
                                        ERallatoToothNumber[] tempTeeth = selectedToothNumbers;
                                        ProcedureAdderAdditionalInfo additionalinfo = null;
                                        // The additional info is built only when the sub code
                                        // actually supplies the value its treatment area needs;
                                        // otherwise it stays null and the worker shows the
                                        // matching selection form.
                                        if (codeRecord.TreatmentArea == EProcedureTreatmentArea.Quad)
                                        {
                                            if (multiCodeRecord.SubCodes[x].Quadrant != EProcedureQuadrant.None)
                                            {
                                                additionalinfo = new ProcedureAdderAdditionalInfo();
                                                additionalinfo.Quad = multiCodeRecord.SubCodes[x].Quadrant;
                                            }
                                        }
                                        else if (codeRecord.TreatmentArea == EProcedureTreatmentArea.Sextant)
                                        {
                                            if (multiCodeRecord.SubCodes[x].Sextant != EProcedureSextant.None)
                                            {
                                                additionalinfo = new ProcedureAdderAdditionalInfo();
                                                additionalinfo.Sextant = multiCodeRecord.SubCodes[x].Sextant;
                                            }
                                        }
                                        else
                                        {
                                            // Surfaces are copied only for Tooth codes whose sub
                                            // code reports SurfaceSelected; for the other
                                            // treatment areas that reach this branch, only the
                                            // tooth override below applies.
                                            if (codeRecord.TreatmentArea == EProcedureTreatmentArea.Tooth && multiCodeRecord.SubCodes[x].SurfaceSelected())
                                            {
                                                additionalinfo = new ProcedureAdderAdditionalInfo();
                                                additionalinfo.Mesial=  multiCodeRecord.SubCodes[x].Mesial;
                                                additionalinfo.Occlusal = multiCodeRecord.SubCodes[x].Occlusal;
                                                additionalinfo.Distal=  multiCodeRecord.SubCodes[x].Distal;
                                                additionalinfo.Facial= multiCodeRecord.SubCodes[x].Facial;
                                                additionalinfo.Lingual= multiCodeRecord.SubCodes[x].Lingual;
                                                additionalinfo.ClassFive= multiCodeRecord.SubCodes[x].ClassFive;
                                            }
                                            ERallatoToothNumber tooth = multiCodeRecord.SubCodes[x].ToothNumber;
                                            // A zero tooth on the sub code means none is fixed; a
                                            // nonzero tooth posts the sub code on that tooth
                                            // alone, ignoring the chart selection.
                                            if (tooth != 0)
                                            {
                                                tempTeeth = new ERallatoToothNumber[] { tooth };
                                            }
                                        }
                                        // This call is the only place where Info reaches the
                                        // worker as a non-null value.
                                        progressItemContainers.AddRange(CreateNewProcedures(patient, chartProviderId, tempTeeth, codeRecord.ADACode, esubmitStatus,additionalinfo));
                                    }
                                }
                            }
                        }
                    }
                }
                else if (adaCode.Length >= 2 && adaCode.Substring(0, 2).ToLower() == "xx") // this is an invalid multi code
                {
                    // A valid, non-multi-code whose code starts with "xx" in any letter case is
                    // refused with a message and nothing is posted; the length check keeps
                    // Substring from throwing on shorter codes.
                    string invalidMultiCodeString = StringMgr.RallatoGetString(StringMgr.Module.Chart, "InvalidMultiCode", "Invalid Multi-Code");
                    RallatoMessageBox.Show(invalidMultiCodeString);
                }
                else // normal code handling
                {
                    // Treatment areas without a case here post nothing.
                    switch (procedureCodeRecord.TreatmentArea)
                    {
                        case EProcedureTreatmentArea.Tooth:
                        case EProcedureTreatmentArea.TeethInArea:
                        case EProcedureTreatmentArea.Appliance:
                            {
                                // Zero entries are dropped from a non-empty selection. If that
                                // leaves none, the user is told a tooth is needed, and the empty
                                // array then leads into SelectTeeth below.
                                if (selectedToothNumbers.Length > 0)
                                {
                                    // sometimes we can get an invalid tooth number
                                    ArrayList cleanedToothArray = new ArrayList();
                                    foreach (ERallatoToothNumber tooth in selectedToothNumbers)
                                    {
                                        if (tooth != 0)
                                        {
                                            cleanedToothArray.Add(tooth);
                                        }
                                    }
                                    selectedToothNumbers = new ERallatoToothNumber[cleanedToothArray.Count];
                                    cleanedToothArray.CopyTo(selectedToothNumbers);
                                    // make sure that there is at least one tooth number
                                    if (selectedToothNumbers.Length == 0)
                                    {
                                        string pelneroDentalSystemsString = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                                        string toothMustBeSelectedString = StringMgr.RallatoGetString(StringMgr.Module.Chart, "ToothMustBeSelected", "A tooth must be selected for this procedure");
                                        RallatoMessageBox.Show(toothMustBeSelectedString, pelneroDentalSystemsString);
                                    }
                                }
                                // if there are no teeth then allow the user to select one or more
                                if (selectedToothNumbers.Length == 0)
                                {
                                    // SelectTeeth may return a cached "use for all" selection
                                    // without showing any form, or an empty array when the user
                                    // cancels.
                                    selectedToothNumbers = SelectTeeth(procedureCodeRecord.AdditionalCodesFlag, adaCode);
                                }
                                // return if the user decides not to choose a tooth
                                if (selectedToothNumbers.Length == 0)
                                {
                                    break;
                                }
                                // create an arraylist of the selected tooth numbers for easy manipulation
                                ArrayList moreToothNumbers = new ArrayList(selectedToothNumbers);
                                // Sorting makes the teeth process in ascending tooth value
                                // whatever order they were selected in. Each pass handles element
                                // 0 and removes it at the end, so the array passed to the surface
                                // form is always the current tooth followed by those still to
                                // come.
                                moreToothNumbers.Sort();
                                // while there are still teeth left in the array process them
                                while (moreToothNumbers.Count != 0)
                                {
                                    ERallatoToothNumber tooth = (ERallatoToothNumber)moreToothNumbers[0];
                                    // Only Tooth codes take surfaces; TeethInArea and Appliance
                                    // codes get one container per tooth, with that tooth as both
                                    // ends and no dialog.
                                    if (procedureCodeRecord.TreatmentArea == EProcedureTreatmentArea.Tooth)
                                    {
                                        // if the info struct is is valid meaning we alreday have additional info
                                        // based on multicode sub codes used that info is all the info about the 
                                        // container we need to create
                                        if (Info != null && Info.IsAtLeastOneSurfaceSelected())
                                        {
                                            // When a multi-code sub code has fixed the surfaces,
                                            // exactly one container is posted per tooth and the
                                            // surface form is skipped for every tooth.
                                            ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, tooth, tooth);
                                            procedureContainer.Mesial = Info.Mesial? (Int16)1:(Int16)0;
                                            procedureContainer.Occlusal = Info.Occlusal;
                                            procedureContainer.Distal = Info.Distal;
                                            procedureContainer.Lingual = Info.Lingual;
                                            procedureContainer.Facial = Info.Facial;
                                            procedureContainer.ClassFive = Info.ClassFive;
                                            procedureContainer.DbAdd(patient, chartProviderId);
                                            progressItemContainers.Add(procedureContainer);
                                        }
                                        else
                                        {
                                            // unless surfaces were chosen for all remaining teeth, show the user the surface form
                                            // and get the string array of the surfaces and the customization flags from it
                                            SurfaceRestorationFlags surfaceRestorationFlags = 0;
                                            string[] surfaces;
                                            // The form is shown once per tooth until the user
                                            // picks "use for all"; after that, the stored surfaces
                                            // and flags are applied to each remaining tooth
                                            // without asking.
                                            if (useForAllSurfaces.Length == 0)
                                            {
                                                ERallatoToothNumber[] teeth = (ERallatoToothNumber[])moreToothNumbers.ToArray(typeof(ERallatoToothNumber));
                                                SurfaceSelectForm.SurfaceSelectFormReturnValue dlgResult = SurfaceSelectForm.Select(adaCode, "", ref surfaceRestorationFlags, teeth, out surfaces);
                                                if (dlgResult == SurfaceSelectForm.SurfaceSelectFormReturnValue.Cancel)
                                                {
                                                    // Cancel leaves the while loop, so the current tooth
                                                    // and all later ones are skipped, while containers
                                                    // already posted for earlier teeth stay in the
                                                    // result.
                                                    break;
                                                }
                                                else if (dlgResult == SurfaceSelectForm.SurfaceSelectFormReturnValue.UseForAll)
                                                {
                                                    // On UseForAll, the surfaces just chosen are used
                                                    // for the current tooth below and kept for the rest.
                                                    useForAllSurfaces = surfaces;
                                                    useForAllSurfaceFlags = surfaceRestorationFlags;
                                                }
                                            }
                                            else
                                            {
                                                surfaces = useForAllSurfaces;
                                                surfaceRestorationFlags = useForAllSurfaceFlags;
                                            }
                                            // for each of the surface strings create a ProcedureContainer and use the data
                                            // to initialize it, SetSurfaces expects a string like D8801 or DO
                                            // this will create only the number of procedure containers needed, if the user
                                            // selected DO and DIOS for a code that allowed multi-surface selection there
                                            // will be 2 progressContainers created, one for DO and one for DIOS
                                            foreach (string surfaceString in surfaces)
                                            {
                                                // One container is posted per surface string, so an
                                                // empty surfaces array posts nothing for this tooth.
                                                ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, tooth, tooth);
                                                procedureContainer.SetSurfaces(surfaceString);
                                                procedureContainer.SurfaceRestorationCustomizationFlags = surfaceRestorationFlags;
                                                procedureContainer.DbAdd(patient, chartProviderId);
                                                progressItemContainers.Add(procedureContainer);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // in this case its not code that affects a tooth and we can go ahead and add it
                                        ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, tooth, tooth);
                                        procedureContainer.DbAdd(patient, chartProviderId);
                                        progressItemContainers.Add(procedureContainer);
                                    }
                                    // The loop ends once every sorted tooth has been removed here,
                                    // or earlier on a cancel.
                                    moreToothNumbers.RemoveAt(0);
                                }
                                break;
                            }
                        case EProcedureTreatmentArea.Quad:
                            if (Info != null && Info.Quad != EProcedureQuadrant.None)
                            {
                                // Quadrant and sextant codes use 0 for both teeth and pass the
                                // quadrant value, cast to Int16, as the first argument of
                                // SetSurfaces with all five flags false.
                                ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, 0, 0);
                                procedureContainer.SetSurfaces((Int16)Info.Quad, false, false, false, false, false);
                                procedureContainer.DbAdd(patient, chartProviderId);
                                progressItemContainers.Add(procedureContainer);
                            }
                            else
                            {
                                // Without a fixed quadrant, the form is shown with the selected
                                // teeth; one container is posted per quadrant returned, and an
                                // empty return posts nothing.
                                EProcedureQuadrant[] quads = QuadSelectForm.SelectQuadrants(adaCode, selectedToothNumbers);
                                foreach (EProcedureQuadrant quad in quads)
                                {
                                    ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, 0, 0);
                                    procedureContainer.SetSurfaces((Int16)quad, false, false, false, false, false);
                                    procedureContainer.DbAdd(patient, chartProviderId);
                                    progressItemContainers.Add(procedureContainer);
                                }
                            }
                            break;
                        case EProcedureTreatmentArea.Sextant:
                            // Mirrors the Quad case for sextants, including one container per
                            // sextant the form returns.
                            if (Info != null && Info.Sextant != EProcedureSextant.None)
                            {
                                ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, 0, 0);
                                procedureContainer.SetSurfaces((Int16)Info.Sextant, false, false, false, false, false);
                                procedureContainer.DbAdd(patient, chartProviderId);
                                progressItemContainers.Add(procedureContainer);
                            }
                            else
                            {
                                EProcedureSextant[] sextants = SextantSelectForm.SelectSextants(adaCode, selectedToothNumbers);
                                foreach (EProcedureSextant sextant in sextants)
                                {
                                    ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, 0, 0);
                                    procedureContainer.SetSurfaces((Int16)sextant, false, false, false, false, false);
                                    procedureContainer.DbAdd(patient, chartProviderId);
                                    progressItemContainers.Add(procedureContainer);
                                }
                            }
                            break;
                        case EProcedureTreatmentArea.ToothRange:
                        case EProcedureTreatmentArea.ArchRange:
                            // ToothRangeRequired asks for teeth when none were given and posts one
                            // container spanning the lowest to the highest selected tooth, with
                            // the full selection as AffectedTeeth; zero entries are not filtered
                            // here. Cancelling the form leaves the array empty, and nothing is
                            // posted.
                            if (procedureCodeRecord.AdditionalCodesFlag == EAdditionalCodesFlag.ToothRangeRequired)
                            {
                                if (selectedToothNumbers.Length == 0) // get the range
                                {
                                    selectedToothNumbers = SelectTeeth(procedureCodeRecord.AdditionalCodesFlag, adaCode);
                                }
                                if (selectedToothNumbers.Length > 0)
                                {
                                    // With a non-empty array GetBeginAndEndTeeth returns true, so
                                    // for {12, 9, 10} the container spans 9 to 12.
                                    if (GetBeginAndEndTeeth(selectedToothNumbers, out bottomTooth, out topTooth))
                                    {
                                        ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, bottomTooth, topTooth);
                                        procedureContainer.AffectedTeeth = selectedToothNumbers;
                                        procedureContainer.DbAdd(patient, chartProviderId);
                                        progressItemContainers.Add(procedureContainer);
                                    }
                                    else
                                    {
                                        string pelneroDentalSystemsString = StringMgr.RallatoGetString("PelneroDentalSystems", "Pelnero Dental Systems");
                                        string invalidRangeSpecifiedString = StringMgr.RallatoGetString(StringMgr.Module.Chart, "InvalidRangeSpecified", "Procedure not posted. An invalid range was specified");
                                        RallatoMessageBox.Show(invalidRangeSpecifiedString, pelneroDentalSystemsString);
                                    }
                                }
                            }
                            else if (procedureCodeRecord.AdditionalCodesFlag == EAdditionalCodesFlag.ArchRangeRequired)
                            {
                                // ArchRangeRequired ignores the selection and takes both ends from
                                // the code record's RangeStart and RangeEnd.
                                ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, (ERallatoToothNumber)procedureCodeRecord.RangeStart, (ERallatoToothNumber)procedureCodeRecord.RangeEnd);
                                procedureContainer.DbAdd(patient, chartProviderId);
                                progressItemContainers.Add(procedureContainer);
                            }
                            else
                            {
                                // Any other flag posts a single container with 0 for both teeth.
                                ProcedureContainer procedureContainer = ProcedureContainer.SetupCreateContainer(patient, procedureCodeRecord.CodeId, esubmitStatus, 0, 0);
                                procedureContainer.DbAdd(patient, chartProviderId);
                                progressItemContainers.Add(procedureContainer);
                            }
                            break;
                    }
                }
            }

            // Resume events
            patient.Progress.Items.ResumeEvents();

            // return the array of progress containers
            return (IProgressItemContainer[])progressItemContainers.ToArray(typeof(IProgressItemContainer));
        }

        /// <summary>
        /// Returns the teeth for a code that needs them: a copy of the cached "use for all"
        /// selection when one exists, otherwise the tooth range form's result. The form is given
        /// true only for ArchRangeRequired, and an empty array means the user cancelled.
        /// </summary>
        private ERallatoToothNumber[] SelectTeeth(EAdditionalCodesFlag eflag, string adaCode)
        {
            ERallatoToothNumber[] retVal;
            if(m_UseForAllTeeth != null)
            {
                retVal = new ERallatoToothNumber[m_UseForAllTeeth.Length];
                // A copy is returned so that a caller modifying or replacing its array cannot
                // change the cache.
                m_UseForAllTeeth.CopyTo(retVal, 0);
                return retVal;
            }
            ToothRangeSelectForm.ReturnValue result = ToothRangeSelectForm.ReturnValue.Cancel;
            switch (eflag)
            {
                case EAdditionalCodesFlag.ArchRangeRequired:
                    result = ToothRangeSelectForm.Select(true, adaCode, out retVal);
                    break;
                default:
                    result = ToothRangeSelectForm.Select(false, adaCode, out retVal);
                    break;
            }
            if (result == ToothRangeSelectForm.ReturnValue.Cancel)
            {
                return new ERallatoToothNumber[0];
            }
            // UseForAll caches a copy of the selection on this instance, so every later
            // SelectTeeth call, for this code and for later codes of the same entry-point call,
            // returns it without a form.
            if (result == ToothRangeSelectForm.ReturnValue.UseForAll)
            {
                m_UseForAllTeeth = new ERallatoToothNumber[retVal.Length];
                retVal.CopyTo(m_UseForAllTeeth, 0);
            }
            return retVal;
        }

        /// <summary>
        /// Stays null until a tooth range form returns UseForAll; once set, it is never cleared
        /// during the instance's life.
        /// </summary>
        private ERallatoToothNumber[] m_UseForAllTeeth = null;
    }
}
