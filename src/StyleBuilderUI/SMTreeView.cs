using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace StyleBuilderUI
{
	/// <summary>
	/// The collections: a node for each, named after its file, with its strokes below it.
	/// Double-clicking a stroke adds it to the document.
	/// </summary>
	public class SMTreeView : TreeView
	{
		private IStyleMakerApp m_app;

		public void Init(ApplicationController appController)
		{
			this.m_app = appController.AppInterface;
		}

		public void AddCollection(string name, IList<Bitmap> strokes)
		{
			TreeNode collection = this.Nodes.Add(name);
			for (int i = 0; i < strokes.Count; i++)
			{
				collection.Nodes.Add(string.Format(Module1.Translate("Stroke {0}"), i + 1)).Tag = strokes[i];
			}
			collection.Expand();
		}

		protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseDoubleClick(e);
			Bitmap stroke = e.Node.Tag as Bitmap;
			if (stroke != null)
			{
				this.m_app.Document.Strokes.Add(new Bitmap(stroke));
				this.m_app.DocumentModified(Module1.Translate("Add Stroke"));
			}
		}
	}
}
