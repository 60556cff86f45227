/*
 * Describes a core service by its author, description, name and version.
 */
using System;
using Dalritia.Core;
using Dalritia.Core.Services;

namespace Grasshopper.Core
{
	public interface IHopperService : ICoreService
	{
		String Author { get; }
		String Description { get; }
		String Name { get; }
		Version Version { get; }
	}
}
