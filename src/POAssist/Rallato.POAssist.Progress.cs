namespace Rallato.POAssist.Progress
{
	public enum EDentitionState
	{
		Permanent = 0,
		Primary = 1,
		Missing = 2
	}

	public enum EDentitionChangeRequest
	{
		/// <summary>
		/// Primary to permanent or back.
		/// </summary>
		ToggleDentition = 0,
		PrimaryDentition = 1,
		AdultDentition = 2,
		/// <summary>
		/// Missing to present or back (toggle-existence codes).
		/// </summary>
		Toggle = 3
	}

	/// <summary>
	/// The second names stay because saved layouts may hold them.
	/// </summary>
	public enum EViewInvalidCondition
	{
		DoNotView = 0,
		DoNotViewCondDiag = DoNotView,
		ViewWithConditions = 1,
		ViewConditions = ViewWithConditions,
		AppliedCondition = ViewWithConditions,
		ViewWithExisting = 2,
		ExistingWork = ViewWithExisting,
		UnverifiedEntry = ViewWithExisting
	}

	public delegate void FilterModified(ProgressFilter filter, POAEventArgs e);

	/// <summary>
	/// Raised when progress items change: the items added or updated, or null when the whole
	/// list was reloaded.
	/// </summary>
	public delegate void ItemsChanged(ProgressItems items, Rallato.POAssist.Progress.Items.IProgressItemContainer[] changedItems);
}
