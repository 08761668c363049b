/*
 * Renders a pressure–enthalpy chart into a new 32-bit ARGB bitmap. The constructor sets axis
 * ranges, unit labels, colours and ejector texts for either the SI or the IP unit system. Draw
 * clears the image and calls DrawLegends, which returns the area left over after the axis titles.
 * It passes that area to DrawScale, which draws ticks and background and returns the plot
 * rectangle. That rectangle and the derived pixels-per-unit factors map every curve from PHData
 * and every caller-supplied operating point to pixels. Layers are painted in a fixed order, so
 * later ones (ejector regions, then operating points) cover earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace GalreVel
{
	public class PHDiagram
	{
		public string LegendX { get; set; }
		public string LegendY { get; set; }
		public string UnitX { get; set; }
		public string UnitY { get; set; }

		/// <summary>
		/// Data-space range of the plot; Draw divides by MaxX - MinX and MaxY - MinY, so each pair
		/// must differ.
		/// </summary>
		public float MinX { get; set; }
		public float MinY { get; set; }
		public float MaxX { get; set; }
		public float MaxY { get; set; }

		/// <summary>
		/// Lower bounds on tick spacing in DrawScale; the computed step is raised to these when it
		/// comes out smaller.
		/// </summary>
		public float MinStepX { get; set; }
		public float MinStepY { get; set; }
		
		public float LegendFontSize { get; set; }
		public float ScaleFontSize { get; set; }
		public float OpPointFontSize { get; set; }

		public Color ShadowColor { get; set; }
		public Color DiagramBkColor { get; set; }
		public Color SteamLineColor { get; set; }
		public Color IsoThermenColor { get; set; }
		public Color IsoChorenColor { get; set; }
		public Color IsenTropenColor { get; set; }
		public Color SteamLimitColor { get; set; }
		/// <summary>
		/// Colours used by DrawData for the LT, MT (also used for paData) and EJ operating-point
		/// series.
		/// </summary>
		public Color LTColor { get; set; }
		public Color MTColor { get; set; }
		public Color EJColor { get; set; }
		public Color EjectorLimitsLineColor { get; set; }
		public Color Ejector3BarColor { get; set; }
		public Color Ejector6BarColor { get; set; }
		public Color Ejector9BarColor { get; set; }
		public Color Ejector12BarColor { get; set; }

		public bool ShowSteamLines { get; set; }
		public bool ShowIsoThermen { get; set; }
		public bool ShowIsoChoren { get; set; }
		public bool ShowIsenTropen { get; set; }
		public bool ShowSteamLimit { get; set; }

		public float SteamLimitLineWidth { get; set; }
		public float LTLineWidth { get; set; }
		public float MTLineWidth { get; set; }
		public float EJLineWidth { get; set; }
		public float EjectorLimitsLineWidth { get; set; }
		public float EjectorLimitsTransparency { get; set; }

		/// <summary>
		/// Set only when the constructor is called with showEjectorLimits true; otherwise they stay
		/// null and Draw skips the region labels.
		/// </summary>
		public string EjectorLimits3BarText { get; set; }
		public string EjectorLimits6BarText { get; set; }
		public string EjectorLimits9BarText { get; set; }
		public string EjectorLimits12BarText { get; set; }

		public bool IpUnits { get; set; }
		public bool ShowEjectorLimits { get; set; }

		/// <summary>
		/// Defaults depend only on ipUnits: for example the SI X range is 50..600 with a minimum
		/// step of 50, and the IP Y range is 0..2300 with a minimum step of 200. When
		/// showEjectorLimits is false, the ejector colours and texts keep their default values.
		/// </summary>
		public PHDiagram(bool ipUnits, bool showEjectorLimits = true)
		{
			LegendX = "Enthalpy";
			UnitX = ipUnits ? "[BTU/lb]" : "[kJ/kg]";
			MinX = ipUnits ? 20 : 50;
			MaxX = ipUnits ? 250 : 600;
			MinStepX = ipUnits ? 20 : 50;

			LegendY = "Pressure";
			UnitY = ipUnits ? "[psi]" : "[bar]";
			MinY = 0;
			MaxY = ipUnits ? 2300 : 160;
			MinStepY = ipUnits ? 200 : 20;

			LegendFontSize = 12f;
			ScaleFontSize = 10f;
			OpPointFontSize = 11f;

			ShadowColor = Color.LightGray;
			DiagramBkColor = Color.GhostWhite;
			SteamLineColor = Color.Gray;
			IsoThermenColor = Color.Red;
			IsoChorenColor = Color.Blue;
			IsenTropenColor = Color.Green;
			SteamLimitColor = Color.Black;
			LTColor = Color.DarkBlue;
			MTColor = Color.DarkRed;
			EJColor = Color.FromArgb(58, 170, 53);

			if (showEjectorLimits)
			{
				EjectorLimitsLineColor = Color.Black;
				// Alpha 128 makes the ejector regions half transparent, so the curves drawn before
				// them stay visible underneath; the four regions alternate gray and green.
				Ejector3BarColor = Color.FromArgb(128, Color.LightGray.R, Color.LightGray.G, Color.LightGray.B);
				Ejector6BarColor = Color.FromArgb(128, Color.LightGreen.R, Color.LightGreen.G, Color.LightGreen.B);
				Ejector9BarColor = Color.FromArgb(128, Color.LightGray.R, Color.LightGray.G, Color.LightGray.B);
				Ejector12BarColor = Color.FromArgb(128, Color.LightGreen.R, Color.LightGreen.G, Color.LightGreen.B);

				if (!ipUnits)
				{
					EjectorLimits3BarText = "Pmax = 3 bar";
					EjectorLimits6BarText = "Pmax = 6 bar";
					EjectorLimits9BarText = "Pmax = 9 bar";
					EjectorLimits12BarText = "Pmax = 12 bar";
				}
				else
				{
					EjectorLimits3BarText = "Pmax = 45 psi";
					EjectorLimits6BarText = "Pmax = 85 psi";
					EjectorLimits9BarText = "Pmax = 130 psi";
					EjectorLimits12BarText = "Pmax = 175 psi";
				}
			}

			ShowSteamLines = true;
			ShowIsoThermen = true;
			ShowIsoChoren = true;
			ShowIsenTropen = true;
			ShowSteamLimit = true;

			SteamLimitLineWidth = 2.0f;
			LTLineWidth = 3.0f;
			MTLineWidth = 3.0f;
			EJLineWidth = 3.0f;
			EjectorLimitsLineWidth = 1.0f;
			EjectorLimitsTransparency = 0.5f;

			ShowEjectorLimits = showEjectorLimits;
			IpUnits = ipUnits;
		}

		/// <summary>
		/// Returns a new bitmap that the caller owns. Each operating-point table is drawn only when
		/// it is non-null and has at least 9 columns; otherwise it is silently ignored.
		/// </summary>
		public Bitmap Draw(int width, int height, object[,] mtData = null, object[,] ltData = null, object[,] paData = null, object[,] ejData = null)
		{
			var img = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			var g = Graphics.FromImage(img);
			g.CompositingQuality = CompositingQuality.HighQuality;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.FillRectangle(Brushes.White, 0, 0, width, height);

			// DrawLegends must run first, because the rectangle it returns bounds the scale, and
			// DrawScale in turn returns the plot rectangle used for all mapping below.
			var rectScale = DrawLegends(g, width, height);
			var rectDiagram = DrawScale(g, rectScale);

			var data = new PHData(IpUnits, ShowEjectorLimits);
			var listPt = new List<PointF>();

			// Clipping to the plot rectangle cuts off curve parts and isotherm labels that fall
			// outside MinX..MaxX or MinY..MaxY.
			g.SetClip(rectDiagram);
			// Pixels per data unit. Example: a 550 px wide plot over the SI range 50..600 gives
			// scaleX = 1. A 320 px tall plot over 0..160 gives scaleY = 2, so 40 bar maps to Y +
			// (160 - 40) * 2 = Y + 240. Pixel y grows downward, hence MaxY - pt.Y.
			float scaleX = rectDiagram.Width / (MaxX - MinX);
			float scaleY = rectDiagram.Height / (MaxY - MinY);

			if (ShowSteamLines)
			{
				using (var penSteamVol = new Pen(SteamLineColor))
				{
					penSteamVol.DashStyle = DashStyle.Dot;
					// Each entry of SteamVolume is its own curve; its Value points are drawn as
					// one cardinal spline with the default tension.
					foreach (var con in data.SteamVolume)
					{
						listPt.Clear();
						foreach (var pt in con.Value)
						{
							var px = rectDiagram.X + (pt.X - MinX) * scaleX;
							var py = rectDiagram.Y + (MaxY - pt.Y) * scaleY;
							listPt.Add(new PointF(px, py));
						}

						g.DrawCurve(penSteamVol, listPt.ToArray());
					}
				}
			}

			if (ShowIsoThermen)
			{
				using (var penIsoTherme = new Pen(IsoThermenColor, 1f))
				using (var font = new Font(FontFamily.GenericSansSerif, ScaleFontSize, FontStyle.Regular, GraphicsUnit.Pixel))
				{
					penIsoTherme.DashStyle = DashStyle.DashDot;

					foreach (var con in data.IsoTherme)
					{
						// index tracks the last place where two consecutive points lie within 0.15
						// px vertically, i.e. a flat stretch. lastY starts at -1, so the first
						// point cannot match unless it maps to about -1.
						var index = 0;
						var lastY = -1f;
						listPt.Clear();

						foreach (var pt in con.Value)
						{
							var px = rectDiagram.X + (pt.X - MinX) * scaleX;
							var py = rectDiagram.Y + (MaxY - pt.Y) * scaleY;
							listPt.Add(new PointF(px, py));

							// After adding the second point of a flat pair, index is the list
							// count. Example: a flat pair at positions 4 and 5 gives index 6.
							if (Math.Abs(py - lastY) < 0.15f)
								index = listPt.Count;
							lastY = py;
						}

						var points = listPt.ToArray();

						// For an interior index, the isotherm is drawn in three pieces with
						// tension 0, which gives straight segments. Example with index 6: points
						// 0..5, then a line from 5 to 6, then 6 to the end. Without an interior
						// flat pair it is one smooth spline.
						if (index > 0 && index < con.Value.Count - 1)
						{
							g.DrawCurve(penIsoTherme, points, 0, index - 1, 0f);
							g.DrawLine(penIsoTherme, points[index - 1], listPt[index]);
							g.DrawCurve(penIsoTherme, points, index, points.Length - index - 1, 0f);
						}
						else
						{
							g.DrawCurve(penIsoTherme, points);
						}

						// The label goes at the X of whichever end lies higher on screen (smaller
						// pixel y). It is centred there and pinned to the top edge of the plot.
						if (points.Length > 1)
						{
							float labelX;

							if (points[0].Y < points[points.Length - 1].Y)
								labelX = points[0].X;
							else
								labelX = points[points.Length - 1].X;

							// The key is formatted without decimals.
							var label = con.Key.ToString("0");
							var size = g.MeasureString(label, font);
							labelX -= size.Width / 2.0f;

							// A box in the diagram background colour masks the lines behind the
							// label so the text stays readable.
							using (Brush backBrush = new SolidBrush(DiagramBkColor))
							{
								g.FillRectangle(backBrush, labelX, rectDiagram.Top, size.Width, size.Height);
							}

							using (Brush textBrush = new SolidBrush(IsoThermenColor))
							{
								g.DrawString(label, font, textBrush, labelX, rectDiagram.Top);
							}
						}
					}
				}
			}

			if (ShowIsoChoren)
			{
				using (var penIsoChore = new Pen(IsoChorenColor, 1f))
				{
					penIsoChore.DashStyle = DashStyle.DashDot;
					foreach (var con in data.IsoChore)
					{
						listPt.Clear();
						foreach (var pt in con.Value)
						{
							var px = rectDiagram.X + (pt.X - MinX) * scaleX;
							var py = rectDiagram.Y + (MaxY - pt.Y) * scaleY;
							listPt.Add(new PointF(px, py));
						}

						g.DrawCurve(penIsoChore, listPt.ToArray());
					}
				}
			}

			if (ShowIsenTropen)
			{
				using (var penIsenTrope = new Pen(IsenTropenColor, 1f))
				{
					penIsenTrope.DashStyle = DashStyle.DashDot;
					foreach (var con in data.IsenTrope)
					{
						listPt.Clear();
						foreach (var pt in con.Value)
						{
							var px = rectDiagram.X + (pt.X - MinX) * scaleX;
							var py = rectDiagram.Y + (MaxY - pt.Y) * scaleY;
							listPt.Add(new PointF(px, py));
						}

						g.DrawCurve(penIsenTrope, listPt.ToArray());
					}
				}
			}

			if (ShowSteamLimit)
			{
				using (var penSteamLimit = new Pen(SteamLimitColor, SteamLimitLineWidth))
				{
					listPt.Clear();
					foreach (var pt in data.SteamLine)
					{
						var px = rectDiagram.X + (pt.X - MinX) * scaleX;
						var py = rectDiagram.Y + (MaxY - pt.Y) * scaleY;
						listPt.Add(new PointF(px, py));
					}

					g.DrawCurve(penSteamLimit, listPt.ToArray());
				}
			}

			if (ShowEjectorLimits)
			{
				// These use the same data-to-pixel mapping as the inline formulas elsewhere,
				// including for the text-position rectangles.
				Func<float, float> getX = x => rectDiagram.X + (x - MinX) * scaleX;
				Func<float, float> getY = y => rectDiagram.Y + (MaxY - y) * scaleY;

				using (var penEjectorLimit = new Pen(EjectorLimitsLineColor, EjectorLimitsLineWidth))
				{
					using (Brush limitBrush0 = new SolidBrush(Ejector3BarColor))
					{
						listPt.Clear();
						foreach (var pt in data.Ejector3Bar)
						{
							var px = getX(pt.X);
							var py = getY(pt.Y);
							listPt.Add(new PointF(px, py));
						}

						var pts = listPt.ToArray();
						// Filling before outlining keeps the border on top of the translucent
						// fill.
						g.FillPolygon(limitBrush0, pts);
						g.DrawPolygon(penEjectorLimit, pts);

						if (!string.IsNullOrWhiteSpace(EjectorLimits3BarText))
						{
							// The text box comes from PHData in data units. Its top-left corner is
							// mapped as a point and its width and height are multiplied by the
							// scale factors; the string is drawn from that corner downward.
							var x = getX(data.Ejector3BarTextPosition.X);
							var y = getY(data.Ejector3BarTextPosition.Y);
							var w = data.Ejector3BarTextPosition.Width * scaleX;
							var h = data.Ejector3BarTextPosition.Height * scaleY;

							using (Brush textBrush = new SolidBrush(Color.Black))
							{
								var font = new Font(FontFamily.GenericSansSerif, LegendFontSize, FontStyle.Regular, GraphicsUnit.Pixel);
								var size = g.MeasureString(EjectorLimits3BarText, font);
								// The font only shrinks, and it shrinks by the tighter of the
								// width and height ratios so the text fits both. Example: size 12,
								// box 60×20 px, text 90×14 px gives 12*60/90 = 8 and 12*20/14 ≈
								// 17.1, so 8 is used.
								if (size.Width > w || size.Height > h)
								{
									var newSizeW = LegendFontSize * w / size.Width;
									var newSizeH = LegendFontSize * h / size.Height;
									font.Dispose();
									font = new Font(FontFamily.GenericSansSerif, newSizeW < newSizeH ? newSizeW : newSizeH, FontStyle.Regular, GraphicsUnit.Pixel);
								}

								g.DrawString(EjectorLimits3BarText, font, textBrush, x, y);
								font.Dispose();
							}
						}
					}

					// Same fill, outline and fitted-label steps as the 3 bar region. Painting
					// later lets this region cover overlaps with earlier ones.
					using (Brush limitBrush6 = new SolidBrush(Ejector6BarColor))
					{
						listPt.Clear();
						foreach (var pt in data.Ejector6Bar)
						{
							var px = rectDiagram.X + (pt.X - MinX) * scaleX;
							var py = rectDiagram.Y + (MaxY - pt.Y) * scaleY;
							listPt.Add(new PointF(px, py));
						}

						var points = listPt.ToArray();
						g.FillPolygon(limitBrush6, points);
						g.DrawPolygon(penEjectorLimit, points);

						if (!string.IsNullOrWhiteSpace(EjectorLimits6BarText))
						{
							var x = getX(data.Ejector6BarTextPosition.X);
							var y = getY(data.Ejector6BarTextPosition.Y);
							var w = data.Ejector6BarTextPosition.Width * scaleX;
							var h = data.Ejector6BarTextPosition.Height * scaleY;

							using (Brush textBrush = new SolidBrush(Color.Black))
							{
								var font = new Font(FontFamily.GenericSansSerif, LegendFontSize, FontStyle.Regular, GraphicsUnit.Pixel);
								var size = g.MeasureString(EjectorLimits6BarText, font);
								if (size.Width > w || size.Height > h)
								{
									var newSizeW = LegendFontSize * w / size.Width;
									var newSizeH = LegendFontSize * h / size.Height;
									font.Dispose();
									font = new Font(FontFamily.GenericSansSerif, newSizeW < newSizeH ? newSizeW : newSizeH, FontStyle.Regular, GraphicsUnit.Pixel);
								}

								g.DrawString(EjectorLimits6BarText, font, textBrush, x, y);
								font.Dispose();
							}
						}
					}

					// Same steps as above for the 9 bar region, painted over the 3 and 6 bar
					// regions where they overlap.
					using (Brush limitBrush9 = new SolidBrush(Ejector9BarColor))
					{
						listPt.Clear();
						foreach (var pt in data.Ejector9Bar)
						{
							var px = rectDiagram.X + (pt.X - MinX) * scaleX;
							var py = rectDiagram.Y + (MaxY - pt.Y) * scaleY;
							listPt.Add(new PointF(px, py));
						}

						var points = listPt.ToArray();
						g.FillPolygon(limitBrush9, points);
						g.DrawPolygon(penEjectorLimit, points);

						if (!string.IsNullOrWhiteSpace(EjectorLimits9BarText))
						{
							var x = getX(data.Ejector9BarTextPosition.X);
							var y = getY(data.Ejector9BarTextPosition.Y);
							var w = data.Ejector9BarTextPosition.Width * scaleX;
							var h = data.Ejector9BarTextPosition.Height * scaleY;

							using (Brush textBrush = new SolidBrush(Color.Black))
							{
								var font = new Font(FontFamily.GenericSansSerif, LegendFontSize, FontStyle.Regular, GraphicsUnit.Pixel);
								var size = g.MeasureString(EjectorLimits9BarText, font);
								if (size.Width > w || size.Height > h)
								{
									var newSizeW = LegendFontSize * w / size.Width;
									var newSizeH = LegendFontSize * h / size.Height;
									font.Dispose();
									font = new Font(FontFamily.GenericSansSerif, newSizeW < newSizeH ? newSizeW : newSizeH, FontStyle.Regular, GraphicsUnit.Pixel);
								}

								g.DrawString(EjectorLimits9BarText, font, textBrush, x, y);
								font.Dispose();
							}
						}
					}

					// Same steps for the 12 bar region, which is painted last of the four.
					using (Brush limitBrushd = new SolidBrush(Ejector12BarColor))
					{
						listPt.Clear();
						foreach (var pt in data.Ejector12Bar)
						{
							var px = rectDiagram.X + (pt.X - MinX) * scaleX;
							var py = rectDiagram.Y + (MaxY - pt.Y) * scaleY;
							listPt.Add(new PointF(px, py));
						}

						var points = listPt.ToArray();
						g.FillPolygon(limitBrushd, points);
						g.DrawPolygon(penEjectorLimit, points);

						if (!string.IsNullOrWhiteSpace(EjectorLimits12BarText))
						{
							var x = getX(data.Ejector12BarTextPosition.X);
							var y = getY(data.Ejector12BarTextPosition.Y);
							var w = data.Ejector12BarTextPosition.Width * scaleX;
							var h = data.Ejector12BarTextPosition.Height * scaleY;

							using (Brush textBrush = new SolidBrush(Color.Black))
							{
								var font = new Font(FontFamily.GenericSansSerif, LegendFontSize, FontStyle.Regular, GraphicsUnit.Pixel);
								var size = g.MeasureString(EjectorLimits12BarText, font);
								if (size.Width > w || size.Height > h)
								{
									var newSizeW = LegendFontSize * w / size.Width;
									var newSizeH = LegendFontSize * h / size.Height;
									font.Dispose();
									font = new Font(FontFamily.GenericSansSerif, newSizeW < newSizeH ? newSizeW : newSizeH, FontStyle.Regular, GraphicsUnit.Pixel);
								}

								g.DrawString(EjectorLimits12BarText, font, textBrush, x, y);
								font.Dispose();
							}
						}
					}
				}
			}

			// Only the LT series is drawn with right-aligned labels. paData reuses the MT colour
			// and width.
			if (ltData != null && ltData.GetLength(1) >= 9)
			{
				DrawData(g, LTColor, LTLineWidth, rectDiagram, scaleX, scaleY, ltData, true);
			}

			if (mtData != null && mtData.GetLength(1) >= 9)
			{
				DrawData(g, MTColor, MTLineWidth, rectDiagram, scaleX, scaleY, mtData, false);
			}

			if (paData != null && paData.GetLength(1) >= 9)
			{
				DrawData(g, MTColor, MTLineWidth, rectDiagram, scaleX, scaleY, paData, false);
			}

			if (ejData != null && ejData.GetLength(1) >= 9)
			{
				DrawData(g, EJColor, EJLineWidth, rectDiagram, scaleX, scaleY, ejData, false);
			}

			return img;
		}

		/// <summary>
		/// Each row is one segment between two operating points: column 0 holds a label number and
		/// columns 1 and 2 the enthalpy and pressure of the start. Columns 4, 5 and 6 hold the same
		/// for the end. Rows whose first cell is null are skipped. Convert.ChangeType throws when
		/// any of the other read cells cannot be converted to a number.
		/// </summary>
		void DrawData(Graphics g, Color color, float penWidth, RectangleF rectDiagram, float scaleX, float scaleY,
			object[,] data, bool rightAlign)
		{
			using (var penMT = new Pen(color, penWidth))
			using (Brush dotBrush = new SolidBrush(color))
			using (var font = new Font(FontFamily.GenericSansSerif, OpPointFontSize, FontStyle.Regular, GraphicsUnit.Pixel))
			{
				for (var i = 0; i < data.GetLength(0); i++)
				{
					if (data[i, 0] == null) continue;

					var place0 = (int)Convert.ChangeType(data[i, 0], typeof(int));
					var x0 = (float)Convert.ChangeType(data[i, 1], typeof(float));
					var y0 = (float)Convert.ChangeType(data[i, 2], typeof(float));

					var place1 = (int)Convert.ChangeType(data[i, 4], typeof(int));
					var x1 = (float)Convert.ChangeType(data[i, 5], typeof(float));
					var y1 = (float)Convert.ChangeType(data[i, 6], typeof(float));

					var px0 = rectDiagram.X + (x0 - MinX) * scaleX;
					var py0 = rectDiagram.Y + (MaxY - y0) * scaleY;
					var px1 = rectDiagram.X + (x1 - MinX) * scaleX;
					var py1 = rectDiagram.Y + (MaxY - y1) * scaleY;

					g.DrawLine(penMT, px0, py0, px1, py1);
					// The end dots are circles of radius LTLineWidth for every series, whatever
					// pen width the series uses.
					var ellipseBounds = new RectangleF(px0 - LTLineWidth, py0 - LTLineWidth, 2 * LTLineWidth, 2 * LTLineWidth);
					g.FillEllipse(dotBrush, ellipseBounds);
					ellipseBounds = new RectangleF(px1 - LTLineWidth, py1 - LTLineWidth, 2 * LTLineWidth, 2 * LTLineWidth);
					g.FillEllipse(dotBrush, ellipseBounds);

					// A label number of zero or less draws no text. Otherwise the text sits 2 px
					// above the point; with rightAlign it is shifted left so it ends at the point
					// instead of starting there.
					if (place0 > 0)
					{
						var text = place0.ToString();
						var size0 = g.MeasureString(text, font);
						if (rightAlign)
						{
							px0 -= size0.Width;
						}

						py0 -= 2 + size0.Height;
						g.DrawString(text, font, dotBrush, px0, py0);
					}

					if (place1 > 0)
					{
						var text = place1.ToString();
						var size1 = g.MeasureString(text, font);
						if (rightAlign)
						{
							px1 -= size1.Width;
						}

						py1 -= 2 + size1.Height;
						g.DrawString(text, font, dotBrush, px1, py1);
					}
				}
			}
		}

		/// <summary>
		/// Draws the X title centred along the bottom and the Y title rotated along the left edge.
		/// It returns the rectangle left between them. Example: height 400 and a title 14 px high
		/// put the X title at y = 381, giving a rectangle from y = 5 with height 381 - 10 = 371.
		/// </summary>
		public RectangleF DrawLegends(Graphics g, int width, int height)
		{
			var offsetX = 5f;
			var offsetY = 5f;

			var bound = new RectangleF(0, 0, width, height);
			var rect = new RectangleF();

			var font = new Font(FontFamily.GenericSansSerif, LegendFontSize, FontStyle.Regular, GraphicsUnit.Pixel);
			var text = LegendX + " " + UnitX;
			var size = g.MeasureString(text, font);
			var p = new PointF(0, bound.Height);

			p.X = (bound.Width - size.Width - offsetX) / 2;
			p.Y -= size.Height + offsetY;
			g.DrawString(text, font, Brushes.Black, p);

			rect.Y = offsetY;
			rect.Height = p.Y - 2 * offsetY;

			text = LegendY + " " + UnitY;
			size = g.MeasureString(text, font);
			p.X = offsetX;
			// Rotating by -90 makes the text read bottom to top, extending upward from its origin.
			// Translating the origin to half of (height + text width) below the top margin centres
			// the title vertically.
			p.Y = offsetY + (bound.Height + size.Width) / 2;
			g.RotateTransform(-90f);
			g.TranslateTransform(p.X, p.Y, MatrixOrder.Append);
			g.DrawString(text, font, Brushes.Black, 0, 0);

			// The transform must be reset here; otherwise DrawScale and all later drawing would be
			// rotated.
			g.ResetTransform();
			font.Dispose();

			// The plot area starts after the left margin, the rotated title's height (its width on
			// screen) and a second margin.
			rect.X = offsetX + size.Height + offsetX;
			rect.Width = bound.Width - rect.X - offsetX;

			return rect;
		}

		/// <summary>
		/// Chooses round tick steps for both axes from how many labels fit. It draws the shadow,
		/// background, axes, ticks and labels, and returns the plot rectangle inset by the label
		/// sizes.
		/// </summary>
		public RectangleF DrawScale(Graphics g, RectangleF rectScale)
		{
			var offsetX = 2f;
			var offsetY = 5f;
			var offsetH = 5f;

			var p = new PointF();
			RectangleF bound = new RectangleF(rectScale.Location, rectScale.Size);

			Font font = new Font(FontFamily.GenericSansSerif, ScaleFontSize, FontStyle.Regular, GraphicsUnit.Pixel);
			var verticalLines = new List<float>();
			var horizontalLines = new List<float>();

			var s = g.MeasureString("123", font);

			// This is how many label heights fit vertically, floored at 2 so the step divisor
			// below stays at least 1.
			var maxLabelsY = (rectScale.Height - s.Height - offsetX) / s.Height;
			if (maxLabelsY < 2)
				maxLabelsY = 2;

			var diffY = MaxY - MinY;
			// The raw step is rounded up to a multiple of 10, then reduced to a fifth or a half of
			// that when still at least the raw step. Example: 371 px and 15 px labels give about
			// 23.6 labels, a raw step of 160 / 22.6 ≈ 7.1 and a rounded step of 10. The SI minimum
			// of 20 then yields ticks 0, 20, …, 160.
			var stepY_ = diffY / (maxLabelsY - 1);
			var stepY = (float)Math.Ceiling(stepY_ / 10) * 10;
			if (stepY / 5 > stepY_)
				stepY = stepY / 5;
			else if (stepY / 2 > stepY_)
				stepY = stepY / 2;

			if (stepY < MinStepY)
				stepY = MinStepY;

			// The first tick is the smallest multiple of the step at or above MinY.
			var startY = (float)Math.Ceiling(MinY / stepY) * stepY;

			// The widest Y label sets the left margin so every label fits right-aligned against
			// the axis.
			var maxLabelWidth = 0f;
			for (var y = startY; y <= MaxY; y += stepY)
			{
				var text = y.ToString();
				s = g.MeasureString(text, font);
				if (s.Width > maxLabelWidth) maxLabelWidth = s.Width;
			}

			// The top inset of half a label height keeps the top label inside the image. The
			// bottom leaves room for one row of X labels plus offsets.
			bound.X = rectScale.Left + maxLabelWidth + offsetX;
			bound.Width = rectScale.Right - bound.X - offsetY;
			bound.Y = rectScale.Top + s.Height / 2 + 1;
			bound.Height = rectScale.Bottom - bound.Y - s.Height - offsetX - offsetH;

			using (Brush shadowBrush = new SolidBrush(ShadowColor))
			{
				var shadowRect = new RectangleF(bound.Location, bound.Size);
				// The shadow is filled before the background and offset by 3 px, so only its right
				// and bottom edges remain visible.
				shadowRect.Offset(3, 3);
				g.FillRectangle(shadowBrush, shadowRect);
			}

			using (Brush backgroundBrush = new SolidBrush(DiagramBkColor))
			{
				g.FillRectangle(backgroundBrush, bound);
			}

			g.DrawLine(Pens.Black, bound.Left, bound.Top, bound.Left, bound.Bottom);

			for (var y = startY; y <= MaxY; y += stepY)
			{
				var text = y.ToString();
				// Tick positions are rounded to whole pixels from the bottom of the plot.
				var line = bound.Bottom - (float)Math.Round(bound.Height / diffY * (y - MinY));

				horizontalLines.Add(line);

				p.Y = line - s.Height / 2;
				s = g.MeasureString(text, font);
				p.X = rectScale.Left + maxLabelWidth - s.Width;
				g.DrawString(text, font, Brushes.Black, p);

				g.DrawLine(Pens.Black, bound.Left - offsetX, line, bound.Left, line);
			}

			// Spacing for X labels uses the wider of the MinX and MaxX texts, each padded with two
			// spaces.
			var sMin = g.MeasureString(MinX + "  ", font);
			var sMax = g.MeasureString(MaxX + "  ", font);
			var maxLabelsX = bound.Width / Math.Max(sMin.Width, sMax.Width);

			if (maxLabelsX < 2)
				maxLabelsX = 2;

			var diffX = MaxX - MinX;
			// Same rounding as for Y. Example: 500 px over 25 px labels gives 20 labels, a raw
			// step of 550 / 19 ≈ 28.9 and a rounded step of 30; the SI minimum raises it to 50, so
			// ticks run 50, 100, …, 600.
			var stepX_ = diffX / (maxLabelsX - 1);
			var stepX = (float)Math.Ceiling(stepX_ / 10) * 10;
			if (stepX / 5 > stepX_)
				stepX = stepX / 5;
			else if (stepX / 2 > stepX_)
				stepX = stepX / 2;

			if (stepX < MinStepX)
				stepX = MinStepX;

			var startX = (float)Math.Ceiling(MinX / stepX) * stepX;

			maxLabelWidth = 0;
			for (var x = startX; x <= MaxX; x += stepX)
			{
				var text = startX.ToString();
				s = g.MeasureString(text, font);
				if (s.Width > maxLabelWidth) maxLabelWidth = s.Width;
			}

			// X labels sit on the bottom edge of the scale rectangle, using the height of the last
			// measured label.
			p.Y = rectScale.Bottom - s.Height;

			g.DrawLine(Pens.Black, bound.Left, bound.Bottom, bound.Right, bound.Bottom);

			for (var x = startX; x <= MaxX; x += stepX)
			{
				var text = x.ToString();
				s = g.MeasureString(text, font);
				// Each label is centred on its rounded tick position, and a short tick mark hangs
				// below the axis.
				var line = bound.Left + (float)Math.Round(bound.Width / diffX * (x - MinX));
				verticalLines.Add(line);
				p.X = line - s.Width / 2;
				g.DrawString(text, font, SystemBrushes.WindowText, p);

				g.DrawLine(Pens.Black, line, bound.Bottom, line, bound.Bottom + offsetX);
			}

			font.Dispose();

			return bound;
		}
	}
}
