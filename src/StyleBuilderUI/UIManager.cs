using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using StyleMaker;

namespace StyleBuilderUI
{
	/// <summary>
	/// What the application asks of the window: the save prompts, the collections, the preview
	/// and the window placement.
	/// </summary>
	public class UIManager
	{
		private static string s_configFolder;
		private readonly StyleMakerForm m_form;
		private readonly StylePreviewPane m_previewPane;

		public UIManager(StyleMakerForm form, StylePreviewPane previewPane)
		{
			this.m_form = form;
			this.m_previewPane = previewPane;
		}

		/// <summary>
		/// The per-user folder that holds the configuration.
		/// </summary>
		public static string ConfigFolder
		{
			get
			{
				return s_configFolder;
			}
		}

		public static void SetupAppEnvironment(string name)
		{
			s_configFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name);
			Directory.CreateDirectory(s_configFolder);
		}

		public DialogResult AskSaveChanges()
		{
			return MessageBox.Show(this.m_form, Module1.Translate("Do you want to save the changes to the style?"), Module1.Translate("Unsaved Changes"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Returns null when the user cancels.
		/// </summary>
		public string AskSavePath()
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Filter = Module1.Translate("Style files (*.style)|*.style");
				return saveFileDialog.ShowDialog(this.m_form) == DialogResult.OK ? saveFileDialog.FileName : null;
			}
		}

		public void AddCollection(string name, IList<Bitmap> strokes)
		{
			this.m_form.CollectionView.AddCollection(name, strokes);
		}

		public void RedrawPreview()
		{
			this.m_previewPane.Invalidate();
		}

		/// <summary>
		/// Writes three lines: the window state, the normal bounds and the preview split position.
		/// </summary>
		public void SaveWindowPlacement()
		{
			Rectangle bounds = this.m_form.WindowState == FormWindowState.Normal ? this.m_form.Bounds : this.m_form.RestoreBounds;
			FormWindowState state = this.m_form.WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
			File.WriteAllLines(Path.Combine(s_configFolder, "Placement.txt"), new string[]
			{
				state.ToString(),
				TypeDescriptor.GetConverter(typeof(Rectangle)).ConvertToInvariantString(bounds),
				this.m_form.PreviewSplitPosition.ToString()
			});
		}

		/// <summary>
		/// Shows the window, which starts minimized, as it was saved, or normal on a first run.
		/// </summary>
		public void RestoreWindowPlacement()
		{
			string path = Path.Combine(s_configFolder, "Placement.txt");
			FormWindowState state = FormWindowState.Normal;
			if (File.Exists(path))
			{
				string[] lines = File.ReadAllLines(path);
				state = (FormWindowState)Enum.Parse(typeof(FormWindowState), lines[0]);
				this.m_form.Bounds = (Rectangle)TypeDescriptor.GetConverter(typeof(Rectangle)).ConvertFromInvariantString(lines[1]);
				this.m_form.PreviewSplitPosition = int.Parse(lines[2]);
			}
			this.m_form.WindowState = state;
		}
	}
}
