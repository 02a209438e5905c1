/*
 * Checks the main form's startup state. Setup on load must give a blank, clean untitled document,
 * a File menu first, a translated error string that keeps its {0} placeholder, and a third control
 * docked left. Also checks that a new license is invalid and reports "Never" as its expiry.
 */
using System.Windows.Forms;
using style_maker;
using Xunit;

namespace StyleMaker.Tests
{
	public class StartTests
	{
		[Fact]
		public void LoadOpensTheDefaultModelWithABlankCleanDocument()
		{
			using (StyleMakerForm form = FormFixture.Start())
			{
				Assert.True(form.DoSetupOnLoad());
				Assert.Empty(form.AppInterface.Document.Strokes);
				Assert.Equal("Untitled", form.AppInterface.Document.Name);
				Assert.False(form.AppInterface.GetDocumentIsDirtyState());
				Assert.Equal("&File", form.Menu.MenuItems[0].Text);
				Assert.Contains("{0}", Module1.Translate("Style-file open error format string [Win]"));
				Assert.Equal(DockStyle.Left, form.Controls[2].Dock);
			}
		}

		[Fact]
		public void NewLicenseIsNotValidAndNeverExpires()
		{
			using (StyleMakerLicense license = new StyleMakerLicense())
			{
				Assert.False(license.IsLicenseValid());
				Assert.Equal("Never", license.GetExpirationDateString());
			}
		}
	}
}
