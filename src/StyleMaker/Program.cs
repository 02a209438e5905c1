using System;
using System.Windows.Forms;

namespace StyleMaker
{
	static class Program
	{
		[STAThread]
		unsafe static void Main()
		{
			// No native instance handle is passed, so no icon is loaded.
			StyleMakerForm form = new StyleMakerForm(null);
			form.Startup();
			form.RestoreApplicationConfiguration();
			Application.Run(form);
		}
	}
}
