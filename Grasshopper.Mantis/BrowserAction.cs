/*
 * Base for actions that drive the browser and return an int status.
 */
using System.Collections;
using System.Collections.Generic;
using Dalritia.Core;

namespace Grasshopper.Mantis
{
	public abstract class BrowserAction
	{
		public abstract int Execute(IDictionary args);
	}
}
