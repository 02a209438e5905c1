/*
 * Checks the configuration paths: preferences edited in the dialog reach a new blank document only
 * after ReadOut, and placement and default settings saved by one form come back in the next.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using StyleBuilderUI;
using Xunit;

namespace StyleMaker.Tests
{
	public class ConfigurationTests
	{
		[Fact]
		public void PreferencesReachANewBlankDocumentOnlyWhenReadOut()
		{
			using (StyleMakerForm form = FormFixture.Start())
			{
				Preferences preferences = new Preferences();
				preferences.Setup(form.AppInterface);
				StyleDocument defaults = (StyleDocument)preferences.Controls.OfType<PropertyGrid>().Single().SelectedObject;
				// This edits the dialog's clone, so the next new style still starts black.
				defaults.EdgeColor = Color.Green;
				FormFixture.Call(form, "DoNewStyle");
				Assert.Equal(Color.Black.ToArgb(), form.AppInterface.Document.EdgeColor.ToArgb());
				preferences.ReadOut(form.AppInterface);
				FormFixture.Call(form, "DoNewStyle");
				Assert.Equal(Color.Green.ToArgb(), form.AppInterface.Document.EdgeColor.ToArgb());
			}
		}

		[Fact]
		public void ConfigurationSavedByOneFormIsRestoredByTheNext()
		{
			using (StyleMakerForm form = FormFixture.Start())
			{
				form.PreviewSplitPosition = 150;
				form.AppInterface.Defaults.Name = "Saved";
				form.SaveApplicationConfiguration();
			}
			using (StyleMakerForm form = FormFixture.Start())
			{
				form.RestoreApplicationConfiguration();
				Assert.Equal(FormWindowState.Normal, form.WindowState);
				Assert.Equal(150, form.PreviewSplitPosition);
				// Defaults reach a document only when a blank one is created, so one is made
				// before the name is checked.
				form.AppInterface.CreateNewBlankDocument();
				Assert.Equal("Saved", form.AppInterface.Document.Name);
			}
		}
	}
}
