namespace Rallato.Controls
{
	/// <summary>
	/// How the surfaces of one entry are posted: as one procedure, or as one procedure per
	/// surface. Each choice has two names.
	/// </summary>
	public enum ProcPostingOption
	{
		ForOneProc = 0,
		FullTime = ForOneProc,
		ForSeparateProcs = 1,
		RemainingTimeAfterWileyCutoff = ForSeparateProcs
	}

	public delegate void ProcPostOptionEventHandler(object sender, ProcPostingOptionChangedEventArgs e);
}
