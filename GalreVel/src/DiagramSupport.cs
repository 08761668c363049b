using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GalreVel
{
    /// <summary>
    /// Support for limit diagrams.
    /// </summary>
    public class DiagramSupport
    {
        /// <summary>
        /// Gets or sets the limit data.
        /// </summary>
        /// <value>
        /// The limit data.
        /// </value>
        private LimitData LimitData { get; set; }
        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramSupport"/> class.
        /// </summary>
        public DiagramSupport()
        {
            LimitData = null;
            FileName = "";
        }
        /// <summary>
        /// Gets a value indicating whether this data/object is valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this data/object is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsDataValid
        {
            get
            {
                return (LimitData != null);
            }
        }
        /// <summary>
        /// Loads the diagram file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <exception cref="GalreVel.DiagramException"></exception>
        public void LoadDiagramFile(string fileName)
        {
            LimitData = null;
            FileName = "";

            if (!File.Exists(fileName))
                throw new DiagramException(DiagramQueryResult.DiagramNotFound, string.Format("File \"{0}\" does not exist", fileName));

            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new LimitDataBinder();
                    LimitData = formatter.Deserialize(stream) as LimitData;
                    stream.Close();

                    if (LimitData == null)
                        throw new DiagramException(DiagramQueryResult.DataError, string.Format("File \"{0}\" is not a valid diagram file", fileName));

                    this.FileName = fileName;
                }
            }
            catch (DiagramException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DiagramException(DiagramQueryResult.FileError, "File error: " + ex.Message);
            }
        }
        /// <summary>
        /// Gets all fill styles found in this diagram.
        /// </summary>
        /// <param name="onlyClosedRegions">if set to <c>true</c> only closed regions.</param>
        /// <returns></returns>
        /// <exception cref="GalreVel.DiagramException">Diagram data not loaded</exception>
        public List<int> GetFillStyles(bool onlyClosedRegions = true)
        {
            if (!IsDataValid)
                throw new DiagramException(DiagramQueryResult.DiagramNotFound, "Diagram data not loaded");

            List<int> result = new List<int>();
            foreach (RegionData data in LimitData.regions)
            {
                if (data.IsClosed || !onlyClosedRegions)
                    result.Add(data.fillStyle);
            }
            return result;
        }
        /// <summary>
        /// Gets all text styles used in this diagram.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="GalreVel.DiagramException">Diagram data not loaded</exception>
        public List<int> GetTextStyles()
        {
            if (!IsDataValid)
                throw new DiagramException(DiagramQueryResult.DiagramNotFound, "Diagram data not loaded");

            List<int> result = new List<int>();
            foreach (HintData data in LimitData.hints)
            {
                result.Add(data.Style);
            }
            return result;
        }
        /// <summary>
        /// Gets the corners of the region with the specified fillstyle.
        /// </summary>
        /// <param name="fillStyle">The fill style.</param>
        /// <returns></returns>
        /// <exception cref="GalreVel.DiagramException">
        /// Diagram data not loaded
        /// or
        /// No region found for fill style  + fillStyle
        /// </exception>
        public DiagramRegion GetRegionCorners(int fillStyle)
        {
            if (!IsDataValid)
                throw new DiagramException(DiagramQueryResult.DiagramNotFound, "Diagram data not loaded");

            List<DiagramRegion.CornerPoint> corners = new List<DiagramRegion.CornerPoint>();
            DiagramRegion result = null;

            foreach (RegionData data in LimitData.regions)
            {
                if (data.fillStyle == fillStyle)
                {
                    for (var i = 0; i < data.segments.Count; i++)
                    {
                        if (data.segments[i] is BezierPathSegment)
                        {
                            BezierPathSegment path = data.segments[i] as BezierPathSegment;
                            DiagramRegion.CornerPoint pt = new DiagramRegion.CornerPoint(i + 1,
                                new float[] { path.StartX, path.StartY, path.Ctrl1X, path.Ctrl1Y, path.Ctrl2X, path.Ctrl2Y });
                            corners.Add(pt);
                        }
                        else
                        {
                            DiagramRegion.CornerPoint pt = new DiagramRegion.CornerPoint(i + 1,
                                new float[] { data.segments[i].StartX, data.segments[i].StartY });
                            corners.Add(pt);
                        }
                    }
                    result = new DiagramRegion(this.FileName, fillStyle, this.LimitData.DataUnit, corners);
                    break;
                }
            }

            if (result == null)
                throw new DiagramException(DiagramQueryResult.RegionNotFound, "No region found for fill style " + fillStyle);

            return result;
        }
        /// <summary>
        /// Finds a text style.
        /// </summary>
        /// <param name="textStyle">The text style to find.</param>
        /// <returns><c>true</c> if found else <c>false</c>.</returns>
        /// <exception cref="GalreVel.DiagramException">Diagram data not loaded</exception>
        public bool FindTextStyle(int textStyle)
        {
            if (!IsDataValid)
                throw new DiagramException(DiagramQueryResult.DiagramNotFound, "Diagram data not loaded");

            bool result = false;
            foreach (HintData data in LimitData.hints)
            {
                if (data.Style == textStyle)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Gets a list of all regions that include the specified point (x, y coorinates).
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="xUnit">The x unit.</param>
        /// <param name="yUnit">The y unit.</param>
        /// <returns></returns>
        /// <exception cref="GalreVel.DiagramException">Diagram data not loaded</exception>
        public List<int> GetRegionsIncludingPoint(double x, double y, out LimitDataUnit xUnit, out LimitDataUnit yUnit)
        {
            if (!IsDataValid)
                throw new DiagramException(DiagramQueryResult.DiagramNotFound, "Diagram data not loaded");

            xUnit = yUnit = LimitData.DataUnit;

            List<int> result = new List<int>();
            foreach (RegionData data in LimitData.regions)
            {
                if (data.IsClosed)
                {
                    data.MakePath();
                    System.Drawing.Region region = new Region(data.path);
                    if (region.IsVisible((float)x, (float)y)) result.Add(data.fillStyle);
                }
            }

            return result;
        }
        /// <summary>
        /// Draws the diagram - Note: if 'loadStyleFile' is NOT called before with a proper style file, drawing will fail.
        /// </summary>
        /// <param name="styleFile">The style file.</param>
        /// <param name="imageSize">Size of the result image.</param>
        /// <param name="setPoint">The set point.</param>
        /// <exception cref="GalreVel.DiagramException">
        /// No data. Use 'LoadDiagramFile()' to load diagram data!
        /// or
        /// Style file'" + styleFile + "' not found
        /// or
        /// Loading of style file'" + styleFile + "' failed
        /// </exception>
        public Bitmap DrawDiagram(string styleFile, Size? imageSize = null, PointF? setPoint = null)
        {
            if (LimitData == null)
                throw new DiagramException(DiagramQueryResult.DataError, "No data. Use 'LoadDiagramFile()' to load diagram data!");

            var drawControl = new VirtualLimitDiagram { Settings = { ShowSetPoint = setPoint.HasValue } };

            if (setPoint.HasValue)
                this.LimitData.SetPoint = setPoint.Value;

            if (!File.Exists(styleFile))
                throw new DiagramException(DiagramQueryResult.FileError, "Style file'" + styleFile + "' not found");

            if (!drawControl.Settings.LoadStyleFile(styleFile))
                throw new DiagramException(DiagramQueryResult.FileError, "Loading of style file'" + styleFile + "' failed");

            int width, height;
            if (imageSize.HasValue)
            {
                width = imageSize.Value.Width;
                height = imageSize.Value.Height;
            }
            else
            {
                width = 600;
                height = 400;
            }

            return drawControl.Draw(this.LimitData, width, height);
        }
    }
}
