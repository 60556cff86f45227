/*
 * Registers a Subversion exporter that offers only a settings frame. It has no wizard, and its
 * list of single actions is empty.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Core.Exporters;
using Grasshopper.Core;
using System.Reflection;

namespace Grasshopper.SvnGeneric
{
    public class SvnGenericExporter : ISvnExporter
    {
        #region ISvnExporter Members

        void ISvnExporter.ProcessWizard(IEnumerable<LogEntry> entries)
        {
            // Callers must not run the wizard, because WizardFrame is null for this exporter.
            throw new NotSupportedException();
        }

        IList<ISvnExporterSingleAction> ISvnExporter.SingleActions
        {
            // A new empty list is created on each access, so changes to it are not kept.
            get { return new List<ISvnExporterSingleAction>(); }
        }

        WizardFrame ISvnExporter.WizardFrame
        {
            get { return null; }
        }

        SettingsFrame ISvnExporter.Settings
        {
            // Each access creates a new SvnSettingsFrame instead of reusing one.
            get { return new SvnSettingsFrame(); }
        }

        string IHopperService.Author
        {
            get { return Hopper.Author; }
        }

        string IHopperService.Description
        {
            get { return "Subversion client (generic)"; }
        }

        string IHopperService.Name
        {
            get { return "Subversion (generic)"; }
        }

        Version IHopperService.Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        #endregion
    }
}
