using System.Drawing;

namespace GalreVel
{
    /// <summary>
    /// Stored data about a text box.
    /// </summary>
    public class TextBoxInfo
    {
        /// <summary>
        /// Gets or sets the bounds (size, location).
        /// </summary>
        /// <value>
        /// The bounds.
        /// </value>
        public Rectangle Bounds { get; set; }
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxInfo"/> class.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <param name="text">The text.</param>
        public TextBoxInfo(Rectangle bounds, string text)
        {
            // Rectangle is a struct, so the bounds are stored as a copy.
            Bounds = bounds;
            Text = text;
        }
    }
}
