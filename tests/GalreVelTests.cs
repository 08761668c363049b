/*
 * Exercises the drawing library: DynamicPicture scripts of images, variables, expressions and show
 * rules; DiagramSupport loading a serialized LimitData file and answering region and corner
 * queries; the draggable LimitDiagram set point; the p-h and T-h charts; and grid cells that span
 * columns. Files go into a temp folder of their own and are deleted in Dispose. Several tests
 * check drawn pixels, so they depend on exact colours and on the plot rectangle each chart reports
 * through DrawScale.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GalreVel;
using Xunit;

namespace Tests
{
    public class GalreVelTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "gv" + Guid.NewGuid().ToString("N"));

        public GalreVelTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive delete removes the images, diagram and style files the test wrote.
            Directory.Delete(folder, true);
        }

        private static DynamicPicture Picture(string expression, string folder = "")
        {
            var picture = new DynamicPicture();
            // The script has one command per line with fields split by ';': a is 2, b is 3, and
            // expression e is what the theory reads back.
            picture.Configure("var;a;2\nvar;b;3\nexpr;e;" + expression, folder);
            return picture;
        }

        [Fact]
        public void DynamicPictureDrawsAndHidesWhatTheExpressionSays()
        {
            foreach (var image in new[] { "red", "blue" })
            {
                using (var bmp = new Bitmap(10, 10))
                {
                    using (var g = Graphics.FromImage(bmp))
                        g.Clear(Color.FromName(image));
                    bmp.Save(Path.Combine(folder, image + ".png"), ImageFormat.Png);
                }
            }
            var picture = new DynamicPicture();
            // The img lines place red.png at x 0 and blue.png at x 10; show ties the visibility of
            // blue to big, which is true because sum = 2+3*2 = 8 and 8 > 7.
            picture.Configure("img;red;0;0;red.png\nimg;blue;10;0;blue.png\nvar;a;2\nvar;b;3\nexpr;sum;a+b*2\nexpr;big;sum>7\nshow;blue;big", folder);

            Assert.Equal(8, picture.GetVariableOrExpression("sum"));
            using (var shown = picture.CreateImage(0, 0))
            {
                // The canvas holds both 10x10 images side by side, giving 20x10, and pixel (15,5)
                // lies inside the blue image.
                Assert.Equal(new Size(20, 10), shown.Size);
                Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(15, 5).ToArgb());
            }
            // With a set to 1, sum becomes 1+6 = 7, so big turns false: the blue area is drawn
            // white while red stays.
            picture.SetVariable("a", 1);
            using (var hidden = picture.CreateImage(0, 0))
            {
                Assert.Equal(Color.White.ToArgb(), hidden.GetPixel(15, 5).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), hidden.GetPixel(5, 5).ToArgb());
            }
        }

        /// <summary>
        /// Traced with a = 2 and b = 3: 10-4-3 gives 3, so minus groups left to right; a*b%4+1 is
        /// 6%4+1 = 3; comparisons give 1 or 0; a&lt;b^b&lt;=2 is 1^0 = 1; b?[1,3,5] is 1 because 3
        /// is in the list.
        /// </summary>
        [Theory]
        [InlineData("a+b*2", 8)]
        [InlineData("(a+b)*2", 10)]
        [InlineData("10-4-3", 3)]
        [InlineData("a*b%4+1", 3)]
        [InlineData("a+1=b&b>=3", 1)]
        [InlineData("a<b^b<=2", 1)]
        [InlineData("a!=2|b<3", 0)]
        [InlineData("!(a=2)", 0)]
        [InlineData("b?[1,3,5]", 1)]
        public void ExpressionsFollowOperatorPrecedence(string expression, int expected)
        {
            Assert.Equal(expected, Picture(expression).GetVariableOrExpression("e"));
        }

        private static LimitData Envelope()
        {
            // The axes run from -45 to 15 and from 10 to 65. The outer closed region has one
            // Bezier segment of three points, and the inner triangle lies inside it. The fill
            // styles 1 and 2 are the ones the style file colours.
            var data = new LimitData { MinX = -45, MaxX = 15, MinY = 10, MaxY = 65 };
            var outer = new RegionData { IsClosed = true, fillStyle = 1, lineStyle = 1 };
            outer.segments.Add(new PathSegment(-40, 20));
            outer.segments.Add(new PathSegment(10, 30));
            outer.segments.Add(new BezierPathSegment(10, 55, 0, 62, -20, 60));
            outer.segments.Add(new PathSegment(-40, 45));
            var inner = new RegionData { IsClosed = true, fillStyle = 2, lineStyle = 1 };
            inner.segments.Add(new PathSegment(-20, 30));
            inner.segments.Add(new PathSegment(0, 35));
            inner.segments.Add(new PathSegment(-10, 50));
            data.regions.Add(outer);
            data.regions.Add(inner);
            data.hints.Add(new HintData { Style = 4, Text = "max", X = -30, Y = 50 });
            return data;
        }

        [Fact]
        public void DiagramSupportLoadsDiagramFileAndAnswersQueries()
        {
            string file = Path.Combine(folder, "limit.diagram"), style = Path.Combine(folder, "LimitEditor.style");
            using (var stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, Envelope());
            // Style lines: a comment, fill style numbers with a colour, and text style 4 with
            // colour, size and weight; #00FF00 is the same ARGB as Color.Lime.
            File.WriteAllText(style, "// test style\nfill;1;#00FF00\nfill;2;#FF0000\ntext;4;Navy;12;bold\n");

            var support = new DiagramSupport();
            support.LoadDiagramFile(file);
            LimitDataUnit xUnit, yUnit;
            // Regions are numbered from 1 in the order they were added. (-10,40) lies in both
            // regions and (-35,30) only in the outer one. (-35,60) lies above the outer edge from
            // (-20,60) to (-40,45), which is at about 48.75 there, so the result is empty.
            Assert.Equal(new[] { 1, 2 }, support.GetRegionsIncludingPoint(-10, 40, out xUnit, out yUnit));
            Assert.Equal(new[] { 1 }, support.GetRegionsIncludingPoint(-35, 30, out xUnit, out yUnit));
            Assert.Empty(support.GetRegionsIncludingPoint(-35, 60, out xUnit, out yUnit));
            Assert.Equal(LimitDataUnit.Celsius, xUnit);
            // Region 1 gives one Values array per segment: two numbers for each straight point and
            // six for the three-point Bezier segment.
            Assert.Equal(new[] { 2, 2, 6, 2 }, support.GetRegionCorners(1).Corners.ConvertAll(c => c.Values.Length));
            // Text style 4 is the one used by the hint in Envelope.
            Assert.True(support.FindTextStyle(4));

            using (var bmp = support.DrawDiagram(style, new Size(300, 200), new PointF(-10, 40)))
            {
                Assert.Equal(new Size(300, 200), bmp.Size);
                int green = 0, red = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        int argb = bmp.GetPixel(x, y).ToArgb();
                        green += argb == Color.Lime.ToArgb() ? 1 : 0;
                        red += argb == Color.Red.ToArgb() ? 1 : 0;
                    }
                // The thresholds only ask that both fills cover substantial areas, so the inner
                // red region stays visible inside the green outer one.
                Assert.True(green > 5000 && red > 1000, green + " green, " + red + " red pixels");
            }
        }

        [Fact]
        public void DiagramSupportRaisesDiagramExceptions()
        {
            var support = new DiagramSupport();
            LimitDataUnit xUnit, yUnit;
            // Querying before any load and loading a missing path both report DiagramNotFound; a
            // file that does not deserialize gives FileError.
            Assert.Equal(DiagramQueryResult.DiagramNotFound, Assert.Throws<DiagramException>(() => support.GetRegionsIncludingPoint(0, 0, out xUnit, out yUnit)).Result);
            Assert.Equal(DiagramQueryResult.DiagramNotFound, Assert.Throws<DiagramException>(() => support.LoadDiagramFile(Path.Combine(folder, "missing.diagram"))).Result);
            string garbage = Path.Combine(folder, "garbage.diagram");
            File.WriteAllText(garbage, "not a diagram");
            Assert.Equal(DiagramQueryResult.FileError, Assert.Throws<DiagramException>(() => support.LoadDiagramFile(garbage)).Result);

            string file = Path.Combine(folder, "limit.diagram");
            using (var stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, Envelope());
            support.LoadDiagramFile(file);
            // Once a diagram is loaded, region 9 does not exist because there are only two, and a
            // missing style file is a FileError.
            Assert.Equal(DiagramQueryResult.RegionNotFound, Assert.Throws<DiagramException>(() => support.GetRegionCorners(9)).Result);
            Assert.Equal(DiagramQueryResult.FileError, Assert.Throws<DiagramException>(() => support.DrawDiagram(Path.Combine(folder, "none.style"))).Result);
        }

        private class TestDiagram : LimitDiagram
        {
            /// <summary>
            /// Sends a left-button press, move and release through the protected handlers, so a
            /// drag runs without real mouse input.
            /// </summary>
            public void Drag(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        [Fact]
        public void LimitDiagramSetPointIsDraggedUnlessLocked()
        {
            using (var diagram = new TestDiagram { Size = new Size(400, 300), Data = Envelope(), ShowSetPoint = true })
            {
                int changes = 0;
                diagram.OnSetPointChanged += (s, e) => changes++;
                // A drag of zero length still places the set point at the pressed pixel and counts
                // as one change.
                diagram.Drag(new Point(100, 200), new Point(100, 200));
                PointF first = diagram.Data.SetPoint;
                diagram.Drag(new Point(100, 200), new Point(300, 100));
                PointF second = diagram.Data.SetPoint;
                Assert.Equal(2, changes);
                // Dragging right and up on screen, from (100,200) to (300,100), must raise both
                // data X and Y, so screen y and data Y run in opposite directions.
                Assert.True(second.X > first.X + 20 && second.Y > first.Y + 15, first + " -> " + second);
                Assert.InRange(first.X, -45, 15);

                // With SetpointLocked set, a drag leaves both the point and the change count as
                // they were.
                diagram.SetpointLocked = true;
                diagram.Drag(new Point(100, 200), new Point(120, 250));
                Assert.Equal(second, diagram.Data.SetPoint);
                Assert.Equal(2, changes);
            }
        }

        private static bool NearPixel(Bitmap bmp, float x, float y, Func<Color, bool> match)
        {
            // Scans a 7x7 window around the mapped point, so rounding of the float coordinates
            // does not cause a miss.
            for (int dx = -3; dx <= 3; dx++)
                for (int dy = -3; dy <= 3; dy++)
                    if (match(bmp.GetPixel((int)x + dx, (int)y + dy)))
                        return true;
            return false;
        }

        [Fact]
        public void PhAndThChartsDrawTheCo2SaturationLine()
        {
            // CO2 (IIR reference): saturated vapour at 0 °C at 34.85 bar and about 431 kJ/kg; critical point at 73.77 bar and about 333 kJ/kg
            var ph = new PHDiagram(false, false);
            RectangleF rect;
            using (var scratch = new Bitmap(900, 600))
            using (var g = Graphics.FromImage(scratch))
                rect = ph.DrawScale(g, ph.DrawLegends(g, 900, 600));
            // Maps enthalpy linearly along x and pressure along y, with higher pressure further
            // up.
            Func<float, float, PointF> phPixel = (h, p) => new PointF(rect.X + (h - ph.MinX) * rect.Width / (ph.MaxX - ph.MinX), rect.Y + (ph.MaxY - p) * rect.Height / (ph.MaxY - ph.MinY));
            Func<Color, bool> black = c => c.R < 90 && c.G < 90 && c.B < 90;
            using (var bmp = ph.Draw(900, 600))
            {
                // Both saturation points must lie near a dark pixel, while (300 kJ/kg, 40 bar),
                // inside the two-phase region, must not.
                PointF vapour = phPixel(430.8f, 34.85f), critical = phPixel(333f, 73.77f), inside = phPixel(300, 40);
                Assert.True(NearPixel(bmp, vapour.X, vapour.Y, black));
                Assert.True(NearPixel(bmp, critical.X, critical.Y, black));
                Assert.False(NearPixel(bmp, inside.X, inside.Y, black));
            }

            var th = new THDiagram(false);
            var curve = new PointF[12];
            for (int i = 0; i < curve.Length; i++)
                curve[i] = new PointF(480 - 20 * i, 100 - 6 * i);
            using (var scratch = new Bitmap(900, 600))
            using (var g = Graphics.FromImage(scratch))
                rect = th.DrawScale(g, th.DrawLegends(g, 900, 600));
            using (var bmp = th.Draw(900, 600, curve, new PointF[0], new PointF[0], new PointF[0], new PointF[0], new PointF[0]))
            {
                // y is measured up from rect.Bottom, so this is the pixel for 0 °C at 430.8 kJ/kg;
                // the match accepts any grey darker than 200.
                float x = rect.X + (430.8f - th.MinX) * rect.Width / (th.MaxX - th.MinX), y = rect.Bottom - (0 - th.MinY) * rect.Height / (th.MaxY - th.MinY);
                Assert.True(NearPixel(bmp, x, y, c => c.R == c.G && c.G == c.B && c.R < 200));
            }
        }

        [Fact]
        public void SpanningCellPaintsOverTheFollowingCell()
        {
            using (var form = new Form { Size = new Size(400, 200) })
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
                for (int i = 0; i < 3; i++)
                    grid.Columns.Add(new DataGridViewTextBoxColumnEx());
                form.Controls.Add(grid);
                grid.Rows.Add(2);
                // The cast succeeds because the grid's columns are DataGridViewTextBoxColumnEx and
                // their cells are DataGridViewTextBoxCellEx.
                var cell = (DataGridViewTextBoxCellEx)grid.Rows[1].Cells[0];
                cell.Style.BackColor = Color.Red;
                cell.ColumnSpan = 2;
                grid.Rows[1].Cells[1].Value = "covered";
                // The form is shown so the grid lays out its cells; GetCellDisplayRectangle
                // returns an empty rectangle for cells that are not displayed.
                form.Show();
                using (var bmp = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                    Rectangle covered = grid.GetCellDisplayRectangle(1, 1, false), third = grid.GetCellDisplayRectangle(2, 1, false);
                    // The right end of cell (1,1) shows the red background of cell (0,1), which
                    // spans two columns, while cell (2,1) lies outside the span and is not red.
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(covered.X + covered.Width - 5, covered.Y + 3).ToArgb());
                    Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(third.X + 5, third.Y + 3).ToArgb());
                }
            }
        }
    }
}
