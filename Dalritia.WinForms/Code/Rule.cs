using System.Drawing;
using System.Text.RegularExpressions;

namespace Dalritia.WinForms.Code
{
    /// <summary>
    /// A syntax rule with defaults
    /// </summary>
    public class Rule
    {
        public FontStyle FontStyle;
        public Color BackColor;
        public Color ForeColor;
        public RegexOptions RegExOptions;

        /// <summary>
        /// Multiline makes ^ and $ match at each line break rather than only at the text ends;
        /// ForeColor keeps its default, the empty Color.
        /// </summary>
        public Rule()
        {
            RegExOptions = RegexOptions.Multiline;
            BackColor = Color.Transparent;
        }
    }

    /// <summary>
    /// A rule which is applied to all matches in lines between matches of 2 other patterns
    /// </summary>
    public class BlockRule : Rule
    {
        /// <summary>
        /// Both patterns are used with RegExOptions; neither gets a default here, so each stays
        /// null until set.
        /// </summary>
        public string OpeningPattern;
        public string ClosingPattern;
    }

    /// <summary>
    /// A rule which is applied to all matches of 1 pattern
    /// </summary>
    public class LineRule : Rule
    {
        public string Pattern;
    }
}
