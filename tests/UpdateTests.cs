/*
 * Runs CheckForUpdates against a local HttpListener that serves one canned reply per check, then
 * checks the result code and DownloadURL for newer, equal and older server versions.
 */
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace StyleMaker.Tests
{
	public class UpdateTests
	{
		static int Check(StyleMakerForm form, string answer)
		{
			using (HttpListener listener = new HttpListener())
			{
				listener.Prefixes.Add("http://127.0.0.1:18765/");
				listener.Start();
				Task.Run(() =>
				{
					HttpListenerContext context = listener.GetContext();
					byte[] body = Encoding.UTF8.GetBytes(answer);
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				});
				// The task answers only one request, so each Check serves one reply before the
				// listener is disposed.
				return (int)FormFixture.Call(form, "CheckForUpdates", true);
			}
		}

		[Fact]
		public void CheckForUpdatesComparesThisVersionWithTheServers()
		{
			// ProductVersion may carry a "+" suffix that Version cannot parse, so 1.2.3+x becomes
			// 1.2.3.
			Version current = new Version(Application.ProductVersion.Split('+')[0]);
			string newer = (current.Major + 1) + ".0";
			using (StyleMakerForm form = FormFixture.Start())
			{
				Assert.Equal(1, Check(form, newer + "\n" + current + "\nhttp://127.0.0.1/new\n"));
				Assert.Equal("http://127.0.0.1/new", form.DownloadURL);
				Assert.Equal(2, Check(form, newer + "\n" + newer + "\nhttp://127.0.0.1/new\n"));
				Assert.Equal(0, Check(form, current + "\n0.1\nhttp://127.0.0.1/new\n"));
				// With no listener left on the port, the check is expected to give 0.
				Assert.Equal(0, (int)FormFixture.Call(form, "CheckForUpdates", true));
			}
		}
	}
}
