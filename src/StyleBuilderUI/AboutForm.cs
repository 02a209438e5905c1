/*
 * Shows the product name and version in a dialog titled About.
 */
using System.Windows.Forms;

namespace StyleBuilderUI
{
	public class AboutForm : MessageDialog
	{
		public AboutForm()
			: base(Module1.Translate("About"), Application.ProductName + " " + Application.ProductVersion, false)
		{
		}
	}
}
