/*
 * Builds a layered picture from a line-based text configuration and renders it into a bitmap of a
 * requested size. Configure parses each line into named images, text boxes, integer variables,
 * expression trees and show conditions, all held in the instance's dictionaries, and computes
 * FullSize from the image rectangles. AddExpression tokenizes each expression, ExEndExpression
 * groups the tokens by brackets, and TransformExpression binds them by operator precedence; the
 * resulting nodes call back into GetVariableOrExpression when evaluated. After Configure, callers
 * may change values through SetVariable and SetText. CreateImage then evaluates the conditions,
 * hides items whose condition is zero, and draws the images with the text boxes on top.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace GalreVel
{
    /// <summary>
    /// Shows a dynamic picture with text and image data.
    /// </summary>
    public class DynamicPicture
    {
        /// <summary>
        /// Gets the size of the full bounding box for the picture.
        /// </summary>
        /// <value>
        /// The size of the full.
        /// </value>
        public Rectangle FullSize { get; protected set; }
        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        /// <value>
        /// The color of the background.
        /// </value>
        public Color BackgroundColor { get; set; } = Color.White;
        /// <summary>
        /// Gets or sets the color of the text background.
        /// </summary>
        /// <value>
        /// The color of the text background.
        /// </value>
        public Color TextBackgroundColor { get; set; } = Color.WhiteSmoke;

        /// <summary>
        /// Gets the images.
        /// </summary>
        /// <value>
        /// The images.
        /// </value>
        protected Dictionary<string, PictureInfo> Images { get; } = new Dictionary<string, PictureInfo>();
        /// <summary>
        /// Gets the texts.
        /// </summary>
        /// <value>
        /// The texts.
        /// </value>
        protected Dictionary<string, TextBoxInfo> Textboxes { get; } = new Dictionary<string, TextBoxInfo>();
        /// <summary>
        /// Gets the variables.
        /// </summary>
        /// <value>
        /// The variables.
        /// </value>
        protected Dictionary<string, int> Variables { get; } = new Dictionary<string, int>();
        /// <summary>
        /// Gets the expressions.
        /// </summary>
        /// <value>
        /// The expressions.
        /// </value>
        protected Dictionary<string, ExpressionValue> Expressions { get; } = new Dictionary<string, ExpressionValue>();
        /// <summary>
        /// Gets the show me.
        /// </summary>
        /// <value>
        /// The show me.
        /// </value>
        protected Dictionary<string, string> ShowMe { get; } = new Dictionary<string, string>();
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicPicture"/> class.
        /// </summary>
        public DynamicPicture()
        {
        }
        /// <summary>
        /// Creates the image.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="keepAspectRatio">The keep aspect ratio.</param>
        /// <returns></returns>
        public Bitmap CreateImage(int width, int height, bool keepAspectRatio = true)
        {
            // Names of images and text boxes whose show condition evaluates to zero; these are
            // skipped while drawing.
            List<string> hideList = new List<string>();

            // With the aspect ratio kept, one requested dimension is zeroed so it can be derived
            // from the other below, and the side kept is the one that makes the image fit inside
            // the requested box. For FullSize 400x200 (ratio 2) and a request of 300x100 (ratio
            // 3), width is zeroed and later becomes 400*100/200 = 200, giving 200x100.
            if (keepAspectRatio && width > 0 && height > 0)
            {
                if (((float)width / (float)height) > ((float)FullSize.Width / (float)FullSize.Height))
                {
                    width = 0;
                }
                else
                {
                    height = 0;
                }
            }

            // Every expression is evaluated once before drawing and the values are discarded. This
            // loop lies outside the try block, so an exception here, such as an integer division
            // by zero, leaves CreateImage without returning a bitmap.
            foreach (KeyValuePair<string, ExpressionValue> kvp in this.Expressions)
            {
                kvp.Value.Evaluate(this);
            }

            // Each ShowMe entry maps an item name to the name of a variable or expression, and a
            // value of zero hides the item. A condition name that is neither a variable nor an
            // expression leaves the item visible.
            foreach (KeyValuePair<string, string> kvp in this.ShowMe)
            {
                bool show = false;

                if (Variables.ContainsKey(kvp.Value))
                {
                    show = (Variables[kvp.Value] == 0);
                }
                else if (Expressions.ContainsKey(kvp.Value))
                {
                    show = (Expressions[kvp.Value].Evaluate(this) == 0);
                }

                if (show) hideList.Add(kvp.Key);
            }

            bool needZoom = false;

            Bitmap result;
            // Full size is used when both dimensions are zero or negative, or when they match
            // FullSize exactly. Otherwise a non-positive side is derived from the other with
            // integer division, keeping FullSize's proportions.
            if ((width <= 0 && height <= 0) || (width == FullSize.Width && height == FullSize.Height))
            {
                result = new Bitmap(this.FullSize.Width, this.FullSize.Height);
            }
            else
            {
                if (width <= 0)
                {
                    width = FullSize.Width * height / FullSize.Height;
                }
                else if (height <= 0)
                {
                    height = FullSize.Height * width / FullSize.Width;
                }

                result = new Bitmap(width, height);
                // Scaling is needed only when the final size differs from FullSize in either
                // dimension.
                needZoom = ((width != FullSize.Width) || (height != FullSize.Height));
            }

            // Any exception while drawing is swallowed, so the bitmap is returned with whatever
            // was painted before the failure, for example when an image failed to load and its
            // Image is null.
            try
            {
                using (Graphics gfx = Graphics.FromImage(result))
                {
                    gfx.PageUnit = GraphicsUnit.Pixel;

                    using (Brush bgBrush = new SolidBrush(BackgroundColor))
                    {
                        gfx.FillRectangle(bgBrush, new Rectangle(0, 0, result.Width, result.Height));
                    }

                    // Configure always includes the point (0,0) in FullSize, so its origin can be
                    // negative, and the drawing is shifted by the negative of that origin.
                    if (FullSize.X != 0 || FullSize.Y != 0)
                    {
                        gfx.TranslateTransform(-FullSize.X, -FullSize.Y);
                    }

                    // The scale factors map FullSize onto the final bitmap; when the aspect ratio
                    // is kept they are equal up to integer rounding.
                    if (needZoom)
                    {
                        float scaleX = (float)width / (float)FullSize.Width;
                        float scaleY = (float)height / (float)FullSize.Height;
                        gfx.ScaleTransform(scaleX, scaleY);
                    }

                    // Images are drawn before any text, so text boxes always lie on top of images,
                    // and an image drawn later covers earlier ones where they overlap.
                    foreach (KeyValuePair<string, PictureInfo> kvp in this.Images)
                    {
                        if (!hideList.Contains(kvp.Key))
                        {
                            gfx.DrawImage(kvp.Value.Image, kvp.Value.Location);
                        }
                    }

                    using (Brush textBrush = new SolidBrush(Color.Black))
                    {
                        using (Brush boxBrush = new SolidBrush(TextBackgroundColor))
                        {
                            // Text is centred horizontally and vertically within each box's bounds
                            // and is not trimmed.
                            StringFormat strFormat = new StringFormat();
                            strFormat.Alignment = StringAlignment.Center;
                            strFormat.LineAlignment = StringAlignment.Center;
                            strFormat.Trimming = StringTrimming.None;

                            foreach (KeyValuePair<string, TextBoxInfo> kvp in this.Textboxes)
                            {
                                // Boxes with null, empty or whitespace-only text are skipped
                                // entirely, including their background fill.
                                if (!string.IsNullOrWhiteSpace(kvp.Value.Text))
                                {
                                    if (!hideList.Contains(kvp.Key))
                                    {
                                        // The font starts with an em height equal to the box
                                        // height in pixels. If the measured text is wider than the
                                        // box, the size is scaled by box width over measured
                                        // width: for a 100x20 box whose text measures 150 pixels
                                        // wide, the new size is 20*100/150, about 13.3 pixels.
                                        Font font = new Font(FontFamily.GenericSansSerif, (float)kvp.Value.Bounds.Height, GraphicsUnit.Pixel);
                                        SizeF currSize = gfx.MeasureString(kvp.Value.Text, font);
                                        if (currSize.Width > kvp.Value.Bounds.Width)
                                        {
                                            font.Dispose();
                                            font = new Font(FontFamily.GenericSansSerif, kvp.Value.Bounds.Height * (float)kvp.Value.Bounds.Width / currSize.Width, GraphicsUnit.Pixel);
                                            currSize = gfx.MeasureString(kvp.Value.Text, font);
                                        }
                                        // The box background is filled first so the text draws
                                        // over it.
                                        gfx.FillRectangle(boxBrush, kvp.Value.Bounds);
                                        gfx.DrawString(kvp.Value.Text, font, textBrush, kvp.Value.Bounds, strFormat);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }
        /// <summary>
        /// Configures the specified configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="imageFolder">The image folder.</param>
        public void Configure(string configuration, string imageFolder)
        {
            // Configure rebuilds all state from scratch, so values set earlier through SetVariable
            // or SetText are lost.
            char[] Semicolon = { ';' };
            Images.Clear();
            Textboxes.Clear();
            Variables.Clear();
            Expressions.Clear();
            ShowMe.Clear();

            // Each non-empty line is a record of fields separated by semicolons and led by a
            // keyword: img, txt, var, expr or show. Lines with any other keyword are ignored.
            StringReader sr = new StringReader(configuration);
            string line;
            while (null != (line = sr.ReadLine()))
            {
                line = line.Trim();
                if (!string.IsNullOrEmpty(line))
                {
                    string[] parts = line.Split(Semicolon);
                    switch (parts[0].TrimEnd())
                    {
                        case "img": AddImage(parts, imageFolder); break;
                        case "txt": AddTextbox(parts); break;
                        case "var": AddVariable(parts); break;
                        case "expr": AddExpression(parts); break;
                        case "show": AddShowMe(parts); break;
                    }
                }
            }

            // FullSize starts as an empty rectangle at the origin, so the union always contains
            // (0,0). A single image at (50,50) of size 100x100 yields FullSize (0,0,150,150). With
            // no images, FullSize stays empty.
            this.FullSize = new Rectangle();
            foreach (KeyValuePair<string, PictureInfo> kvp in this.Images)
            {
                Rectangle r = new Rectangle(kvp.Value.Location, kvp.Value.Image.Size);
                FullSize = Rectangle.Union(FullSize, r);
            }
        }
        /// <summary>
        /// Adds to the show me list.
        /// </summary>
        /// <param name="parts">The configured parts.</param>
        private void AddShowMe(string[] parts)
        {
            // Format: show;item;condition. A later line for the same item replaces the earlier
            // condition.
            string name = parts[1].Trim();
            string condition = parts[2].Trim();

            ShowMe[name] = condition;
        }
        /// <summary>
        /// Adds to the expression list.
        /// </summary>
        /// <param name="parts">The configured parts.</param>
        private void AddExpression(string[] parts)
        {
            // Format: expr;name;expression, and only the third field is read. The expression is
            // scanned one character at a time into a flat token list, which ExEndExpression then
            // turns into a tree.
            ExpressionValue result;
            string name = parts[1].Trim();
            StringReader inputString = new StringReader(parts[2]);
            StringBuilder sb = new StringBuilder();
            List<int> readValues = new List<int>();
            List<ExpressionValue> stack = new List<ExpressionValue>();

            while (true)
            {
                int rd = inputString.Read();
                if (rd < 0)
                {
                    break;
                }

                char ch = (char)rd;
                // Every operator is one character, so two-character operators such as "<=", ">="
                // and "!=" arrive as two tokens and are merged in TransformExpression. Characters
                // that match no case and are neither digits nor letters, such as spaces, are
                // skipped.
                switch (ch)
                {
                    case '+':
                        stack.Add(new Arithmetic(ArithmeticOperator.Add));
                        break;
                    case '-':
                        stack.Add(new Arithmetic(ArithmeticOperator.Sub));
                        break;
                    case '*':
                        stack.Add(new Arithmetic(ArithmeticOperator.Mul));
                        break;
                    case '/':
                        stack.Add(new Arithmetic(ArithmeticOperator.Div));
                        break;
                    case '%':
                        stack.Add(new Arithmetic(ArithmeticOperator.Mod));
                        break;
                    case '>':
                        stack.Add(new Compare(CompareOperator.Greater));
                        break;
                    case '=':
                        stack.Add(new Compare(CompareOperator.Equal));
                        break;
                    case '<':
                        stack.Add(new Compare(CompareOperator.Less));
                        break;
                    case '&':
                        stack.Add(new Logic(LogicOperator.AND));
                        break;
                    case '|':
                        stack.Add(new Logic(LogicOperator.OR));
                        break;
                    case '^':
                        stack.Add(new Logic(LogicOperator.XOR));
                        break;
                    case '!':
                        stack.Add(new Negate());
                        break;
                    case '(':
                        stack.Add(new OpenBracket());
                        break;
                    case ')':
                        stack.Add(new CloseBracket());
                        break;
                    // A '?' starts a value list: characters up to the next '[' are skipped, then
                    // integers are read until ']' or the end of input. For "?[1, -2,3]" the list
                    // holds 1, -2 and 3. If no '[' follows, the list is empty.
                    case '?':
                        readValues.Clear();
                        do
                        {
                            rd = inputString.Read();
                            if (rd < 0) break;
                            ch = (char)rd;
                        } while (ch != '[');
                        do
                        {
                            int val;
                            bool ok;
                            rd = ReadInteger(inputString, out val, out ok);
                            if (ok)
                            {
                                readValues.Add(val);
                            }
                            // ReadInteger returns the character that ended the number, already
                            // consumed, so a ']' directly after a digit still ends this loop.
                            ch = (char)rd;
                        } while (rd >= 0 && ch != ']');
                        
                        stack.Add(new ValueList(readValues));
                        break;
                    default:
                        // A run of digits becomes a constant; a '-' before it is always a separate
                        // subtraction token. Peek returns -1 at the end of input, which cast to
                        // char is not a digit, so the loop stops there. A run too large for int
                        // parses as 0.
                        if (char.IsDigit(ch))
                        {
                            sb.Clear();
                            sb.Append(ch);
                            while (char.IsDigit((char)inputString.Peek()))
                            {
                                sb.Append((char)inputString.Read());
                            }

                            int value;
                            int.TryParse(sb.ToString(), out value);
                            stack.Add(new ConstantValue(value));
                        }
                        else if (char.IsLetter(ch))
                        {
                            sb.Clear();
                            sb.Append(ch);
                            while (IsIdentifierChar((char)inputString.Peek()))
                            {
                                sb.Append((char)inputString.Read());
                            }
                            string varName = sb.ToString();
                            stack.Add(new ReadVariable(varName));
                        }
                        break;
                }
            }

            // A null result, as from an empty expression, leaves any existing expression of that
            // name untouched; otherwise the new tree replaces it.
            result = ExEndExpression(stack);
            if (null != result)
            {
                result.Dump();

                if (Expressions.ContainsKey(name))
                    Expressions[name] = result;
                else
                    Expressions.Add(name, result);
            }
        }
        /// <summary>
        /// Determines whether the character is ok for the name of a variable
        /// </summary>
        /// <param name="v">The v.</param>
        /// <returns>
        ///   <c>true</c> if the specified v is identifier char; otherwise, <c>false</c>.
        /// </returns>
        private bool IsIdentifierChar(char v)
        {
            return char.IsLetterOrDigit(v) || (v == '_');
        }
        /// <summary>
        /// Reads an integer - uses textreader.
        /// </summary>
        /// <param name="rd">The rd.</param>
        /// <param name="value">The value.</param>
        /// <param name="ok">The ok.</param>
        /// <returns>
        /// next char in stream
        /// </returns>
        private int ReadInteger(StringReader rd, out int value, out bool ok)
        {
            // Leading whitespace and commas are skipped, and a sign is accepted only before any
            // digit. The number ends at the first whitespace or comma after it, or at any other
            // character. For input " -12,3" the first call returns ',' with value -12, and the
            // next call returns -1 (end of input) with value 3.
            StringBuilder sb = new StringBuilder();
            int result;

            while (true)
            {
                result = rd.Read();
                if (result < 0) break;

                char ch = (char)result;
                if (char.IsDigit(ch))
                {
                    sb.Append(ch);
                }
                else if (sb.Length == 0 && (ch == '-' || ch == '+'))
                {
                    sb.Append(ch);
                }
                else if (!char.IsWhiteSpace(ch) && ch != ',')
                {
                    break;
                }
                else if (sb.Length != 0)
                {
                    break;
                }
            }

            // ok is false when no digits were read, when only a sign was read, or on overflow, and
            // value is then 0.
            ok = int.TryParse(sb.ToString(), out value);

            return result;
        }
        /// <summary>
        /// Ends the expression.
        /// </summary>
        /// <param name="stack">The stack.</param>
        /// <returns></returns>
        private ExpressionValue ExEndExpression(List<ExpressionValue> stack)
        {
            // Each tuple holds the token index of an open bracket and of its matching close
            // bracket, or -1 while unmatched. A close bracket pairs with the most recent open
            // bracket that is still unmatched.
            List<Tuple<int, int>> sublist = new List<Tuple<int, int>>();
            List<ExpressionValue> bracketStack = new List<ExpressionValue>();

            for (int i = 0; i < stack.Count; i++)
            {
                var st = stack[i];
                if (st is OpenBracket)
                {
                    sublist.Add(new Tuple<int, int>(i, -1));
                }
                else if (st is CloseBracket)
                {
                    for (int j = sublist.Count - 1; j >= 0; j--)
                    {
                        if (sublist[j].Item2 < 0)
                        {
                            sublist[j] = new Tuple<int, int>(sublist[j].Item1, i);
                            break;
                        }
                    }
                }
            }

            // Pairs are collapsed from the last-opened to the first, so inner pairs, which open
            // later, are reduced before the pairs around them. Each pair's inner non-null tokens
            // become one node in the open bracket's slot, and the rest of the span is nulled. For
            // "(1+(2*3))" the inner pair becomes a multiplication node first, and the outer pair
            // then sees 1, + and that node. An unmatched open bracket becomes null and disappears.
            if (sublist.Count > 0)
            {
                for (int i = sublist.Count - 1; i >= 0; i--)
                {
                    for (int j = sublist[i].Item1 + 1; j < sublist[i].Item2; j++)
                    {
                        if (null != stack[j])
                        {
                            bracketStack.Add(stack[j]);
                        }
                    }
                    stack[sublist[i].Item1] = TransformExpression(bracketStack);
                    for (int j = sublist[i].Item1 + 1; j <= sublist[i].Item2; j++)
                    {
                        stack[j] = null;
                    }
                    bracketStack.Clear();
                }
            }

            // The tokens left outside brackets are compacted and transformed into the final tree.
            for (int i = 0; i < stack.Count; i++)
            {
                if (null != stack[i])
                {
                    bracketStack.Add(stack[i]);
                }
            }

            return TransformExpression(bracketStack);
        }
        /// <summary>
        /// Transforms the expression. (Combine and Validate levels)
        /// </summary>
        /// <param name="sublist">The sublist.</param>
        /// <returns></returns>
        private ExpressionValue TransformExpression(List<ExpressionValue> sublist)
        {
            // Passes run in a fixed order that sets precedence: merge two-character comparisons,
            // attach value lists, apply unary '!', then '*', '/' and '%', then '+' and '-', then
            // comparisons, then '&', '|' and '^'. Each binary pass links an operator at index i to
            // its neighbours, removes them and keeps i. For "a+b*2>3&c" the list shrinks to a, +,
            // (b*2), then to the comparison, then to a single AND node.
            ExpressionValue result = null;

            if (sublist.Count > 0)
            {
                for (var i = 1; i < sublist.Count; i++)
                {
                    if (sublist[i] is Compare)
                    {
                        Compare cmp1 = sublist[i] as Compare;
                        // An Equal token merges with a preceding '!' into UnEqual, or with a
                        // preceding '<' or '>' into LessOrEqual or GreaterOrEqual, and the
                        // consumed token is removed.
                        if (cmp1.Operator == CompareOperator.Equal)
                        {
                            if (sublist[i - 1] is Negate)
                            {
                                cmp1.Operator = CompareOperator.UnEqual;
                                sublist.RemoveAt(i - 1);
                            }
                            if (sublist[i - 1] is Compare)
                            {
                                Compare cmp = sublist[i - 1] as Compare;
                                if (cmp.Operator == CompareOperator.Less)
                                {
                                    cmp1.Operator = CompareOperator.LessOrEqual;
                                    sublist.RemoveAt(i - 1);
                                }
                                if (cmp.Operator == CompareOperator.Greater)
                                {
                                    cmp1.Operator = CompareOperator.GreaterOrEqual;
                                    sublist.RemoveAt(i - 1);
                                }
                            }
                        }
                    }
                }

                // A value list takes the token just before it as its Right operand, which is then
                // removed. i is not advanced because the list has moved into slot i-1.
                for (int i = 1; i < sublist.Count; )
                {
                    if (sublist[i] is ValueList)
                    {
                        ValueList vl = sublist[i] as ValueList;
                        vl.Right = sublist[i - 1];
                        sublist.RemoveAt(i - 1);
                    }
                    else
                    {
                        i++;
                    }
                }

                // Negations bind from right to left, so in "!!a" a is first wrapped by the inner
                // Negate, which then becomes the operand of the outer one.
                for (int i = sublist.Count - 2; i >= 0; i--)
                {
                    if (sublist[i] is Negate)
                    {
                        (sublist[i] as Negate).Right = sublist[i + 1];
                        sublist.RemoveAt(i + 1);
                    }
                }

                // After binding, the new node sits at i-1 and the next operator moves to i, so
                // operators of one level bind left to right: "a*b*c" becomes ((a*b)*c).
                for (int i = 1; i < sublist.Count - 1; )
                {
                    if (sublist[i] is Arithmetic)
                    {
                        Arithmetic ar1 = sublist[i] as Arithmetic;
                        if (ar1.Operator == ArithmeticOperator.Mul ||
                            ar1.Operator == ArithmeticOperator.Div ||
                            ar1.Operator == ArithmeticOperator.Mod)
                        {
                            ar1.Left = sublist[i - 1];
                            ar1.Right = sublist[i + 1];
                            sublist.RemoveAt(i + 1);
                            sublist.RemoveAt(i - 1);
                            continue;
                        }
                    }
                    i++;
                }

                for (int i = 1; i < sublist.Count - 1; )
                {
                    if (sublist[i] is Arithmetic)
                    {
                        Arithmetic ar1 = sublist[i] as Arithmetic;
                        if (ar1.Operator == ArithmeticOperator.Add ||
                            ar1.Operator == ArithmeticOperator.Sub)
                        {
                            ar1.Left = sublist[i - 1];
                            ar1.Right = sublist[i + 1];
                            sublist.RemoveAt(i + 1);
                            sublist.RemoveAt(i - 1);
                            continue;
                        }
                    }
                    i++;
                }

                // Comparisons and logic operators bind whatever their operator value, each level
                // left to right.
                for (int i = 1; i < sublist.Count - 1; )
                {
                    if (sublist[i] is Compare)
                    {
                        Compare cmp = sublist[i] as Compare;
                        cmp.Left = sublist[i - 1];
                        cmp.Right = sublist[i + 1];
                        sublist.RemoveAt(i + 1);
                        sublist.RemoveAt(i - 1);
                    }
                    else
                    {
                        i++;
                    }
                }

                for (int i = 1; i < sublist.Count - 1; )
                {
                    if (sublist[i] is Logic)
                    {
                        Logic logic = sublist[i] as Logic;
                        logic.Left = sublist[i - 1];
                        logic.Right = sublist[i + 1];
                        sublist.RemoveAt(i + 1);
                        sublist.RemoveAt(i - 1);
                    }
                    else
                    {
                        i++;
                    }
                }

                // Only the first remaining node is returned. With well-formed input the passes
                // have reduced the list to one node, and any leftover tokens are dropped.
                result = sublist[0];
            }

            return result;
        }
        /// <summary>
        /// Adds a new picture to the list.
        /// </summary>
        /// <param name="parts">The configured parts.</param>
        private void AddImage(string[] parts, string imageFolder)
        {
            int x, y;
            string name = parts[1].Trim();
            // Format: img;name;x;y;file[;colour]. The file name is combined with imageFolder, and
            // an unparsable x or y becomes 0. PictureInfo swallows load errors, so a missing file
            // leaves Image null.
            string imgName = Path.Combine(imageFolder, parts[4].Trim());
            int.TryParse(parts[2], out x);
            int.TryParse(parts[3], out y);

            Images[name] = new PictureInfo(new Point(x, y), imgName);

            // The transparency colour is read only when exactly six fields are present, as hex
            // with an optional 0x prefix. Color.FromArgb takes the top byte as alpha, so
            // "0xFF00FF00" is opaque green while six digits give alpha zero. The colour applies
            // only when the loaded image is a Bitmap.
            if (parts.Length == 6)
            {
                int color;
                string stColor = parts[5].Trim().ToLower();
                if (stColor.StartsWith("0x")) stColor = stColor.Substring(2);

                if (int.TryParse(stColor, System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.CurrentCulture, out color))
                {
                    Color c = Color.FromArgb(color);
                    Bitmap b = Images[name].Image as Bitmap;
                    if (null != b)
                    {
                        b.MakeTransparent(c);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a new text box to the list.
        /// </summary>
        /// <param name="parts">The parts.</param>
        private void AddTextbox(string[] parts)
        {
            int x, y, width, height;
            string name = parts[1].Trim();
            int.TryParse(parts[2], out x);
            int.TryParse(parts[3], out y);
            int.TryParse(parts[4], out width);
            int.TryParse(parts[5], out height);

            // Fields from the seventh on are joined back with ';', so the text may itself contain
            // semicolons: "txt;t1;10;20;100;30;a;b" gives bounds (10,20,100,30) and text "a;b".
            StringBuilder sb = new StringBuilder();
            for (int i = 6; i < parts.Length; i++)
            {
                if (sb.Length > 0) sb.Append(';');
                sb.Append(parts[i]);
            }

            Textboxes[name] = new TextBoxInfo(new Rectangle(x, y, width, height), sb.ToString().Trim());
        }
        /// <summary>
        /// Adds a new variable to the list.
        /// </summary>
        /// <param name="parts">The parts.</param>
        private void AddVariable(string[] parts)
        {
            // Format: var;name[;value]. The value is read only when exactly three fields are
            // present; otherwise, or when the value is unparsable, the variable starts at 0.
            string name = parts[1].Trim();
            int value = 0;
            if (parts.Length == 3)
            {
                int.TryParse(parts[2], out value);
            }
            Variables[name] = value;
        }
        /// <summary>
        /// Sets the value of a variable.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void SetVariable(string name, int value)
        {
            // Unknown names are ignored, so only Configure can declare variables. Call this after
            // Configure, which clears them.
            if (Variables.ContainsKey(name))
            {
                Variables[name] = value;
            }
        }
        /// <summary>
        /// Sets the text of a text box.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="text">The text.</param>
        public void SetText(string name, string text)
        {
            // As with SetVariable, only text boxes created by Configure can be changed. Null or
            // whitespace text makes CreateImage skip the box.
            if (Textboxes.ContainsKey(name))
            {
                Textboxes[name].Text = text;
            }
        }
        /// <summary>
        /// Gets the value of a variable or expression 
        /// Note: First tries to find variable, then expression, returns 0 if both not exist
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public int GetVariableOrExpression(string name)
        {
            int result = 0;
            // Variables win over expressions of the same name. Expressions are re-evaluated on
            // every call and may refer to others through ReadVariable, so an expression must not
            // refer back to itself, directly or through others, or evaluation recurses without
            // end.
            if (Variables.ContainsKey(name))
            {
                result = Variables[name];
            }
            else if (Expressions.ContainsKey(name))
            {
                result = Expressions[name].Evaluate(this);
            }

            return result;
        }
    }
}
