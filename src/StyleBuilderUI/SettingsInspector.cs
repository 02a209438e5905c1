using System;
using System.Windows.Forms;

namespace StyleBuilderUI
{
	/// <summary>
	/// Edits the document's settings. Each edit is an undoable change named after the property.
	/// </summary>
	public class SettingsInspector : PropertyGrid
	{
		private IStyleMakerApp m_app;

		public void Init(ApplicationController appController)
		{
			this.m_app = appController.AppInterface;
			this.m_app.DocumentChanged += delegate(object sender, EventArgs e)
			{
				if (this.SelectedObject != this.m_app.Document)
					this.SelectedObject = this.m_app.Document;
			};
		}

		protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
		{
			base.OnPropertyValueChanged(e);
			this.m_app.DocumentModified(e.ChangedItem.PropertyDescriptor.Name);
		}
	}
}
