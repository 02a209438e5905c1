/*
 * Tests that a drawn template image becomes a document and a collection, and that images with a
 * wrong or missing code strip are refused. Template writes a three-box template, draws into it and
 * saves a copy for the form or StyleTemplate.Read. The prompt test answers modal dialogs from a
 * timer.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StyleBuilderUI;
using Xunit;

namespace StyleMaker.Tests
{
	public class TemplateTests
	{
		static string Template(string name, Color squareColor)
		{
			string path = Path.Combine(FormFixture.Folder, name);
			StyleTemplate.Write(path, 3);
			// The bitmap keeps its file open while loaded, so the drawn copy is saved under a new
			// "drawn-" name rather than over path.
			using (Bitmap image = new Bitmap(path))
			{
				using (Graphics graphics = Graphics.FromImage(image))
				{
					// A stroke drawn into the second box, and the first square of the code strip.
					graphics.FillRectangle(Brushes.Blue, 100, 110, 50, 10);
					using (Brush brush = new SolidBrush(squareColor))
						graphics.FillRectangle(brush, 20, 230, 10, 10);
				}
				path = Path.Combine(FormFixture.Folder, "drawn-" + name);
				image.Save(path);
			}
			return path;
		}

		[Fact]
		public void DrawnTemplateBecomesADocumentAndACollection()
		{
			// Three boxes: 3 is 11 in binary, so the first square of the strip is black.
			string path = Template("template.png", Color.Black);
			using (StyleMakerForm form = FormFixture.Start())
			{
				Assert.True(form.AppInterface.NewDocumentFromTemplate(path));
				Assert.Equal(3, form.AppInterface.Document.Strokes.Count);
				// The first box was left empty, so its stroke is transparent; the blue fill at y
				// 110 in the template is expected at y 20 of the second stroke.
				Assert.Equal(0, form.AppInterface.Document.Strokes[0].GetPixel(100, 20).A);
				Assert.Equal(Color.Blue.ToArgb(), form.AppInterface.Document.Strokes[1].GetPixel(100, 20).ToArgb());
				Assert.True(form.AppInterface.OpenTemplateAsCollection(path));
				Assert.Equal("drawn-template.png", form.CollectionView.Nodes[0].Text);
				Assert.Equal(3, form.CollectionView.Nodes[0].Nodes.Count);
			}
		}

		/// <summary>
		/// Answers the open dialogs as a user would: the file dialog with the file, a message
		/// box with Cancel.
		/// </summary>
		static void Answer(Control dialog, string fileName)
		{
			// Snapshot the controls so the loops do not walk the live collection while a click
			// closes the dialog.
			Control[] controls = dialog.Controls.Cast<Control>().ToArray();
			bool isFileDialog = false;
			foreach (Control control in controls)
				if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
				{
					control.Text = fileName;
					isFileDialog = true;
				}
			foreach (Control control in controls)
				if (control is Button && control.Text == (isFileDialog ? "Open" : "Cancel"))
					((Button)control).PerformClick();
		}

		[Fact]
		public void LoadTemplateAsksToSaveAnEditedDocumentAndCancelKeepsIt()
		{
			string path = Template("prompt.png", Color.Black);
			using (StyleMakerForm form = FormFixture.Start())
			using (Timer timer = new Timer())
			{
				form.AppInterface.Document.Name = "Edited";
				form.AppInterface.DocumentModified("Name");
				// Ticks fire while DoLoadTemplate waits on its dialogs, answering each open form
				// other than the main one.
				timer.Tick += delegate
				{
					foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
						if (dialog != form)
							Answer(dialog, path);
				};
				timer.Start();
				FormFixture.Call(form, "DoLoadTemplate", true);
				// Cancel at the save prompt must leave the edited name and the dirty state in
				// place.
				Assert.Equal("Edited", form.AppInterface.Document.Name);
				Assert.True(form.AppInterface.GetDocumentIsDirtyState());
			}
		}

		[Fact]
		public void AlteredOrMissingCodeStripIsRefused()
		{
			// A white first square breaks the strip that three boxes need, and a plain white image
			// has no strip at all.
			Assert.Null(StyleTemplate.Read(Template("altered.png", Color.White)));
			string blank = Path.Combine(FormFixture.Folder, "blank.png");
			using (Bitmap image = new Bitmap(340, 260))
			{
				using (Graphics graphics = Graphics.FromImage(image))
					graphics.Clear(Color.White);
				image.Save(blank);
			}
			Assert.Null(StyleTemplate.Read(blank));
		}
	}
}
