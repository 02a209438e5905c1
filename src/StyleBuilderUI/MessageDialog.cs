using System.Drawing;
using System.Windows.Forms;

namespace StyleBuilderUI
{
	/// <summary>
	/// A small dialog built in code: a line of text, room for a control below it, and OK, with
	/// Cancel when asked for.
	/// </summary>
	public class MessageDialog : Form
	{
		public MessageDialog(string title, string text, bool withCancel)
		{
			this.Text = title;
			this.ClientSize = new Size(360, 120);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 36;
			if (withCancel)
			{
				this.CancelButton = this.AddButton(buttons, Module1.Translate("Cancel"), DialogResult.Cancel);
			}
			this.AcceptButton = this.AddButton(buttons, Module1.Translate("OK"), DialogResult.OK);
			Label label = new Label();
			label.Text = text;
			label.Dock = DockStyle.Top;
			label.Height = 56;
			label.Padding = new Padding(8);
			this.Controls.Add(buttons);
			this.Controls.Add(label);
		}

		private Button AddButton(FlowLayoutPanel buttons, string text, DialogResult result)
		{
			Button button = new Button();
			button.Text = text;
			button.DialogResult = result;
			buttons.Controls.Add(button);
			return button;
		}
	}
}
