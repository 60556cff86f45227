using System;
using System.Collections.Generic;

namespace Grasshopper.Plugin.BasicFormatter.Common {
    /// <summary>
    /// A named format that the wizard offers; the pattern uses the wizard's keywords.
    /// </summary>
    [Serializable]
    public class FormatPattern {
        public string Name { get; set; }
        public string Pattern { get; set; }

        public override string ToString() {
            return Name;
        }

        /// <summary>
        /// Builds a fresh list on every read; it always holds at least one pattern.
        /// </summary>
        public static List<FormatPattern> Default {
            get {
                return new List<FormatPattern> {
                    new FormatPattern { Name = "Plain text", Pattern = @"{begin}{rev}\t{date}\t{author}\t{msg}\n{end}" }
                };
            }
        }
    }
}
