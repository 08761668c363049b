/*
 * Holds settings for generating a document: include flags, a title, three header lines and
 * auto-open flags. The constructor copies the header lines from the given global options and sets
 * the title and flags, leaving the include flags at their defaults.
 */
namespace WinSoftware
{
    public class DocuOptions
    {
        public bool includeProjOvw;
        public bool includeTitle;
        public bool includeTechData;
        public bool includeAccessories;
        public bool includeLOT;

        public string title = "";

        public string hdr1 = "";
        public string hdr2 = "";
        public string hdr3 = "";

        /// <summary>
        /// This is the only include flag that starts true; the others stay false.
        /// </summary>
        public bool includeResult = true;

        public bool autoOpen;

        public bool showAutoOpen;
        public bool showLOT;

        public DocuOptions(Tordalio.GlobalOptions options, string title, bool autoOpen = true, bool showAutoOpen = true, bool showLOT = false)
        {
            hdr1 = options.OutputHeadLine1;
            hdr2 = options.OutputHeadLine2;
            hdr3 = options.OutputHeadLine3;

            this.title = title;

            this.autoOpen = autoOpen;
            this.showAutoOpen = showAutoOpen;
            this.showLOT = showLOT;
        }
    }
}
