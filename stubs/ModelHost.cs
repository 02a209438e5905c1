// Stand-in for the 3D model host and its renderer, which cannot be had here. A model is a text
// file with one edge a line: six numbers, the two 3D end points. The renderer projects the edges
// and draws each one with a stroke stretched along it, or as a line in the edge colour.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;

namespace ModelHost
{
	public class Model
	{
		private readonly List<double[]> m_edges = new List<double[]>();

		/// <summary>
		/// Returns null when the file is not a model: a line that is not six numbers, or no edge.
		/// </summary>
		public static Model Load(string path)
		{
			Model model = new Model();
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Trim().Length == 0)
					continue;
				string[] parts = line.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
				double[] edge = new double[6];
				if (parts.Length != 6)
					return null;
				for (int i = 0; i < 6; i++)
				{
					if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out edge[i]))
						return null;
				}
				model.m_edges.Add(edge);
			}
			return model.m_edges.Count > 0 ? model : null;
		}

		public void Render(Graphics g, Rectangle bounds, Color edgeColor, Color backgroundColor, IList<Bitmap> strokes)
		{
			g.Clear(backgroundColor);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// An isometric view: x runs right and down, y left and down, z up.
			List<PointF> points = new List<PointF>();
			foreach (double[] e in m_edges)
			{
				for (int i = 0; i < 6; i += 3)
					points.Add(new PointF((float)((e[i] - e[i + 1]) * 0.866), (float)((e[i] + e[i + 1]) * 0.5 - e[i + 2])));
			}
			float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
			foreach (PointF p in points)
			{
				minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
				minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
			}
			const int margin = 20;
			float scale = Math.Min((bounds.Width - 2 * margin) / Math.Max(maxX - minX, 1e-6f), (bounds.Height - 2 * margin) / Math.Max(maxY - minY, 1e-6f));
			if (scale <= 0)
				return;
			float offsetX = bounds.Left + (bounds.Width - (maxX - minX) * scale) / 2;
			float offsetY = bounds.Top + (bounds.Height - (maxY - minY) * scale) / 2;
			using (Pen pen = new Pen(edgeColor, 2))
			{
				for (int i = 0; i < points.Count; i += 2)
				{
					PointF a = new PointF(offsetX + (points[i].X - minX) * scale, offsetY + (points[i].Y - minY) * scale);
					PointF b = new PointF(offsetX + (points[i + 1].X - minX) * scale, offsetY + (points[i + 1].Y - minY) * scale);
					if (strokes.Count == 0)
					{
						g.DrawLine(pen, a, b);
						continue;
					}
					// The stroke is stretched from a to b, 8 pixels thick, centred on the edge.
					float length = (float)Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
					GraphicsState state = g.Save();
					g.TranslateTransform(a.X, a.Y);
					g.RotateTransform((float)(Math.Atan2(b.Y - a.Y, b.X - a.X) * 180 / Math.PI));
					g.DrawImage(strokes[(i / 2) % strokes.Count], new RectangleF(0, -4, Math.Max(length, 1), 8));
					g.Restore(state);
				}
			}
		}
	}
}
