/*
 * Adds a stroke-count spinner below the dialog's message and does the template writing while the
 * dialog closes. A failed or cancelled save keeps the dialog open.
 */
using System.Windows.Forms;

namespace StyleBuilderUI
{
	/// <summary>
	/// Asks for the number of strokes, then on OK for a file name, and writes the template.
	/// </summary>
	public class DlgGenerateTemplate : MessageDialog
	{
		private readonly NumericUpDown m_strokeCount = new NumericUpDown();

		public DlgGenerateTemplate(ApplicationController appController)
			: base(Module1.Translate("Generate Template"), Module1.Translate("Number of strokes:"), true)
		{
			// Allows 1 to 20 strokes and starts at 5. The decimal value is cast to int when the
			// template is written.
			this.m_strokeCount.Minimum = 1;
			this.m_strokeCount.Maximum = 20;
			this.m_strokeCount.Value = 5;
			this.m_strokeCount.Left = 8;
			this.m_strokeCount.Top = 60;
			this.Controls.Add(this.m_strokeCount);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// FormClosing handlers run before the save prompt appears.
			base.OnFormClosing(e);
			// Cancel or any other result closes the dialog without asking for a file.
			if (this.DialogResult != DialogResult.OK)
				return;
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Filter = Module1.Translate("Template Image Files(*.png)|*.png");
				// Cancelling the save prompt sets e.Cancel, so this dialog stays open and the
				// count can be changed or the save tried again.
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
					StyleTemplate.Write(saveFileDialog.FileName, (int)this.m_strokeCount.Value);
				else
					e.Cancel = true;
			}
		}
	}
}
