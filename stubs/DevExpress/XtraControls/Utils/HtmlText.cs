// Stand-in for the DevExpress controls: the small HTML-like text markup (<b>, <i>, <u>, <br>, <size=>, <color=>,
// <backcolor=>, <link=>) that captions and items carry, measured and drawn with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Utils
{
    /// <summary>
    /// One drawn link: the area it covers and the value of its link tag.
    /// </summary>
    internal class HtmlLinkArea
    {
        public Rectangle Bounds;
        public string Link;
    }

    internal static class HtmlText
    {
        private static readonly Regex TagRegex = new Regex(@"<(/?)([a-zA-Z]+)\s*(?:=\s*([^>]*))?>", RegexOptions.Compiled);

        private class Style
        {
            public bool Bold, Italic, Underline;
            public float Size;
            public Color Color = Color.Empty;
            public Color BackColor = Color.Empty;
            public string Link;

            public Style Clone()
            {
                return (Style)MemberwiseClone();
            }
        }

        private class Fragment
        {
            public string Text;
            public Style Style;
            public Font Font;
            public float X, Width;
        }

        private class Line
        {
            public readonly List<Fragment> Fragments = new List<Fragment>();
            public float Width, Height;
        }

        public static SizeF Measure(Graphics g, string text, Font font, float maxWidth, bool html)
        {
            Dictionary<string, Font> fonts = new Dictionary<string, Font>();
            try
            {
                List<Line> lines = Layout(g, text, font, Color.Empty, maxWidth, html, fonts);
                float width = 0, height = 0;
                foreach (Line line in lines)
                {
                    width = Math.Max(width, line.Width);
                    height += line.Height;
                }
                return new SizeF(width, height);
            }
            finally
            {
                DisposeFonts(fonts, font);
            }
        }

        /// <summary>
        /// Draws the text into the bounds and returns the areas of its links.
        /// </summary>
        public static List<HtmlLinkArea> Draw(Graphics g, string text, Font font, Color foreColor, Rectangle bounds,
            bool html, bool wrap, HorzAlignment hAlignment, VertAlignment vAlignment)
        {
            List<HtmlLinkArea> links = new List<HtmlLinkArea>();
            Dictionary<string, Font> fonts = new Dictionary<string, Font>();
            try
            {
                List<Line> lines = Layout(g, text, font, foreColor, wrap ? bounds.Width : 0, html, fonts);
                float total = 0;
                foreach (Line line in lines)
                {
                    total += line.Height;
                }
                float y = bounds.Top;
                if (vAlignment == VertAlignment.Center || vAlignment == VertAlignment.Default)
                {
                    y += Math.Max(0, (bounds.Height - total) / 2);
                }
                else if (vAlignment == VertAlignment.Bottom)
                {
                    y += Math.Max(0, bounds.Height - total);
                }
                using (StringFormat format = CreateFormat())
                {
                    foreach (Line line in lines)
                    {
                        float x = bounds.Left;
                        if (hAlignment == HorzAlignment.Center)
                        {
                            x += (bounds.Width - line.Width) / 2;
                        }
                        else if (hAlignment == HorzAlignment.Far)
                        {
                            x += bounds.Width - line.Width;
                        }
                        foreach (Fragment fragment in line.Fragments)
                        {
                            RectangleF area = new RectangleF(x + fragment.X, y, fragment.Width, line.Height);
                            if (!fragment.Style.BackColor.IsEmpty)
                            {
                                using (SolidBrush back = new SolidBrush(fragment.Style.BackColor))
                                {
                                    g.FillRectangle(back, area);
                                }
                            }
                            Color color = fragment.Style.Color.IsEmpty ? foreColor : fragment.Style.Color;
                            if (fragment.Style.Link != null && fragment.Style.Color.IsEmpty)
                            {
                                color = Color.Blue;
                            }
                            using (SolidBrush brush = new SolidBrush(color))
                            {
                                g.DrawString(fragment.Text, fragment.Font, brush,
                                    new PointF(area.X, area.Bottom - fragment.Font.GetHeight(g)), format);
                            }
                            if (fragment.Style.Link != null)
                            {
                                links.Add(new HtmlLinkArea { Bounds = Rectangle.Round(area), Link = fragment.Style.Link });
                            }
                        }
                        y += line.Height;
                    }
                }
            }
            finally
            {
                DisposeFonts(fonts, font);
            }
            return links;
        }

        private static StringFormat CreateFormat()
        {
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return format;
        }

        private static List<Line> Layout(Graphics g, string text, Font baseFont, Color foreColor, float maxWidth,
            bool html, Dictionary<string, Font> fonts)
        {
            List<Line> lines = new List<Line>();
            Line current = new Line();
            lines.Add(current);
            Style style = new Style { Size = baseFont.Size, Bold = baseFont.Bold, Italic = baseFont.Italic, Underline = baseFont.Underline };
            Stack<Style> styles = new Stack<Style>();
            using (StringFormat format = CreateFormat())
            {
                foreach (KeyValuePair<string, string> token in Tokenize(text ?? string.Empty, html))
                {
                    if (token.Key == null)
                    {
                        // Plain text: split at line breaks, then into words that wrap as a whole.
                        string[] parts = token.Value.Replace("\r\n", "\n").Split('\n');
                        for (int p = 0; p < parts.Length; p++)
                        {
                            if (p > 0)
                            {
                                current = NewLine(lines);
                            }
                            foreach (string word in SplitWords(parts[p]))
                            {
                                Font font = GetFont(fonts, baseFont, style);
                                float width = g.MeasureString(word, font, PointF.Empty, format).Width;
                                if (maxWidth > 0 && current.Width > 0 && current.Width + width > maxWidth && word.Trim().Length > 0)
                                {
                                    current = NewLine(lines);
                                }
                                current.Fragments.Add(new Fragment { Text = word, Style = style, Font = font, X = current.Width, Width = width });
                                current.Width += width;
                                current.Height = Math.Max(current.Height, font.GetHeight(g));
                            }
                        }
                        continue;
                    }
                    string tag = token.Key.ToLowerInvariant();
                    bool closing = tag.StartsWith("/");
                    string name = closing ? tag.Substring(1) : tag;
                    if (name == "br")
                    {
                        current = NewLine(lines);
                        continue;
                    }
                    if (closing)
                    {
                        if (styles.Count > 0)
                        {
                            style = styles.Pop();
                        }
                        continue;
                    }
                    styles.Push(style);
                    style = style.Clone();
                    // A tag with no case here, such as the DevExpress markup's <s> or <image=...>,
                    // still opens a style scope. It leaves the style unchanged, so its text draws
                    // plain.
                    switch (name)
                    {
                        case "b": style.Bold = true; break;
                        case "i": style.Italic = true; break;
                        case "u": style.Underline = true; break;
                        case "size": style.Size = ParseSize(token.Value, baseFont.Size, style.Size); break;
                        case "color": style.Color = ParseColor(token.Value); break;
                        case "backcolor": style.BackColor = ParseColor(token.Value); break;
                        case "link": style.Link = token.Value ?? string.Empty; style.Underline = true; break;
                    }
                }
            }
            foreach (Line line in lines)
            {
                if (line.Height == 0)
                {
                    line.Height = baseFont.GetHeight(g);
                }
            }
            return lines;
        }

        private static Line NewLine(List<Line> lines)
        {
            Line line = new Line();
            lines.Add(line);
            return line;
        }

        private static IEnumerable<KeyValuePair<string, string>> Tokenize(string text, bool html)
        {
            if (!html)
            {
                yield return new KeyValuePair<string, string>(null, text);
                yield break;
            }
            int position = 0;
            foreach (Match match in TagRegex.Matches(text))
            {
                if (match.Index > position)
                {
                    yield return new KeyValuePair<string, string>(null, text.Substring(position, match.Index - position));
                }
                yield return new KeyValuePair<string, string>(match.Groups[1].Value + match.Groups[2].Value,
                    match.Groups[3].Success ? match.Groups[3].Value.Trim() : null);
                position = match.Index + match.Length;
            }
            if (position < text.Length)
            {
                yield return new KeyValuePair<string, string>(null, text.Substring(position));
            }
        }

        /// <summary>
        /// Words keep their trailing spaces, so "a b" gives "a " and "b".
        /// </summary>
        private static IEnumerable<string> SplitWords(string text)
        {
            StringBuilder word = new StringBuilder();
            foreach (char c in text)
            {
                if (c != ' ' && word.Length > 0 && word[word.Length - 1] == ' ')
                {
                    yield return word.ToString();
                    word.Length = 0;
                }
                word.Append(c);
            }
            if (word.Length > 0)
            {
                yield return word.ToString();
            }
        }

        private static float ParseSize(string value, float baseSize, float current)
        {
            float size;
            if (string.IsNullOrEmpty(value) || !float.TryParse(value.TrimStart('+'), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out size))
            {
                return current;
            }
            if (value.StartsWith("+") || value.StartsWith("-"))
            {
                return Math.Max(1, baseSize + size);
            }
            return Math.Max(1, size);
        }

        /// <summary>
        /// Accepts a colour name ("dimgray"), "r,g,b" or "#rrggbb".
        /// </summary>
        internal static Color ParseColor(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return Color.Empty;
            }
            string[] parts = value.Split(',');
            if (parts.Length == 3)
            {
                int r, g, b;
                if (int.TryParse(parts[0].Trim(), out r) && int.TryParse(parts[1].Trim(), out g) && int.TryParse(parts[2].Trim(), out b))
                {
                    return Color.FromArgb(Clamp(r), Clamp(g), Clamp(b));
                }
            }
            if (value.StartsWith("#") && value.Length == 7)
            {
                try
                {
                    return ColorTranslator.FromHtml(value);
                }
                catch (Exception)
                {
                    return Color.Empty;
                }
            }
            Color named = Color.FromName(value);
            return named.IsKnownColor ? named : Color.Empty;
        }

        private static int Clamp(int value)
        {
            return Math.Max(0, Math.Min(255, value));
        }

        private static Font GetFont(Dictionary<string, Font> fonts, Font baseFont, Style style)
        {
            FontStyle fontStyle = (style.Bold ? FontStyle.Bold : FontStyle.Regular) | (style.Italic ? FontStyle.Italic : FontStyle.Regular)
                | (style.Underline ? FontStyle.Underline : FontStyle.Regular);
            if (fontStyle == baseFont.Style && style.Size == baseFont.Size)
            {
                return baseFont;
            }
            string key = fontStyle + "|" + style.Size;
            Font font;
            if (!fonts.TryGetValue(key, out font))
            {
                font = new Font(baseFont.FontFamily, style.Size, fontStyle, baseFont.Unit);
                fonts.Add(key, font);
            }
            return font;
        }

        private static void DisposeFonts(Dictionary<string, Font> fonts, Font baseFont)
        {
            foreach (Font font in fonts.Values)
            {
                if (font != baseFont)
                {
                    font.Dispose();
                }
            }
        }
    }
}
