using System;

namespace StyleBuilderUI
{
	/// <summary>
	/// The application as the form and the panes see it: the open document, its undo history,
	/// the preview and the configuration.
	/// </summary>
	public interface IStyleMakerApp
	{
		/// <summary>
		/// Raised when the document is replaced or changed, so the panes can show it again.
		/// </summary>
		event EventHandler DocumentChanged;

		StyleDocument Document { get; }

		/// <summary>
		/// The file of the document, or null while it has none.
		/// </summary>
		string DocumentPath { get; }

		/// <summary>
		/// The preferences: the settings of a new blank document.
		/// </summary>
		StyleDocument Defaults { get; set; }

		bool GetDocumentIsDirtyState();

		void CreateNewBlankDocument();

		bool NewDocumentFromStyleFile(string path);

		bool NewDocumentFromTemplate(string path);

		bool OpenStyleAsCollection(string path);

		bool OpenTemplateAsCollection(string path);

		/// <summary>
		/// Called after a pane changed the document: records an undo step under the change's
		/// name and marks the document dirty.
		/// </summary>
		void DocumentModified(string changeName);

		void SaveDocument(string path);

		bool CanUndo();

		bool CanRedo();

		string UndoMenuText { get; }

		string RedoMenuText { get; }

		void Undo();

		void Redo();

		void RefreshStylePreview();

		void DoIdleTasks();

		void OpenUrl(string topic);

		void ShutDown();

		void SaveApplicationConfiguration();

		void RestoreApplicationConfiguration();
	}
}
