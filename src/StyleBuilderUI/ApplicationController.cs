/*
 * Drives saving between the UI manager's prompts and the application: the save question leads to
 * DoSave, which falls back to DoSaveAs while the document has no path, and each returns false when
 * the user backs out, telling the caller to stop.
 */
using System.Windows.Forms;

namespace StyleBuilderUI
{
	public class ApplicationController
	{
		private readonly UIManager m_uiManager;
		private readonly IStyleMakerApp m_app;

		public ApplicationController(UIManager uiManager)
		{
			this.m_uiManager = uiManager;
			this.m_app = new StyleMakerApp(uiManager);
		}

		public IStyleMakerApp AppInterface
		{
			get
			{
				return this.m_app;
			}
		}

		/// <summary>
		/// Asks whether to save the changes. Returns false when the user cancels, or cancels the
		/// save itself.
		/// </summary>
		public bool AskUserAndSaveChanges()
		{
			switch (this.m_uiManager.AskSaveChanges())
			{
				case DialogResult.Yes:
					return this.DoSave();
				case DialogResult.No:
					return true;
				// Any answer but Yes or No, such as Cancel, keeps the unsaved document.
				default:
					return false;
			}
		}

		public bool DoSave()
		{
			if (this.m_app.DocumentPath == null)
				return this.DoSaveAs();
			this.m_app.SaveDocument(this.m_app.DocumentPath);
			return true;
		}

		public bool DoSaveAs()
		{
			string path = this.m_uiManager.AskSavePath();
			if (path == null)
				return false;
			this.m_app.SaveDocument(path);
			return true;
		}
	}
}
