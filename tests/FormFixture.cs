using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using StyleMaker;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StyleMaker.Tests
{
	/// <summary>
	/// Builds the form as the program does, behind the licence check, with the configuration in
	/// a temporary folder.
	/// </summary>
	static class FormFixture
	{
		public static readonly string Folder = Path.Combine(Path.GetTempPath(), "StyleMakerTests" + Guid.NewGuid().ToString("N"));

		static FormFixture()
		{
			Directory.CreateDirectory(Folder);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
			// The form looks for the default model beside the program that runs it, which under
			// dotnet test is the test host.
			string model = Path.Combine(Application.StartupPath, "DefaultModel.skp");
			if (!File.Exists(model))
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DefaultModel.skp"), model);
		}

		public static unsafe StyleMakerForm Start()
		{
			StyleMakerForm form = new StyleMakerForm(null);
			form.Show();
			return form;
		}

		public static object Call(StyleMakerForm form, string method, params object[] args)
		{
			return typeof(StyleMakerForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
		}
	}
}
