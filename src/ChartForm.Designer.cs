namespace Rallato.Chart
{
	partial class ChartForm
	{
		private void InitializeComponent()
		{
			throw new System.NotImplementedException("Start");
		}
	}
}
