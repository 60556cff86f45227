using System.Collections.Generic;

namespace Dalritia.WinForms.Code
{
    /// <summary>
    /// A 'language' for syntax highlighting, made of block rules and line rules
    /// </summary>
    public class Language
    {
        /// <summary>
        /// Lists are created in the constructor and the setter is private, so callers add rules to
        /// these lists and never find them null.
        /// </summary>
        public List<BlockRule> BlockRules { get; private set; }
        public List<LineRule> LineRules { get; private set; }

        public Language()
        {
            BlockRules = new List<BlockRule>();
            LineRules = new List<LineRule>();
        }
    }
}
