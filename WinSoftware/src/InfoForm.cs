/*
 * Shows HTML text or a web address. Outside Mono it uses a WebBrowser that fills the window. Under
 * Mono a URL becomes a link that is handed to Process.Start on click, and HTML text is reduced to
 * plain text by HtmlToText and shown read-only.
 */
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WinSoftware
{
    /// <summary>
    /// Shows a help text (HTML) or a web page. Mono's WebBrowser draws nothing, so there the text is shown without its markup.
    /// </summary>
    public class InfoForm : Form
    {
        public InfoForm(string text, bool isUrl)
        {
            Text = "TORDALIO";
            Size = new Size(760, 560);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            if (Type.GetType("Mono.Runtime") == null)
            {
                WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };
                Controls.Add(browser);
                if (isUrl)
                {
                    browser.Navigate(text);
                }
                else
                {
                    browser.DocumentText = text;
                }
            }
            else if (isUrl)
            {
                LinkLabel link = new LinkLabel { Dock = DockStyle.Fill, Text = text, TextAlign = ContentAlignment.MiddleCenter };
                link.LinkClicked += (s, e) => System.Diagnostics.Process.Start(text);
                Controls.Add(link);
            }
            else
            {
                Controls.Add(new TextBox
                {
                    Dock = DockStyle.Fill,
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Vertical,
                    BackColor = SystemColors.Window,
                    Text = HtmlToText(text)
                });
            }
        }

        /// <summary>Plain text of an HTML fragment: block tags become line breaks, other tags and styles are dropped.</summary>
        internal static string HtmlToText(string html)
        {
            // Style, script and title elements are removed together with their contents.
            // Singleline lets .*? span lines, and \1 requires the matching closing tag. Null input
            // counts as empty.
            string s = Regex.Replace(html ?? "", @"<(style|script|title)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // Whitespace collapses before the block tags add \r\n, so only tags decide where lines
            // break.
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<(br|/p|/div|/h\d|/li|/tr)[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            // For example, <li>A</li><li>B</li> becomes "- A\r\n- B\r\n" before the final Trim.
            s = Regex.Replace(s, @"<li[^>]*>", "- ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]+>", "");
            // Entities are decoded last, so an encoded < in the text is not stripped as a tag by
            // the patterns above.
            return WebUtility.HtmlDecode(s).Trim();
        }
    }
}
