namespace Rallato.Controls
{
	/// <summary>
	/// How the surfaces of one entry are posted: as one procedure, or as one procedure per
	/// surface.
	/// </summary>
	public enum ProcPostingOption
	{
		ForOneProc = 0,
		ForSeparateProcs = 1
	}

	public delegate void ProcPostOptionEventHandler(object sender, ProcPostingOptionChangedEventArgs e);
}
