using System;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using dorviza.utils;
using style_maker;

/// <summary>
/// A native module instance handle. Only pointers to it are passed around.
/// </summary>
public struct HINSTANCE__
{
}

namespace dorviza.utils
{
	public struct X64MemoryShifter
	{
	}
}

unsafe public static partial class Module1
{
	private static readonly ResourceManager s_translations = new ResourceManager("StyleMaker.Translations", typeof(Module1).Assembly);

	[DllImport("user32.dll")]
	public static extern void* LoadIconW(HINSTANCE__* hInstance, long lpIconName);

	/// <summary>
	/// Releases what a shifter holds before it is deleted. A shifter holds nothing.
	/// </summary>
	public static void ReleaseShifter(X64MemoryShifter* pShifter)
	{
	}

	public static void delete(void* p)
	{
		Marshal.FreeHGlobal(new IntPtr(p));
	}

	/// <summary>
	/// Looks the text up in the translation table for the current UI culture. A text with no
	/// entry is returned as it is.
	/// </summary>
	public static string Translate(string text)
	{
		return s_translations.GetString(text, CultureInfo.CurrentUICulture) ?? text;
	}

	public static string __(string text)
	{
		return Module1.Translate(text);
	}

	/// <summary>
	/// The licence check at start. The program ends here unless the licence is valid.
	/// </summary>
	public static void alw()
	{
		using (StyleMakerLicense license = new StyleMakerLicense())
		{
			license.ShowLicenseStatusMessageBox();
			if (!license.IsLicenseValid())
			{
				Environment.Exit(1);
			}
		}
	}
}
