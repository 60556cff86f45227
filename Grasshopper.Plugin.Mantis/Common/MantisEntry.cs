/*
 * Holds one issue entry as plain serializable auto-properties: option lists of ComboItem for each
 * choice field, the chosen values as strings, and free-text summary, description and steps.
 */
using System;
using System.Collections.Generic;

namespace Grasshopper.Plugin.Mantis.Common
{
    [Serializable]
    public class MantisEntry
    {
        #region 属性
        /// <summary>
        /// Each option list and its matching string are set on their own; nothing here checks that
        /// a chosen string appears in its list, and every list stays null until assigned.
        /// </summary>
        public IList<ComboItem> Categories
        {
            get;
            set;
        }

        public IList<ComboItem> Reproducibilities
        {
            get;
            set;
        }

        public IList<ComboItem> Severities
        {
            get;
            set;
        }

        public IList<ComboItem> Priorities
        {
            get;
            set;
        }

        public IList<ComboItem> Projects
        {
            get;
            set;
        }

        public IList<ComboItem> Assigns
        {
            get;
            set;
        }

        public string Category { get; set; }
        public string Reproducibility { get; set; }
        public string Severity { get; set; }
        public string Priority { get; set; }

        public string Assign
        {
            get;
            set;
        }

        public string Summary { get; set; }
        public string Description { get; set; }
        public string Steps { get; set; }
        #endregion
    }
}
