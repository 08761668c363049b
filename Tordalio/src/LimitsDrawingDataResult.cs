using System.Collections.Generic;
using System.Drawing;

namespace Tordalio
{
    /// <summary>
    /// A limit drawing data class
    /// </summary>
    public class LimitsDrawingDataResult
    {
        /// <summary>
        /// Describes one entry in a limit drawing legend, based on result of remote call QueryOpLimPic
        /// </summary>
        public struct legendinfo
        {
            /// <summary>
            /// Fill style for this legend entry (see QueryOpLimPic returning fi_TF, see msftdc.chm: brush patterns)
            /// </summary>
            public int FillStyle { get; set; }

            /// <summary>
            /// Line Outline Style for this legend entry (see QueryOpLimPic returning fi_TL, see msftdc.chm: pen style constants)
            /// </summary>
            public int LineStyle { get; set; }

            /// <summary>
            /// Priority of this legend entry (see QueryOpLimPic returning Prio, 1 = The legend entry is never printed without UserRights)
            /// </summary>
            public int Prio { get; set; }

            /// <summary>
            /// Tokenname of this legend entry (interesting only for SI units token, for any other unit use values from .Add1_IP, .Add1_SY, .Add2_IP and .Add2_SI)
            /// </summary>
            public string Token { get; set; }

            /// <summary>
            /// Additional free text in legend (see QueryOpLimPic returning v1_SI, SI units)
            /// </summary>
            public string Add1_SI { get; set; }

            /// <summary>
            /// Additional free text in legend (see QueryOpLimPic returning v1_IP, IP units)
            /// </summary>
            public string Add1_IP { get; set; }

            /// <summary>
            /// Additional free text in legend (see QueryOpLimPic returning v2_SI, SI units)
            /// </summary>
            public string Add2_SI { get; set; }

            /// <summary>
            /// Additional free text in legend (see QueryOpLimPic returning v2_IP, IP units)
            /// </summary>
            public string Add2_IP { get; set; }
        }

        /// <summary>
        /// One line of the limit curves
        /// </summary>
        public struct limit
        {
            /// <summary>
            /// limit is a struct. Items in Data cannot be edited in place and must be written back
            /// whole. Copies share the same dictionary and list instances.
            /// </summary>
            private string fileName;
            private string title;
            private string condition;

            /// <summary>
            /// Default to 0 when not set. Per the property comments, which pair applies depends on
            /// Opmode.
            /// </summary>
            private double t0min, t0max, tcmin, tcmax;

            private string opmode;
            private string limitClass;
            private int cr, crStep;
            private string userGroup;

            /// <summary>
            /// None of the collection fields below is initialised. In a new limit they are null
            /// until assigned, so callers must check or assign before adding entries.
            /// </summary>
            private Dictionary<int, string> legendlist;
            private List<legendinfo> legendlist_tmp, legendlist_tmp2;
            /// <summary>
            /// A default limit carries default(Color), which is Color.Empty, not a visible colour.
            /// </summary>
            private Color bkColor;
            /// <summary>
            /// Restrictions and their hints are kept in two separate dictionaries. A key present in
            /// one is not guaranteed to exist in the other.
            /// </summary>
            private Dictionary<string, double[,]> limitRestrictions;
            private Dictionary<string, string> limitRestrictionsHints;

            /// <summary>
            /// The name of the background bitmap
            /// </summary>
            public string FileName {
                get { return fileName; }
                set { fileName = value; }
            }

            /// <summary>
            /// The title of the limit drawing
            /// </summary>
            public string Title {
                get { return title; }
                set { title = value; }
            }

            /// <summary>
            /// A condition i.e. for ambient air limits (opmode 0)
            /// </summary>
            public string Condition {
                get { return condition; }
                set { condition = value; }
            }

            /// <summary>
            /// The minimum ambient air condition (opmode 0)
            /// </summary>
            public double T0min {
                get { return t0min; }
                set { t0min = value; }
            }

            /// <summary>
            /// The maximum ambient air condition (opmode 0)
            /// </summary>
            public double T0max {
                get { return t0max; }
                set { t0max = value; }
            }

            /// <summary>
            /// The minimum condensing temperature / GCE outlet (opmode 1 and 2)
            /// </summary>
            public double TCmin {
                get { return tcmin; }
                set { tcmin = value; }
            }

            /// <summary>
            /// The maximum condensing temperature / GCE outlet (opmode 1 and 2)
            /// </summary>
            public double TCmax {
                get { return tcmax; }
                set { tcmax = value; }
            }

            /// <summary>
            /// The operation mode (type of limit picture)
            /// </summary>
            public string Opmode {
                get { return opmode; }
                set { opmode = value; }
            }

            /// <summary>
            /// The modification / class of the limit
            /// </summary>
            public string LimitClass {
                get { return limitClass; }
                set { limitClass = value; }
            }

            /// <summary>
            /// The number of cylinders
            /// </summary>
            public int CR {
                get { return cr; }
                set { cr = value; }
            }

            /// <summary>
            /// The CR step, where applicable
            /// </summary>
            public int CRStep {
                get { return crStep; }
                set { crStep = value; }
            }

            /// <summary>
            /// Produkt user group information
            /// </summary>
            public string UserGrp {
                get { return userGroup; }
                set { userGroup = value; }
            }

            /// <summary>
            /// Holds the information for the legend of this limit
            /// </summary>
            public Dictionary<int, string> LegendList {
                get { return legendlist; }
                set { legendlist = value; }
            }
            
            /// <summary>
            /// Holds the legend list information from IP units
            /// </summary>
            public List<legendinfo> LegendList_tmp {
                get { return legendlist_tmp; }
                set { legendlist_tmp = value; }
            }
            
            /// <summary>
            /// Holds the legend list information from IP units with fix units
            /// </summary>
            public List<legendinfo> LegendList_tmp2 {
                get { return legendlist_tmp2; }
                set { legendlist_tmp2 = value; }
            }
            
            /// <summary>
            /// The back ground color
            /// </summary>
            public Color BkColor {
                get { return bkColor; }
                set { bkColor = value; }
            }

            /// <summary>
            /// The restrictions of the limits
            /// </summary>
            public Dictionary<string, double[,]> LimitRestrictions {
                get { return limitRestrictions; }
                set { limitRestrictions = value; }
            }

            /// <summary>
            /// Holds the hints for the limit restrictions
            /// </summary>
            public Dictionary<string, string> LimitRestrictionsHints {
                get { return limitRestrictionsHints; }
                set { limitRestrictionsHints = value; }
            }
        }

        /// <summary>
        /// Starts empty, and Data exposes it without a setter. Because limit is a struct, entries
        /// are changed by replacing the element.
        /// </summary>
        private List<limit> data = new List<limit>();
        /// <summary>
        /// Starts empty, but the LegInfo setter may replace it, including with null.
        /// </summary>
        private List<legendinfo> legInfo = new List<legendinfo>();
        
        /// <summary>
        /// Grid values for the two axes: Temp0 for y and TempC for x. Their lengths are independent
        /// of each other and of Width and Height.
        /// </summary>
        private List<double> temp0 = new List<double>();
        private List<double> tempC = new List<double>();

        /// <summary>
        /// The width of the drawing
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// The height of the drawing
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// The ambient drawing grid (y axis)
        /// </summary>
        public List<double> Temp0 {
            get { return temp0; }
            set { temp0 = value; }
        }

        /// <summary>
        /// The condenser drawing grid (x axis)
        /// </summary>
        public List<double> TempC {
            get { return tempC; }
            set { tempC = value; }
        }

        /// <summary>
        /// The list of limit curves
        /// </summary>
        public List<limit> Data {
            get { return data; }
        }

        /// <summary>
        /// The default limit curve (0..n)
        /// </summary>
        public int DefDataItem { get; set; }

        /// <summary>
        /// Get or set the legend info
        /// </summary>
        public List<legendinfo> LegInfo {
            get { return legInfo; }
            set { legInfo = value; }
        }
    }
}
