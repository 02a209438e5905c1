/*
 * Holds the current style document with its path, dirty flag and text-snapshot undo history, and
 * passes changes on to the UIManager. Each new or loaded document goes through SetDocument, which
 * clears history. Edits made to Document elsewhere must be followed by DocumentModified so the
 * stored snapshot stays in step. Undo and Redo rebuild the document from saved text. Preview
 * redraws are deferred until the next DoIdleTasks call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace StyleBuilderUI
{
	/// <summary>
	/// The one implementation of IStyleMakerApp. An undo step holds the name of the change and
	/// the document's text from before it.
	/// </summary>
	internal class StyleMakerApp : IStyleMakerApp
	{
		private readonly UIManager m_uiManager;
		/// <summary>
		/// Each entry pairs a change name with the document text from before that change; the
		/// newest is on top.
		/// </summary>
		private readonly Stack<KeyValuePair<string, string>> m_undoSteps = new Stack<KeyValuePair<string, string>>();
		/// <summary>
		/// Emptied by every DocumentModified and SetDocument, so redo steps are lost after a fresh
		/// edit.
		/// </summary>
		private readonly Stack<KeyValuePair<string, string>> m_redoSteps = new Stack<KeyValuePair<string, string>>();
		/// <summary>
		/// Undo and Redo replace this object with a newly parsed one, so a reference taken earlier
		/// stops reflecting the current document.
		/// </summary>
		private StyleDocument m_document = new StyleDocument();
		private StyleDocument m_defaults = new StyleDocument();
		private string m_documentPath;
		/// <summary>
		/// Text as of the last SetDocument, DocumentModified or Step; it becomes the "before" state
		/// of the next change.
		/// </summary>
		private string m_documentText;
		private bool m_isDirty;
		/// <summary>
		/// Many changes between idle calls lead to a single redraw.
		/// </summary>
		private bool m_previewOutOfDate;

		public StyleMakerApp(UIManager uiManager)
		{
			this.m_uiManager = uiManager;
		}

		public event EventHandler DocumentChanged;

		public StyleDocument Document
		{
			get
			{
				return this.m_document;
			}
		}

		public string DocumentPath
		{
			get
			{
				return this.m_documentPath;
			}
		}

		public StyleDocument Defaults
		{
			get
			{
				return this.m_defaults;
			}
			set
			{
				this.m_defaults = value;
			}
		}

		public bool GetDocumentIsDirtyState()
		{
			return this.m_isDirty;
		}

		public void CreateNewBlankDocument()
		{
			// Uses a clone, not the defaults object itself.
			this.SetDocument(this.m_defaults.Clone(), null);
		}

		public bool NewDocumentFromStyleFile(string path)
		{
			// A null from Load counts as failure and leaves the current document and its history
			// unchanged.
			StyleDocument document = StyleDocument.Load(path);
			if (document == null)
				return false;
			this.SetDocument(document, path);
			return true;
		}

		public bool NewDocumentFromTemplate(string path)
		{
			List<Bitmap> strokes = StyleTemplate.Read(path);
			if (strokes == null)
				return false;
			// Template strokes are appended after any strokes the defaults already hold. No path
			// is kept, so the result is saved as a new file.
			StyleDocument document = this.m_defaults.Clone();
			document.Strokes.AddRange(strokes);
			this.SetDocument(document, null);
			return true;
		}

		public bool OpenStyleAsCollection(string path)
		{
			StyleDocument document = StyleDocument.Load(path);
			if (document == null)
				return false;
			// The strokes go to the UI as a collection named after the file; the open document and
			// its history are not touched.
			this.m_uiManager.AddCollection(Path.GetFileName(path), document.Strokes);
			return true;
		}

		public bool OpenTemplateAsCollection(string path)
		{
			List<Bitmap> strokes = StyleTemplate.Read(path);
			if (strokes == null)
				return false;
			this.m_uiManager.AddCollection(Path.GetFileName(path), strokes);
			return true;
		}

		public void DocumentModified(string changeName)
		{
			// Example: after edits A then B, the stack holds (B, text after A) above (A, original
			// text). The snapshot is refreshed after the push and becomes the base for the next
			// change.
			this.m_undoSteps.Push(new KeyValuePair<string, string>(changeName, this.m_documentText));
			this.m_redoSteps.Clear();
			this.m_documentText = this.m_document.ToText();
			this.m_isDirty = true;
			this.OnDocumentChanged();
		}

		public void SaveDocument(string path)
		{
			// If Save throws, the path and dirty flag are not updated.
			this.m_document.Save(path);
			this.m_documentPath = path;
			this.m_isDirty = false;
		}

		public bool CanUndo()
		{
			return this.m_undoSteps.Count > 0;
		}

		public bool CanRedo()
		{
			return this.m_redoSteps.Count > 0;
		}

		public string UndoMenuText
		{
			get
			{
				// Peek throws on an empty stack, so read this only when CanUndo is true.
				return Module1.Translate("Undo") + " " + this.m_undoSteps.Peek().Key;
			}
		}

		public string RedoMenuText
		{
			get
			{
				return Module1.Translate("Redo") + " " + this.m_redoSteps.Peek().Key;
			}
		}

		public void Undo()
		{
			this.Step(this.m_undoSteps, this.m_redoSteps);
		}

		public void Redo()
		{
			this.Step(this.m_redoSteps, this.m_undoSteps);
		}

		public void RefreshStylePreview()
		{
			this.m_previewOutOfDate = true;
		}

		public void DoIdleTasks()
		{
			if (this.m_previewOutOfDate)
			{
				this.m_previewOutOfDate = false;
				this.m_uiManager.RedrawPreview();
			}
		}

		public void OpenUrl(string topic)
		{
			// Appends the topic to the HelpURL app setting and opens the result through the shell.
			Process.Start(ConfigurationManager.AppSettings["HelpURL"] + topic);
		}

		public void ShutDown()
		{
			this.SaveApplicationConfiguration();
		}

		public void SaveApplicationConfiguration()
		{
			this.m_uiManager.SaveWindowPlacement();
			this.m_defaults.Save(Path.Combine(UIManager.ConfigFolder, "Defaults.style"));
		}

		public void RestoreApplicationConfiguration()
		{
			StyleDocument defaults = StyleDocument.Load(Path.Combine(UIManager.ConfigFolder, "Defaults.style"));
			// When the file is missing or fails to load, the current defaults are kept.
			if (defaults != null)
				this.m_defaults = defaults;
			this.m_uiManager.RestoreWindowPlacement();
		}

		/// <summary>
		/// Takes the newest step off one stack, puts the present text on the other under the same
		/// name, and brings back the document of the step.
		/// </summary>
		private void Step(Stack<KeyValuePair<string, string>> from, Stack<KeyValuePair<string, string>> to)
		{
			KeyValuePair<string, string> step = from.Pop();
			// Undoing change B moves it here, so "Redo B" becomes available; Redo moves it back
			// the same way.
			to.Push(new KeyValuePair<string, string>(step.Key, this.m_documentText));
			this.m_documentText = step.Value;
			this.m_document = StyleDocument.FromText(step.Value);
			// Set even when undo returns to the saved state, because the saved text is not
			// tracked.
			this.m_isDirty = true;
			this.OnDocumentChanged();
		}

		private void SetDocument(StyleDocument document, string path)
		{
			this.m_document = document;
			this.m_documentPath = path;
			this.m_documentText = document.ToText();
			this.m_isDirty = false;
			// Old steps hold texts of the previous document and must not be applied to this one.
			this.m_undoSteps.Clear();
			this.m_redoSteps.Clear();
			this.OnDocumentChanged();
		}

		private void OnDocumentChanged()
		{
			if (this.DocumentChanged != null)
				this.DocumentChanged(this, EventArgs.Empty);
			// Listeners are notified at once; the preview waits for DoIdleTasks.
			this.RefreshStylePreview();
		}
	}
}
