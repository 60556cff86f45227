/*
 * Holds serializable formatter settings (file-storage flags, a pattern list and a default
 * pattern), plus static members that build a default configuration and the key it is stored under.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Plugin.BasicFormatter.Common;
using Dalritia.Framework.Services;

namespace Grasshopper.Plugin.BasicFormatter.Settings {
    [Serializable]
    public class BasicFormatterConfig {
        public bool StoreInFile { get; set; }
        public bool OpenFileAfterCreation { get; set; }
        public FormatPattern DefaultPattern { get; set; }
        public List<FormatPattern> Patterns { get; set; }

        /// <summary>
        /// Builds a new single-entry list on each read, so adding or removing entries never changes
        /// later reads; DefaultPattern is the first entry of FormatPattern.Default.
        /// </summary>
        public static IList<BasicFormatterConfig> Default {
            get {
                return new List<BasicFormatterConfig> {
                    new BasicFormatterConfig {
                        OpenFileAfterCreation = true,
                        StoreInFile = true,
                        Patterns = FormatPattern.Default,
                        DefaultPattern = FormatPattern.Default[0]
                    }
                };
            }
        }

        /// <summary>
        /// Each read creates a new key from the same fixed string.
        /// </summary>
        public static AppStorageKey StorageKey {
            get {
                return new AppStorageKey("{44F31174-9DCE-41CD-A626-05B17BC6E170}");
            }
        }
    }
}
