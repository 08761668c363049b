using System;
using System.Drawing;

namespace GalreVel
{
    /// <summary>
    /// Stored data about an image.
    /// </summary>
    public class PictureInfo
    {
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public Image Image { get; set; }
        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        public Point Location { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PictureInfo"/> class.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="image">The image.</param>
        public PictureInfo(Point location, Image image)
        {
            Location = location;
            Image = image;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PictureInfo"/> class.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="imagePath">The image path.</param>
        public PictureInfo(Point location, string imagePath)
        {
            Location = location;
            // A null path or a missing or unreadable file is swallowed and leaves Image null, so
            // callers must check Image before drawing.
            try
            {
                // Backslashes become the platform separator so stored Windows-style paths also
                // resolve on other systems.
                Image = Image.FromFile(imagePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            }
            catch (Exception)
            {
            }
        }
    }
}
