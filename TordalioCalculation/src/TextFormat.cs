/*
 * Plain holder for a style name, a bold flag and MigraDoc foreground and background colours; it
 * has no behaviour of its own.
 */
namespace Tordalio
{
    internal class TextFormat
    {
        public  string                              Style       { get; set; }
        public  bool                                Bold        { get; set; }
        public  MigraDocCore.DocumentObjectModel.Color  ForeColor   { get; set; }
        public  MigraDocCore.DocumentObjectModel.Color  BackColor   { get; set; }


        public              TextFormat()
        {
        }
    }
}
