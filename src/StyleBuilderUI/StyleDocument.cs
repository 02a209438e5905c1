using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace StyleBuilderUI
{
	/// <summary>
	/// A sketchy-edge style: its settings, shown in a PropertyGrid, and its strokes. The .style
	/// file is plain text: the format mark, Key=Value lines, and one Stroke= line of base64 PNG a
	/// stroke. The same text is the undo snapshot.
	/// </summary>
	public class StyleDocument
	{
		private const string kFormatMark = "StyleBuilder style 1";
		private readonly List<Bitmap> m_strokes = new List<Bitmap>();

		public StyleDocument()
		{
			this.Name = Module1.Translate("Untitled");
			this.EdgeColor = Color.Black;
			this.BackgroundColor = Color.White;
		}

		public string Name { get; set; }

		public Color EdgeColor { get; set; }

		public Color BackgroundColor { get; set; }

		[Browsable(false)]
		public List<Bitmap> Strokes
		{
			get
			{
				return this.m_strokes;
			}
		}

		public string ToText()
		{
			StringBuilder text = new StringBuilder();
			text.AppendLine(kFormatMark);
			text.AppendLine("Name=" + this.Name);
			text.AppendLine("EdgeColor=" + ColorTranslator.ToHtml(this.EdgeColor));
			text.AppendLine("BackgroundColor=" + ColorTranslator.ToHtml(this.BackgroundColor));
			foreach (Bitmap stroke in this.m_strokes)
			{
				using (MemoryStream png = new MemoryStream())
				{
					stroke.Save(png, ImageFormat.Png);
					text.AppendLine("Stroke=" + Convert.ToBase64String(png.ToArray()));
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// Returns null when the text has no format mark, or a line that cannot be read.
		/// </summary>
		public static StyleDocument FromText(string text)
		{
			string[] lines = text.Replace("\r", "").Split('\n');
			if (lines[0] != kFormatMark)
				return null;
			StyleDocument document = new StyleDocument();
			try
			{
				for (int i = 1; i < lines.Length; i++)
				{
					if (lines[i].Length == 0)
						continue;
					int equals = lines[i].IndexOf('=');
					string value = lines[i].Substring(equals + 1);
					switch (equals < 0 ? "" : lines[i].Substring(0, equals))
					{
						case "Name":
							document.Name = value;
							break;
						case "EdgeColor":
							document.EdgeColor = ColorTranslator.FromHtml(value);
							break;
						case "BackgroundColor":
							document.BackgroundColor = ColorTranslator.FromHtml(value);
							break;
						case "Stroke":
							using (MemoryStream png = new MemoryStream(Convert.FromBase64String(value)))
							using (Image image = Image.FromStream(png))
								document.m_strokes.Add(new Bitmap(image));
							break;
						default:
							return null;
					}
				}
			}
			catch (Exception)
			{
				return null;
			}
			return document;
		}

		public StyleDocument Clone()
		{
			return StyleDocument.FromText(this.ToText());
		}

		public void Save(string path)
		{
			File.WriteAllText(path, this.ToText());
		}

		/// <summary>
		/// Returns null when the file cannot be read or is not a style.
		/// </summary>
		public static StyleDocument Load(string path)
		{
			try
			{
				return StyleDocument.FromText(File.ReadAllText(path));
			}
			catch (IOException)
			{
				return null;
			}
		}
	}
}
