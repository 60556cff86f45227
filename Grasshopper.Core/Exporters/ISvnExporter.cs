/*
 * Describes an export service that works through a wizard on many log entries, offers single-entry
 * actions, and supplies wizard and settings frames.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Grasshopper.Core.Exporters
{
	public interface ISvnExporter : IHopperService
	{
		void ProcessWizard(IEnumerable<LogEntry> entries);
		IList<ISvnExporterSingleAction> SingleActions { get; }
		WizardFrame WizardFrame { get; }
		SettingsFrame Settings { get; }
	}
}
