/*
 * Paints the document's strokes down the pane, each at its own size, and repaints whenever the
 * application reports a document change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StyleBuilderUI
{
	/// <summary>
	/// Shows the document's strokes, one row each.
	/// </summary>
	public class StyleDesignPane : Panel
	{
		private IStyleMakerApp m_app;

		public StyleDesignPane()
		{
			this.DoubleBuffered = true;
		}

		public void SetAppController(ApplicationController appController)
		{
			this.m_app = appController.AppInterface;
			this.m_app.DocumentChanged += delegate(object sender, EventArgs e)
			{
				this.Invalidate();
			};
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int top = 4;
			foreach (Bitmap stroke in this.m_app.Document.Strokes)
			{
				e.Graphics.DrawImage(stroke, 4, top, stroke.Width, stroke.Height);
				// Each row starts 4 pixels below the last, so strokes 6 and 10 high start at 4 and
				// 14.
				top += stroke.Height + 4;
			}
		}
	}
}
