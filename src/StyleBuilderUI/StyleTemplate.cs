using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace StyleBuilderUI
{
	/// <summary>
	/// A template is a white image with one empty box a stroke, one below the other, and below
	/// them a code strip: 16 black or white squares, the bits of the number of boxes (low byte)
	/// and of its check value (high byte).
	/// </summary>
	public static class StyleTemplate
	{
		private const int kMargin = 20;
		private const int kBoxWidth = 300;
		private const int kBoxHeight = 50;
		private const int kGap = 20;
		private const int kSquare = 10;
		private const int kWidth = kMargin + kBoxWidth + kMargin;

		public static void Write(string path, int strokeCount)
		{
			using (Bitmap image = new Bitmap(kWidth, HeightFor(strokeCount)))
			using (Graphics graphics = Graphics.FromImage(image))
			using (Pen pen = new Pen(Color.Black, 2))
			{
				graphics.Clear(Color.White);
				for (int i = 0; i < strokeCount; i++)
					graphics.DrawRectangle(pen, BoxFor(i));
				int code = strokeCount | CheckValue(strokeCount) << 8;
				for (int bit = 0; bit < 16; bit++)
				{
					if ((code >> bit & 1) != 0)
						graphics.FillRectangle(Brushes.Black, kMargin + bit * kSquare, image.Height - kMargin - kSquare, kSquare, kSquare);
				}
				image.Save(path, ImageFormat.Png);
			}
		}

		/// <summary>
		/// Returns the strokes drawn in the boxes, white made transparent, or null when the image
		/// has no code strip or the strip does not check.
		/// </summary>
		public static List<Bitmap> Read(string path)
		{
			using (Bitmap image = new Bitmap(path))
			{
				if (image.Width != kWidth || image.Height < HeightFor(1))
					return null;
				int code = 0;
				for (int bit = 0; bit < 16; bit++)
				{
					if (image.GetPixel(kMargin + bit * kSquare + kSquare / 2, image.Height - kMargin - kSquare / 2).GetBrightness() < 0.5f)
						code |= 1 << bit;
				}
				int strokeCount = code & 0xFF;
				if (strokeCount == 0 || code >> 8 != CheckValue(strokeCount) || image.Height != HeightFor(strokeCount))
					return null;
				List<Bitmap> strokes = new List<Bitmap>();
				for (int i = 0; i < strokeCount; i++)
				{
					// The inside of the box, clear of its 2-pixel border.
					Rectangle inside = BoxFor(i);
					inside.Inflate(-3, -3);
					Bitmap stroke = new Bitmap(inside.Width, inside.Height);
					for (int x = 0; x < inside.Width; x++)
					{
						for (int y = 0; y < inside.Height; y++)
						{
							Color color = image.GetPixel(inside.X + x, inside.Y + y);
							stroke.SetPixel(x, y, color.GetBrightness() >= 0.9f ? Color.Transparent : color);
						}
					}
					strokes.Add(stroke);
				}
				return strokes;
			}
		}

		private static int HeightFor(int strokeCount)
		{
			return kMargin + strokeCount * (kBoxHeight + kGap) + kSquare + kMargin;
		}

		private static Rectangle BoxFor(int index)
		{
			return new Rectangle(kMargin, kMargin + index * (kBoxHeight + kGap), kBoxWidth, kBoxHeight);
		}

		private static int CheckValue(int strokeCount)
		{
			return (strokeCount * 37 + 11) & 0xFF;
		}
	}
}
