using System;

namespace GalreVel
{
    /// <summary>
    /// A text shown in a limit diagram at a data position, drawn with a text style.
    /// </summary>
    [Serializable]
    public class HintData
    {
        /// <summary>
        /// Key into LimitDiagramStyle.Texts; an undefined number draws as black 11 pixel text.
        /// </summary>
        public int Style { get; set; }
        public string Text { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}
