namespace Rallato.Controls
{
	/// <summary>
	/// Raised by the procedure panes with the ADA codes the user chose to post.
	/// </summary>
	public delegate void ProcessProcedures(object sender, string[] adaCodes);
}
