using System;
using System.Windows.Forms;
using ModelHost;

namespace StyleBuilderUI
{
	/// <summary>
	/// Draws the model with the document's style, or with a style file's until the document
	/// next changes.
	/// </summary>
	public class StylePreviewPane : Panel
	{
		private IStyleMakerApp m_app;
		private Model m_model;
		private StyleDocument m_previewStyle;

		public StylePreviewPane()
		{
			this.DoubleBuffered = true;
			this.ResizeRedraw = true;
		}

		public void Init(ApplicationController appController)
		{
			this.m_app = appController.AppInterface;
			this.m_app.DocumentChanged += delegate(object sender, EventArgs e)
			{
				this.m_previewStyle = null;
			};
		}

		/// <summary>
		/// Returns false, and keeps the model it has, when the file is not a model.
		/// </summary>
		public bool LoadSketchupModel(string path)
		{
			Model model = Model.Load(path);
			if (model == null)
				return false;
			this.m_model = model;
			return true;
		}

		public void PreviewStyle(string path)
		{
			this.m_previewStyle = StyleDocument.Load(path);
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			StyleDocument style = this.m_previewStyle ?? this.m_app.Document;
			if (this.m_model != null)
				this.m_model.Render(e.Graphics, this.ClientRectangle, style.EdgeColor, style.BackgroundColor, style.Strokes);
		}
	}
}
