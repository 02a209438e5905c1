using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace StyleMaker
{
	public partial class StyleMakerForm
	{
		private string m_downloadURL;

		/// <summary>
		/// The download page that the last update check was given.
		/// </summary>
		public string DownloadURL
		{
			get
			{
				return this.m_downloadURL;
			}
		}

		protected void DoOpenCollection()
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.OpenCollectionFolder(folderBrowserDialog.SelectedPath);
			}
		}

		/// <summary>
		/// Each style file of the folder becomes a collection. One that fails is reported by name,
		/// and the others still open.
		/// </summary>
		protected void OpenCollectionFolder(string folder)
		{
			foreach (string fileName in Directory.GetFiles(folder, "*.style"))
			{
				if (!this.m_appController.AppInterface.OpenStyleAsCollection(fileName))
				{
					this.ShowStyleOpenErrorMessage(Path.GetFileName(fileName));
				}
			}
		}

		/// <summary>
		/// The update server answers with three lines: the newest version, the oldest version
		/// still served and the download page. A server that cannot be reached means no update.
		/// </summary>
		protected StyleMakerForm.UpdateResult CheckForUpdates(bool userRequested)
		{
			string[] answer;
			try
			{
				using (WebClient webClient = new WebClient())
				{
					answer = webClient.DownloadString(ConfigurationManager.AppSettings["UpdateURL"]).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				}
			}
			catch (WebException)
			{
				return StyleMakerForm.UpdateResult.kNoUpdate;
			}
			this.m_downloadURL = answer[2];
			// An informational version may carry a "+build" suffix, which Version does not read.
			Version version = new Version(Application.ProductVersion.Split('+')[0]);
			if (version < new Version(answer[1]))
			{
				return StyleMakerForm.UpdateResult.kExpire;
			}
			if (version < new Version(answer[0]))
			{
				return StyleMakerForm.UpdateResult.kUpdate;
			}
			return StyleMakerForm.UpdateResult.kNoUpdate;
		}

		protected void DoShellExecute(string url)
		{
			Process.Start(url);
		}
	}
}
