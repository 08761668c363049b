using System;
using System.Collections.Generic;
using System.IO;

namespace GalreVel
{
    /// <summary>
    /// How a limit diagram is drawn: styles, operating point markers, set point and zoom.
    /// </summary>
    public class LimitDiagramSettings
    {
        public LimitDiagramStyle Style { get; private set; } = new LimitDiagramStyle();
        public List<LimitDiagramMarker> Marker { get; } = new List<LimitDiagramMarker>();
        public bool ShowSetPoint { get; set; }
        /// <summary>Magnification of the shown data range around its centre (1 = whole diagram).</summary>
        public float ZoomFactor { get; set; } = 1f;

        public LimitDiagramSettings()
        {
            // Ten markers always exist, all hidden, so indices 0 to 9 are always valid.
            for (int i = 0; i < 10; i++)
                Marker.Add(new LimitDiagramMarker());
        }

        /// <summary>
        /// Loads the styles from a style file (LimitEditor.style). Plain text, one style a line, fields split by ';',
        /// colours as #RRGGBB, #AARRGGBB or a colour name; empty lines and lines starting with "//" are skipped:
        ///   fill;number;colour
        ///   line;number;colour[;width[;Solid|Dash|Dot|DashDot|DashDotDot]]
        ///   text;number;colour[;size in pixels[;bold]]
        /// </summary>
        /// <returns><c>false</c> if the file cannot be read or holds no valid style.</returns>
        public bool LoadStyleFile(string fileName)
        {
            // Styles are collected apart and only replace Style if at least one line parsed. A
            // failed load keeps the previous styles.
            LimitDiagramStyle style = new LimitDiagramStyle();
            int count = 0;
            try
            {
                // A malformed colour, width or dash name throws inside ParseLine. That ends the
                // whole load with false, not just the line.
                foreach (string line in File.ReadAllLines(fileName))
                {
                    string text = line.Trim();
                    if (text.Length > 0 && !text.StartsWith("//") && style.ParseLine(text))
                        count++;
                }
            }
            catch (Exception)
            {
                return false;
            }
            if (count == 0)
                return false;
            Style = style;
            return true;
        }
    }
}
