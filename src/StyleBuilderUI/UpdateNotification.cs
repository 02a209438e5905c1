namespace StyleBuilderUI
{
	/// <summary>
	/// OK opens the download page.
	/// </summary>
	public class UpdateNotification : MessageDialog
	{
		public UpdateNotification()
			: base(Module1.Translate("Check for Update"), Module1.Translate("A newer version is available. Click OK to open the download page."), true)
		{
		}
	}
}
