// Stand-in for the FastColoredTextBox library: a span of the text box's text, and the styles that colour it.
using System.Drawing;
using System.Text.RegularExpressions;

namespace FastColoredTextBoxNS
{
    public struct Place
    {
        public int iChar;
        public int iLine;
    }

    public abstract class Style { }

    public class TextStyle : Style
    {
        public Brush ForeBrush { get; private set; }
        public Brush BackgroundBrush { get; private set; }
        public FontStyle FontStyle { get; private set; }

        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
        }
    }

    public class Range
    {
        readonly FastColoredTextBox tb;
        internal readonly int start, end;  // char positions in tb.Text

        internal Range(FastColoredTextBox tb, int start, int end)
        {
            this.tb = tb;
            this.start = start;
            this.end = end;
        }

        public Place Start
        {
            get
            {
                string text = tb.Text;
                int lineStart = FastColoredTextBox.LineStartAt(text, start);
                int iLine = 0;
                for (int i = 0; i < lineStart; i++) if (text[i] == '\n') iLine++;
                return new Place { iLine = iLine, iChar = start - lineStart };
            }
        }

        public string Text { get { return tb.Text.Substring(start, end - start); } }

        /// <summary>The characters around the start that match the char class pattern.</summary>
        public Range GetFragment(string allowedSymbolsPattern)
        {
            var regex = new Regex(allowedSymbolsPattern);
            string text = tb.Text;
            int from = start, to = start;
            while (from > 0 && regex.IsMatch(text[from - 1].ToString())) from--;
            while (to < text.Length && regex.IsMatch(text[to].ToString())) to++;
            return new Range(tb, from, to);
        }

        public void SetStyle(Style style, string regexPattern)
        {
            SetStyle(style, regexPattern, RegexOptions.None);
        }

        public void SetStyle(Style style, string regexPattern, RegexOptions options)
        {
            foreach (Match m in Regex.Matches(Text, regexPattern, options))
                if (m.Length > 0) tb.ApplyStyle(start + m.Index, m.Length, style as TextStyle);
        }

        public void ClearStyle(params Style[] styles)
        {
            // In this stub the styles argument is ignored and all styling over the range is
            // cleared, whereas the library removes only the styles it is given.
            tb.ApplyStyle(start, end - start, null);
        }
    }
}
