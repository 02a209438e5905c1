using System.Drawing;
using System.Windows.Forms;

namespace StyleBuilderUI
{
	/// <summary>
	/// Edits a copy of the settings of a new blank document. ReadOut writes the copy back.
	/// </summary>
	public class Preferences : MessageDialog
	{
		private readonly PropertyGrid m_grid = new PropertyGrid();
		private StyleDocument m_defaults;

		public Preferences()
			: base(Module1.Translate("Preferences"), Module1.Translate("Settings of a new style:"), true)
		{
			this.ClientSize = new Size(360, 320);
			this.m_grid.Dock = DockStyle.Fill;
			this.Controls.Add(this.m_grid);
			this.m_grid.BringToFront();
		}

		public void Setup(IStyleMakerApp app)
		{
			this.m_defaults = app.Defaults.Clone();
			this.m_grid.SelectedObject = this.m_defaults;
		}

		public void ReadOut(IStyleMakerApp app)
		{
			app.Defaults = this.m_defaults;
		}
	}
}
