namespace Rallato.Chart {
    #region Enums
    /// <summary>
    /// Logical buttons to distinguish between state filters in the toolbar.  This enumeration is
    /// used for adjusting the visual states of buttons based on their state.
    /// </summary>
    internal enum EAutoStateButtons {
        /// <summary>Button to select for an undefined state.</summary>
        Undefined = 0,
        /// <summary>Button to select for viewing existing data of the other mode..</summary>
        ExistingOther,
        /// <summary>Button to select for viewing existing data.</summary>
        Existing,
        /// <summary>Button to select for the treatment plan state.</summary>
        TreatementPlan,
        /// <summary>Button to select for the completed state.</summary>
        Completed
    }
    #endregion
}
