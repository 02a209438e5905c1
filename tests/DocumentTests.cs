/*
 * Exercises the document through the form: save, new and open with dirty state, refusal of files
 * that are not styles, undo and redo driven by the settings inspector, and the preview switching
 * between a style file and the document. Private panes are read by reflection.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using StyleBuilderUI;
using Xunit;

namespace StyleMaker.Tests
{
	public class DocumentTests
	{
		static T Field<T>(StyleMakerForm form, string name)
		{
			// A wrong field name makes GetField return null, and the test fails with a
			// NullReferenceException.
			return (T)typeof(StyleMakerForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		static Color PreviewCorner(StyleMakerForm form)
		{
			form.AppInterface.DoIdleTasks();
			StylePreviewPane preview = Field<StylePreviewPane>(form, "m_stylePreviewPane");
			using (Bitmap image = new Bitmap(preview.Width, preview.Height))
			{
				preview.DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
				// Pixel (2, 2) is read as the background, since the model renderer keeps edges
				// inside a 20-pixel margin.
				return image.GetPixel(2, 2);
			}
		}

		[Fact]
		public void EditSaveNewAndOpenKeepSettingsStrokesAndDirtyState()
		{
			string path = Path.Combine(FormFixture.Folder, "round.style");
			using (StyleMakerForm form = FormFixture.Start())
			{
				IStyleMakerApp app = form.AppInterface;
				app.Document.EdgeColor = Color.Red;
				app.Document.Strokes.Add(new Bitmap(8, 4));
				app.DocumentModified("EdgeColor");
				Assert.True(app.GetDocumentIsDirtyState());
				app.SaveDocument(path);
				Assert.False(app.GetDocumentIsDirtyState());
				app.Document.Name = "Chalk";
				app.DocumentModified("Name");
				// DoSave returns true without a dialog only if the earlier save gave the document
				// its path.
				Assert.True(form.AppController.DoSave());
				Assert.False(app.GetDocumentIsDirtyState());
				FormFixture.Call(form, "DoNewStyle");
				Assert.Equal("Untitled", app.Document.Name);
				Assert.Empty(app.Document.Strokes);
				// The reopened file carries the name set after the first save, so DoSave wrote the
				// second version.
				FormFixture.Call(form, "LoadStyleFile", path);
				Assert.Equal("Chalk", app.Document.Name);
				Assert.Equal(Color.Red.ToArgb(), app.Document.EdgeColor.ToArgb());
				Assert.Equal(new Size(8, 4), app.Document.Strokes[0].Size);
				Assert.False(app.GetDocumentIsDirtyState());
			}
		}

		[Fact]
		public void FileThatIsNotAStyleDoesNotLoad()
		{
			string path = Path.Combine(FormFixture.Folder, "bad.style");
			using (StyleMakerForm form = FormFixture.Start())
			{
				// The first file lacks the format mark; the second has it but adds an unknown key,
				// and FromText refuses both.
				File.WriteAllText(path, "Name=No mark\n");
				Assert.False(form.AppInterface.NewDocumentFromStyleFile(path));
				File.WriteAllText(path, form.AppInterface.Document.ToText() + "Colour=Red\n");
				Assert.False(form.AppInterface.NewDocumentFromStyleFile(path));
			}
		}

		[Fact]
		public void UndoRedoUndoFollowTheSettingsInspector()
		{
			using (StyleMakerForm form = FormFixture.Start())
			{
				IStyleMakerApp app = form.AppInterface;
				SettingsInspector inspector = Field<SettingsInspector>(form, "m_settingsInspector1");
				// The EdgeColor row is found by climbing to the grid's root item, then searching
				// each category's items.
				GridItem root = inspector.SelectedGridItem;
				while (root.Parent != null)
					root = root.Parent;
				GridItem edgeColor = null;
				foreach (GridItem category in root.GridItems)
					foreach (GridItem item in category.GridItems)
						if (item.Label == "EdgeColor")
							edgeColor = item;
				app.Document.EdgeColor = Color.Blue;
				// The value is set on the document first, then the protected change handler is
				// invoked as the grid would, with Black as the old value.
				typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(inspector, new object[] { new PropertyValueChangedEventArgs(edgeColor, Color.Black) });
				Assert.True(app.GetDocumentIsDirtyState());
				Assert.Equal("Undo EdgeColor", app.UndoMenuText);
				app.Document.BackgroundColor = Color.Yellow;
				app.DocumentModified("BackgroundColor");
				Assert.Equal(Color.Yellow.ToArgb(), PreviewCorner(form).ToArgb());
				app.Undo();
				Assert.Equal(Color.White.ToArgb(), PreviewCorner(form).ToArgb());
				// The second undo reaches the state before the EdgeColor change, leaving nothing
				// to undo.
				app.Undo();
				Assert.Equal(Color.Black.ToArgb(), app.Document.EdgeColor.ToArgb());
				Assert.False(app.CanUndo());
				app.Redo();
				Assert.Equal(Color.Blue.ToArgb(), app.Document.EdgeColor.ToArgb());
				Assert.Equal("Redo BackgroundColor", app.RedoMenuText);
				app.Undo();
				Assert.Equal(Color.Black.ToArgb(), app.Document.EdgeColor.ToArgb());
				// Through its DocumentChanged handler the inspector keeps showing whatever object
				// the document now is.
				Assert.Same(app.Document, inspector.SelectedObject);
			}
		}

		[Fact]
		public void PreviewLoadsModelsAndShowsAStyleFileUntilTheDocumentChanges()
		{
			string style = Path.Combine(FormFixture.Folder, "green.style");
			using (StyleMakerForm form = FormFixture.Start())
			{
				StylePreviewPane preview = Field<StylePreviewPane>(form, "m_stylePreviewPane");
				form.AppInterface.Document.BackgroundColor = Color.Green;
				form.AppInterface.Document.Save(style);
				// A style file is not six numbers a line, so it is refused as a model.
				Assert.False(preview.LoadSketchupModel(style));
				Assert.True(preview.LoadSketchupModel(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DefaultModel.skp")));
				form.AppInterface.CreateNewBlankDocument();
				form.DoPreviewStyle(style);
				Assert.Equal(Color.Green.ToArgb(), PreviewCorner(form).ToArgb());
				// Marking the document modified drops the file's style, so the preview goes back
				// to the blank document's white.
				form.AppInterface.DocumentModified("Name");
				Assert.Equal(Color.White.ToArgb(), PreviewCorner(form).ToArgb());
			}
		}
	}
}
