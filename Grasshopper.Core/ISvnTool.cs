/*
 * Describes a service that returns log entries for a configuration and a parameter string.
 */
using System;
using System.Collections.Generic;

namespace Grasshopper.Core
{
	public interface ISvnTool : IHopperService
	{
		IList<LogEntry> GetLogEntries(SvnConfiguration config, String parameters);
	}
}
