/*
 * Renders a temperature-versus-enthalpy chart into a new 32-bit bitmap: axis titles, scaled axes
 * with grid, optional isobar and saturation curves, and up to three refrigerant and three fluid
 * curves with numbered labels and optional arrowheads. The constructor takes the value ranges from
 * THData and sets default labels, units, colours and widths for IP or SI units. Draw runs the
 * steps in a fixed order: DrawLegends reserves the outer margins, DrawScale turns what is left
 * into the plot rectangle, and every curve is then mapped into that rectangle using the
 * pixels-per-unit factors dx and dy. Each point array passed in or returned by THData is
 * overwritten in place with pixel coordinates.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System;

namespace GalreVel
{
    public class THDiagram
    {
        public string LegendX { get; set; } // enthalpy
        public string LegendY { get; set; } // temperature

        public string UnitX { get; set; } // btu/lb
        public string UnitY { get; set; } // C, F

        public float MinX { get; set; }
        public float MinY { get; set; }
        public float MaxX { get; set; }
        public float MaxY { get; set; }

        public float MinStepX { get; set; } // 20 btu/lb
        public float MinStepY { get; set; } // 40 F

        public float LegendFontSize { get; set; } // pixels
        public float ScaleFontSize { get; set; } // pixels
        public float CurveLegendFontSize { get; set; } // pixels
        public Color ShadowColor { get; set; }
        public Color DiagramBkColor { get; set; }
        public Color SteamLineColor { get; set; }
        public Color IsoBarenColor { get; set; }
        public Color RefrColor1 { get; set; }
        public Color RefrColor2 { get; set; }
        public Color RefrColor3 { get; set; }
        public Color FluidColor1 { get; set; }
        public Color FluidColor2 { get; set; }
        public Color FluidColor3 { get; set; }

        public bool ShowSteamLine { get; set; }
        public bool ShowIsoBaren { get; set; }

        public float SteamLineWidth { get; set; }
        public float RefrLineWidth { get; set; }
        public float FluidLineWidth { get; set; }

        public bool IpUnits { get; set; }

        public bool RefrCurveDirectionToRight { get; set; }
        public bool FluidCurveDirectionToRight { get; set; } = true;

        public THDiagram( bool ipUnits )
        {
            // The Y range is read from the rectangle's Top and Bottom, so the data rectangle
            // stores the lowest temperature in Top (Y) and the highest in Bottom (Y + Height).
            RectangleF rect = THData.GetDiagramRange( ipUnits );
            LegendX = "Enthalpy";
            UnitX = ipUnits ? "[BTU/lb]" : "[kJ/kg]";
            MinX = rect.Left;
            MaxX = rect.Right;
            // Smallest tick spacing DrawScale may use on each axis, in axis units; a finer
            // computed step is raised to this value.
            MinStepX = ipUnits ? 20 : 50;

            LegendY = "Temperature";
            UnitY = ipUnits ? "[°F]" : "[°C]";
            MaxY = rect.Bottom;
            MinY = rect.Top;
            MinStepY = ipUnits ? 40 : 20;

            LegendFontSize = 12; // pixels
            ScaleFontSize = 10; // pixels
            CurveLegendFontSize = 11; // pixels
            ShadowColor = Color.LightGray;
            DiagramBkColor = Color.GhostWhite;
            SteamLineColor = Color.Gray;
            IsoBarenColor = Color.Red;
            RefrColor1 = Color.LightCoral;
            RefrColor2 = Color.IndianRed;
            RefrColor3 = Color.DarkRed;
            FluidColor1 = Color.DeepSkyBlue;
            FluidColor2 = Color.RoyalBlue;
            FluidColor3 = Color.DarkBlue;

            ShowSteamLine = true;
            ShowIsoBaren = true;

            SteamLineWidth = 2; // pixels
            RefrLineWidth = 6; // pixels
            FluidLineWidth = 6; // pixels

            IpUnits = ipUnits;

        }

        /// <summary>
        /// Width and height are in pixels. Each curve array needs at least two points to be drawn.
        /// Any array that is drawn is rewritten in place with pixel coordinates, so passing the
        /// same array again would convert it twice.
        /// </summary>
        public Bitmap Draw( int width, int height, PointF[] refr1, PointF[] refr2, PointF[] refr3, 
            PointF[] fluid1, PointF[] fluid2, PointF[] fluid3 )
        {
            Bitmap bitmap = new Bitmap( width, height, PixelFormat.Format32bppArgb );
            Graphics g = Graphics.FromImage( bitmap );
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The white fill is the page background; only the plot rectangle that DrawScale
            // returns gets DiagramBkColor.
            g.FillRectangle( Brushes.White, 0, 0, width, height );

            // DrawLegends returns the area left after the axis titles, and DrawScale shrinks that
            // area again for the tick labels; the result is the plot rectangle used for clipping
            // and mapping.
            RectangleF rectLegend = DrawLegends( g, width, height );
            RectangleF rectDiagram = DrawScale( g, rectLegend );

            PointF[] steamLine = THData.GetSteamLine( IpUnits );
            Dictionary<float, PointF[]> isoBars = THData.GetIsoBare( IpUnits );


            // Clipping to the plot rectangle stops curves and labels from being drawn over the
            // axes and margins.
            g.SetClip( rectDiagram );
            // Pixels per data unit. For example, a 500 px wide plot spanning 0 to 250 gives dx =
            // 2, so X = 100 lands 200 px right of the left edge.
            float dx = rectDiagram.Width / ( MaxX - MinX );
            float dy = rectDiagram.Height / ( MaxY - MinY );

            if ( ShowIsoBaren )
            {
                // draw Iso Bars
                using ( Pen pen = new Pen( IsoBarenColor, 1 ) )
                using ( Font font = new Font( FontFamily.GenericSansSerif, ScaleFontSize, FontStyle.Regular, GraphicsUnit.Pixel ) )
                {
                    pen.DashStyle = DashStyle.DashDot;

                    // Running offset from the right edge for isobar labels. Each isobar adds its
                    // own label width plus 10 px, so later labels sit further left and do not
                    // overlap.
                    float legendLastX = 0;
                    bool init = false;
                    foreach ( KeyValuePair<float, PointF[]> item in isoBars )
                    {
                        string legendIsoBar = item.Key.ToString();
                        SizeF sizeLegendIsoBar = g.MeasureString( legendIsoBar, font );

                        if ( !init )
                        {
                            legendLastX = sizeLegendIsoBar.Width + 10;
                        }
                        else
                        {
                            legendLastX += sizeLegendIsoBar.Width + 10;
                        }

                        int indexTrue = -1;
                        for ( int i = 0; i < item.Value.Length; i++ )
                        {
                            // Y is flipped because screen Y grows downward: MinY maps to the
                            // bottom edge of the plot.
                            float x = rectDiagram.Left + ( item.Value[ i ].X - MinX ) * dx;
                            float y = rectDiagram.Bottom - ( item.Value[ i ].Y - MinY ) * dy;
                            item.Value[ i ] = new PointF( x, y );

                            // The label is anchored at the first point that reaches the label's
                            // slot near the right edge.
                            if ( indexTrue < 0 && x >= rectDiagram.Right - legendLastX )
                            {
                                indexTrue = i;
                            }
                        }
                        g.DrawCurve( pen, item.Value );

                        int indexFrom = item.Value.Length - 1;
                        int indexTo = indexTrue;

                        float xFrom = item.Value[ indexTo ].X;
                        float yFrom = item.Value[ indexTo ].Y;

                        float xTo = item.Value[ indexFrom ].X;
                        // The label is tilted to the slope between the anchor point and the
                        // curve's last point, converted to degrees for RotateTransform. Screen
                        // coordinates already point Y downward, so no sign change is needed.
                        float angle = (float)( Math.Atan( ( item.Value[ indexFrom ].Y - yFrom ) / ( xTo - xFrom ) ) * 180 / Math.PI );

                        RectangleF curveLegendRect = new RectangleF( xFrom, yFrom - sizeLegendIsoBar.Height / 2, sizeLegendIsoBar.Width, sizeLegendIsoBar.Height );

                        DrawText( g, IsoBarenColor, font, legendIsoBar, curveLegendRect, angle );
                    }
                }
            }

            if ( ShowSteamLine )
            {
                // The saturation line is drawn after the isobars, so it appears on top of them.
                // Passing findTop false means the returned label point is ignored here.
                DrawData( g, SteamLineColor, SteamLineWidth, rectDiagram, dx, dy, steamLine, false );
            }

            using ( Font fontCurve = new Font( FontFamily.GenericSansSerif, CurveLegendFontSize, FontStyle.Bold, GraphicsUnit.Pixel ) )
            {
                // Each direction flag turns on exactly one arrowhead: at the first point for
                // leftward curves or at the last point for rightward ones.
                bool refrLeft = !RefrCurveDirectionToRight;
                bool refrRight = RefrCurveDirectionToRight;

                bool fluidLeft = !FluidCurveDirectionToRight;
                bool fluidRight = FluidCurveDirectionToRight;

                if ( refr1.Length > 1 )
                {
                    // Refrigerant labels go centred above the curve's highest on-screen point,
                    // shifted up by one text height.
                    PointF value = DrawData( g, RefrColor1, 3, rectDiagram, dx, dy, refr1, true, refrLeft, refrRight );
                    SizeF sizeLegend = g.MeasureString( "1", fontCurve );
                    RectangleF curveLegendRect = new RectangleF( value.X - sizeLegend.Width / 2, value.Y - sizeLegend.Height, sizeLegend.Width, sizeLegend.Height );
                    DrawText( g, RefrColor1, fontCurve, "1", curveLegendRect, 0 );
                }

                if ( refr2.Length > 1 )
                {
                    PointF value = DrawData( g, RefrColor2, 3, rectDiagram, dx, dy, refr2, true, refrLeft, refrRight );
                    SizeF sizeLegend = g.MeasureString( "2", fontCurve );
                    RectangleF curveLegendRect = new RectangleF( value.X - sizeLegend.Width / 2, value.Y - sizeLegend.Height, sizeLegend.Width, sizeLegend.Height );
                    DrawText( g, RefrColor2, fontCurve, "2", curveLegendRect, 0 );
                }

                if ( refr3.Length > 1 )
                {
                    PointF value = DrawData( g, RefrColor3, 3, rectDiagram, dx, dy, refr3, true, refrLeft, refrRight );
                    SizeF sizeLegend = g.MeasureString( "3", fontCurve );
                    RectangleF curveLegendRect = new RectangleF( value.X - sizeLegend.Width / 2, value.Y - sizeLegend.Height, sizeLegend.Width, sizeLegend.Height );
                    DrawText( g, RefrColor3, fontCurve, "3", curveLegendRect, 0 );
                }

                if ( fluid1.Length > 1 )
                {
                    // Fluid curves ask for their lowest on-screen point, and the label is placed
                    // one text height below it, so it stays below the curve.
                    PointF value = DrawData( g, FluidColor1, 3, rectDiagram, dx, dy, fluid1, false, fluidLeft, fluidRight );
                    SizeF sizeLegend = g.MeasureString( "1", fontCurve );
                    RectangleF curveLegendRect = new RectangleF( value.X - sizeLegend.Width / 2, value.Y + sizeLegend.Height, sizeLegend.Width, sizeLegend.Height );
                    DrawText( g, FluidColor1, fontCurve, "1", curveLegendRect, 0 );
                }

                if ( fluid2.Length > 1 )
                {
                    PointF value = DrawData( g, FluidColor2, 3, rectDiagram, dx, dy, fluid2, false, fluidLeft, fluidRight );
                    SizeF sizeLegend = g.MeasureString( "2", fontCurve );
                    RectangleF curveLegendRect = new RectangleF( value.X - sizeLegend.Width / 2, value.Y + sizeLegend.Height, sizeLegend.Width, sizeLegend.Height );
                    DrawText( g, FluidColor2, fontCurve, "2", curveLegendRect, 0 );
                }

                if ( fluid3.Length > 1 )
                {
                    PointF value = DrawData( g, FluidColor3, 3, rectDiagram, dx, dy, fluid3, false, fluidLeft, fluidRight );
                    SizeF sizeLegend = g.MeasureString( "3", fontCurve );
                    RectangleF curveLegendRect = new RectangleF( value.X - sizeLegend.Width / 2, value.Y + sizeLegend.Height, sizeLegend.Width, sizeLegend.Height );
                    DrawText( g, FluidColor3, fontCurve, "3", curveLegendRect, 0 );
                }

            }

            return bitmap;
        }


        /// <summary>
        /// Maps data into pixels in place, draws it as a smooth curve, and can add filled
        /// arrowheads at either end. It returns a label anchor: the X is the middle of the curve's
        /// horizontal extent, and the Y is its topmost pixel when findTop is set, otherwise its
        /// bottommost pixel.
        /// </summary>
        private PointF DrawData( Graphics g, Color color, float penWidth, RectangleF rectDia,
            float dx, float dy, PointF[] data, bool findTop, bool leftArrow = false, bool rightArrow = false )
        {
            // The starting values are the opposite edges of the plot, so the first point inside
            // the plot always replaces them. Left starts at the right edge and right starts at the
            // left edge for the same reason.
            float top = findTop ? rectDia.Bottom : rectDia.Top;
            float left = rectDia.Right;
            float right = rectDia.Left;
            // Length in pixels of each arrowhead side.
            double arrowSide = 10;
            using ( Pen penCurve = new Pen( color, penWidth ) )
            using ( Brush brushArrow = new SolidBrush( color ) )
            {
                for ( int i = 0; i < data.Length; i++ )
                {
                    float x = rectDia.Left + ( data[ i ].X - MinX ) * dx;
                    float y = rectDia.Bottom - ( data[ i ].Y - MinY ) * dy;
                    data[ i ] = new PointF( x, y );
                    if ( x < left )
                    { left = x; }
                    if ( x > right )
                    { right = x; }
                    if ( findTop )
                    {
                        if ( y < top )
                        { top = y; }
                    }
                    else
                    {
                        if ( y > top )
                        { top = y; }
                    }
                }
                g.DrawCurve( penCurve, data );
                if ( leftArrow )
                {
                    // The arrowhead's sides open at ±30° from the curve direction. That direction
                    // is taken from the first point to the point ten steps in, or to the last
                    // point on shorter curves, which smooths out jitter near the end.
                    double cita = Math.PI / 6;
                    PointF[] arrow = new PointF[3];
                    arrow[ 0 ] = data[ 0 ];
                    float xArrow0 = data[ 0 ].X;
                    float yArrow0 = data[ 0 ].Y;
                    float x1Arrow = data[ Math.Min( 10, data.Length - 1 ) ].X;
                    float y1Arrow = data[ Math.Min( 10, data.Length - 1 ) ].Y;
                    double alpha = Math.Atan( ( y1Arrow - yArrow0 ) / ( x1Arrow - xArrow0 ) );

                    // Despite their names, yy is the X offset and xx the Y offset. For a
                    // horizontal curve running right (alpha 0), the corners are about (+8.7, +5)
                    // and (+8.7, −5) from the tip, so the head points left.
                    double yy = arrowSide * Math.Cos( alpha + cita );
                    double xx = arrowSide * Math.Sin( alpha + cita );
                    float xNew = arrow[ 0 ].X + (float)yy;
                    float yNew = arrow[ 0 ].Y + (float)xx;
                    arrow[ 1 ] = new PointF( xNew, yNew );

                    yy = arrowSide * Math.Cos( alpha - cita );
                    xx = arrowSide * Math.Sin( alpha - cita );
                    xNew = arrow[ 0 ].X + (float)yy;
                    yNew = arrow[ 0 ].Y + (float)xx;
                    arrow[ 2 ] = new PointF( xNew, yNew );
                    g.FillPolygon( brushArrow, arrow );
                }
                if ( rightArrow )
                {
                    // A 150° opening puts the sides behind the tip. For a horizontal curve running
                    // right, the corners are about (−8.7, ±5), so the head points right at the
                    // last point.
                    double cita = Math.PI - Math.PI / 6;
                    PointF[] arrow = new PointF[3];
                    arrow[ 0 ] = data[ data.Length - 1 ];
                    // The direction uses the point ten steps before the end, or the first point on
                    // shorter curves.
                    float x0Arrow = data[ Math.Max( 0, data.Length - 10 ) ].X;
                    float y0Arrow = data[ Math.Max( 0, data.Length - 10 ) ].Y;
                    float x1Arrow = data[ data.Length - 1 ].X;
                    float y1Arrow = data[ data.Length - 1 ].Y;
                    double alpha = Math.Atan( ( y1Arrow - y0Arrow ) / ( x1Arrow - x0Arrow ) );

                    double yy = arrowSide * Math.Cos( alpha + cita );
                    double xx = arrowSide * Math.Sin( alpha + cita );
                    float xNew = arrow[ 0 ].X + (float)yy;
                    float yNew = arrow[ 0 ].Y + (float)xx;
                    arrow[ 1 ] = new PointF( xNew, yNew );

                    yy = arrowSide * Math.Cos( alpha - cita );
                    xx = arrowSide * Math.Sin( alpha - cita );
                    xNew = arrow[ 0 ].X + (float)yy;
                    yNew = arrow[ 0 ].Y + (float)xx;
                    arrow[ 2 ] = new PointF( xNew, yNew );
                    g.FillPolygon( brushArrow, arrow );


                }
            }
            return new PointF( ( left + right ) / 2, top );
        }

        /// <summary>
        /// Draws text at rect's corner, rotated by angle degrees around that corner. It first fills
        /// a rectangle in DiagramBkColor so the label covers the grid and curves under it.
        /// </summary>
        private void DrawText( Graphics g, Color color, Font font, string text, RectangleF rect, float angle )
        {
            g.TranslateTransform( rect.X, rect.Y );
            g.RotateTransform( angle );
            using ( Brush brushBk = new SolidBrush( DiagramBkColor ) )
            using ( Brush brushTxt = new SolidBrush( color ) )
            {
                g.FillRectangle( brushBk, 0, 0, rect.Width, rect.Height );
                g.DrawString( text, font, brushTxt,  0, 0);
            }
            // This resets the whole transform to identity, not just the changes made here, so any
            // transform a caller had set is lost.
            g.ResetTransform();
        }

        /// <summary>
        /// Draws the X title centred along the bottom and the Y title rotated upright along the
        /// left. It returns the remaining area, which lies between those titles and inside the
        /// small borders.
        /// </summary>
        public RectangleF DrawLegends( Graphics g, int width, int height)
        {
            float legendBorder = 5;
            float betweenBorder = 5;
            RectangleF rectMain = new RectangleF( 0, 0, width, height );
            RectangleF rectScale = new RectangleF();

            Font fontLegend = new Font( FontFamily.GenericSansSerif, LegendFontSize, FontStyle.Regular, GraphicsUnit.Pixel );
            string xLegendStr = LegendX + " " + UnitX;
            SizeF sizeX = g.MeasureString( xLegendStr, fontLegend );
            PointF xPos = new PointF( 0, rectMain.Height );

            xPos.X = ( rectMain.Width - sizeX.Width - legendBorder ) / 2;
            // The X title sits one text height plus a border above the bottom edge, and the
            // returned area ends a further two borders above it.
            xPos.Y -= sizeX.Height + betweenBorder;
            g.DrawString( xLegendStr, fontLegend, Brushes.Black, xPos );


            rectScale.Y = betweenBorder;
            rectScale.Height = xPos.Y - betweenBorder - betweenBorder;

            string yLegendStr = LegendY + " " + UnitY;
            SizeF sizeY = g.MeasureString( yLegendStr, fontLegend );
            PointF yPos = new PointF( legendBorder, 0 );
            yPos.X = legendBorder;
            // After a −90° rotation the text runs upward from its origin. Starting the text half
            // its width below the vertical middle centres it along the height.
            yPos.Y = betweenBorder + ( rectMain.Height + sizeY.Width ) / 2;
            g.RotateTransform( -90 );
            // Append makes the translation happen after the rotation, so the rotated text starts
            // at yPos.
            g.TranslateTransform( yPos.X, yPos.Y, MatrixOrder.Append );
            g.DrawString( yLegendStr, fontLegend, Brushes.Black, 0f, 0f );
            g.ResetTransform();
            fontLegend.Dispose();

            // The rotated title takes up its text height as horizontal space, so the plot area
            // begins after that height plus a border on each side.
            rectScale.X = legendBorder + sizeY.Height + legendBorder;
            rectScale.Width = rectMain.Width - rectScale.X - legendBorder;

            return rectScale;
        }

        /// <summary>
        /// Picks readable tick steps for both axes, draws the shadowed plot background, the axis
        /// lines, the Y grid and the tick labels. It returns the inner plot rectangle that Draw
        /// uses to map data.
        /// </summary>
        public RectangleF DrawScale( Graphics g, RectangleF rectScale )
        {
            float scaleTextBorder = 2;
            float scaleHeightBorder = 5;
            float scaleWidthBorder = 5;
            PointF value = new PointF();

            RectangleF rectDia = new RectangleF( rectScale.Location, rectScale.Size );

            Font scaleFont = new Font( FontFamily.GenericSansSerif, ScaleFontSize, FontStyle.Regular, GraphicsUnit.Pixel );

            List<float> scaleXes = new List<float>();
            List<float> scaleYes = new List<float>();

            SizeF sizeF = g.MeasureString( "123", scaleFont );

            //draw Y scale
            // calculate recDia

            // scale Y
            float steps = ( rectScale.Height - sizeF.Height - 2 ) / sizeF.Height;
            // The number of label rows that fit in the height, with at least two. This gives the
            // raw value step needed so that the labels do not overlap.
            if ( steps < 2 ) { steps = 2; }
            float valueRange = MaxY - MinY;
            float step = valueRange / ( steps - 1 );
            // The step is rounded up to a multiple of 10, then cut to a fifth or a half if that
            // still covers the raw step. For example, a raw step of 3.2 becomes 10, then 5. A raw
            // step of 20 stays 20, and in IP units it is then raised to MinStepY 40.
            float stepY = (float)Math.Ceiling( step / 10 ) * 10;
            if ( stepY / 5 > step )
            { stepY = stepY / 5; }
            else if ( stepY / 2 > step )
            { stepY = stepY / 2; }
            if ( stepY < MinStepY )
            { stepY = MinStepY; }

            // The first tick is the smallest multiple of the step that is not below MinY. For
            // example, MinY 32 with step 20 gives a first tick of 40.
            float fromY = (float)Math.Ceiling( MinY / stepY ) * stepY;
            // The widest Y label sets how far the plot's left edge is pushed right. After this
            // loop, sizeF holds the size of the last label measured, and its height is used below.
            float legendsWidth = 0;
            for ( float v = fromY; v <= MaxY; v += stepY )
            {
                string scaleStr = v.ToString();
                sizeF = g.MeasureString( scaleStr, scaleFont );
                if ( sizeF.Width > legendsWidth )
                { legendsWidth = sizeF.Width; }
            }

            rectDia.X = rectScale.Left + legendsWidth + scaleTextBorder;
            rectDia.Width = rectScale.Right - rectDia.X - scaleWidthBorder;
            // Half a text height is kept at the top so the highest tick label is not clipped. The
            // bottom keeps room for the X labels and borders.
            rectDia.Y = rectScale.Top + sizeF.Height / 2 + 1;
            rectDia.Height = rectScale.Bottom - rectDia.Y - sizeF.Height - scaleTextBorder - scaleHeightBorder;


            using ( Brush brush = new SolidBrush( ShadowColor ) )
            {
                RectangleF rectShadow = new RectangleF( rectDia.Location, rectDia.Size );
                // The shadow is filled first and offset 3 px down and right, so the background
                // drawn next covers all of it except an L-shaped edge.
                rectShadow.Offset( 3, 3 );
                g.FillRectangle( brush, rectShadow );
            }

            using ( Brush brush = new SolidBrush( DiagramBkColor ) )
            {
                g.FillRectangle( brush, rectDia );
            }

            g.DrawLine( Pens.Black, rectDia.Left, rectDia.Top, rectDia.Left, rectDia.Bottom );


            for ( float v = fromY; v <= MaxY; v += stepY )
            {
                string scaleStr = v.ToString();
                // Tick positions are rounded to whole pixels so the one-pixel grid lines stay
                // sharp. The value range is flipped because screen Y grows downward.
                float pos = rectDia.Bottom - (float)Math.Round( rectDia.Height / valueRange * ( v - MinY ) );
                scaleYes.Add( pos );
                // Labels are centred vertically on the tick; the height comes from the previous
                // measurement, and all of these measurements use the same font.
                value.Y = pos - sizeF.Height / 2;
                sizeF = g.MeasureString( scaleStr, scaleFont );
                value.X = rectScale.Left + legendsWidth - sizeF.Width;
                g.DrawString( scaleStr, scaleFont, Brushes.Black, value );
                g.DrawLine( Pens.Black, rectDia.Left - scaleTextBorder, pos, rectDia.Left, pos );
                // Grid lines are drawn only across the Y ticks; the X axis gets short tick marks
                // without grid lines.
                g.DrawLine( Pens.LightGray, rectDia.Left, pos, rectDia.Right, pos );
            }

            // scale X
            SizeF sizeFMinX = g.MeasureString( MinX.ToString() + "  ", scaleFont );
            SizeF sizeFMaxX = g.MeasureString( MaxX.ToString() + "  ", scaleFont );
            // Label slots on the X axis are sized from the wider of the two end values, padded
            // with two spaces. The step is then rounded with the same 10, 5 and 2 rule used for Y,
            // and the MinStepX floor applies.
            float stepsX = rectDia.Width / Math.Max( sizeFMinX.Width, sizeFMaxX.Width );
            if ( stepsX < 2 ) { stepsX = 2; }
            float valueRangeX = MaxX - MinX;
            float stepX = valueRangeX / ( stepsX - 1 );
            float stepValueX = (float)Math.Ceiling( stepX / 10 ) * 10;
            if ( stepValueX / 5 > stepX )
            { stepValueX = stepValueX / 5; }
            else if ( stepValueX / 2 > stepX )
            { stepValueX = stepValueX / 2; }
            if ( stepValueX < MinStepX )
            { stepValueX = MinStepX; }
            float fromX = (float)Math.Ceiling( MinX / stepValueX ) * stepValueX;
            legendsWidth = 0;
            for ( float v = fromX; v <= MaxX; v += stepValueX )
            {
                string scaleStr = v.ToString();
                sizeF = g.MeasureString( scaleStr, scaleFont );
                if ( sizeF.Width > legendsWidth )
                { legendsWidth = sizeF.Width; }
            }

            // All X labels share one baseline, one text height above the bottom of the scale area.
            value.Y = rectScale.Bottom - sizeF.Height;
            g.DrawLine( Pens.Black, rectDia.Left, rectDia.Bottom, rectDia.Right, rectDia.Bottom );
            for ( float v = fromX; v <= MaxX; v += stepValueX )
            {
                string scaleStr = v.ToString();
                sizeF = g.MeasureString( scaleStr, scaleFont );
                float pos = rectDia.Left + (float)Math.Round( rectDia.Width / valueRangeX * ( v - MinX ) );
                scaleXes.Add( pos );
                // Each X label is centred horizontally on its tick.
                value.X = pos - sizeF.Width / 2;
                g.DrawString( scaleStr, scaleFont, SystemBrushes.WindowText, value );
                g.DrawLine( Pens.Black, pos, rectDia.Bottom, pos, rectDia.Bottom + scaleTextBorder );
            }

            scaleFont.Dispose();

            return rectDia;

        }
    }
}
