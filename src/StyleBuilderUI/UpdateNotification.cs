namespace StyleBuilderUI
{
	/// <summary>
	/// OK opens the download page.
	/// </summary>
	public class UpdateNotification : MessageDialog
	{
		public UpdateNotification()
			: base(Module1.afa("Check for Update"), Module1.afa("A newer version is available. Click OK to open the download page."), true)
		{
		}
	}
}
