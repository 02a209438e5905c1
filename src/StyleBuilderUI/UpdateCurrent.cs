/*
 * Reports in a dialog that the running version is current.
 */
namespace StyleBuilderUI
{
	public class UpdateCurrent : MessageDialog
	{
		public UpdateCurrent()
			: base(Module1.Translate("Check for Update"), Module1.Translate("This version is current."), false)
		{
		}
	}
}
