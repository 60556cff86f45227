/*
 * Describes an action that has a caption and an image and processes one log entry at a time.
 */
using System;
using System.Drawing;
using Dalritia.Core;
using Dalritia.Core.Services;

namespace Grasshopper.Core.Exporters
{
	public interface ISvnExporterSingleAction
	{
		String Caption { get; set; }
		Image Image { get; }
		void Process(LogEntry entry);
	}
}
