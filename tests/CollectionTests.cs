/*
 * Checks that a folder of style files opens as one tree node a file, with a child a stroke, and
 * that double-clicking a stroke copies it into a blank document as an undoable, dirty change that
 * the design pane paints.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using StyleBuilderUI;
using Xunit;

namespace StyleMaker.Tests
{
	public class CollectionTests
	{
		[Fact]
		public void FolderOpensAsCollectionsAndADoubleClickedStrokeJoinsTheDocument()
		{
			string folder = Path.Combine(FormFixture.Folder, "collections");
			Directory.CreateDirectory(folder);
			using (StyleMakerForm form = FormFixture.Start())
			{
				IStyleMakerApp app = form.AppInterface;
				Bitmap red = new Bitmap(20, 6);
				using (Graphics graphics = Graphics.FromImage(red))
					graphics.Clear(Color.Red);
				app.Document.Strokes.Add(red);
				app.Document.Save(Path.Combine(folder, "a.style"));
				// The same stroke is added again, so b.style holds two strokes and a.style one.
				app.Document.Strokes.Add(red);
				app.Document.Save(Path.Combine(folder, "b.style"));
				app.CreateNewBlankDocument();
				FormFixture.Call(form, "OpenCollectionFolder", folder);
				Assert.Equal(2, form.CollectionView.Nodes.Count);
				TreeNode collection = form.CollectionView.Nodes[1];
				Assert.Equal("b.style", collection.Text);
				Assert.Equal(2, collection.Nodes.Count);
				// OnNodeMouseDoubleClick is protected, so reflection calls it on the tree, which
				// reaches SMTreeView's override.
				typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.CollectionView, new object[] { new TreeNodeMouseClickEventArgs(collection.Nodes[0], MouseButtons.Left, 2, 0, 0) });
				Assert.Single(app.Document.Strokes);
				Assert.True(app.GetDocumentIsDirtyState());
				Assert.Equal("Undo Add Stroke", app.UndoMenuText);
				using (Bitmap image = new Bitmap(form.StyleDesignPane.Width, form.StyleDesignPane.Height))
				{
					form.StyleDesignPane.DrawToBitmap(image, new Rectangle(0, 0, image.Width, image.Height));
					// The 20 by 6 stroke is drawn at (4, 4), so pixel (10, 6) falls inside it.
					Assert.Equal(Color.Red.ToArgb(), image.GetPixel(10, 6).ToArgb());
				}
			}
		}
	}
}
