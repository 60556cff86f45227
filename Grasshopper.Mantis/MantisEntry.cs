/*
 * Data holders for a Mantis bug entry, both marked serializable. ComboItem is one choice of a
 * drop-down, and MantisEntry holds the option lists and the chosen values.
 */
using System;
using System.Collections.Generic;

namespace Grasshopper.Mantis
{
	[Serializable]
	public class ComboItem
	{
		
		public string Id { get; private set; }
		
		public string Index { get; private set; }

		public string Name { get; private set; }

		/// <summary>
		/// A null name becomes empty, and the index is kept as its decimal string, so index 3 is
		/// stored as "3".
		/// </summary>
		public ComboItem(string id, string name, int index)
		{
			this.Id = id;
			Name = name == null ? string.Empty : name;
			Index = index.ToString();
		}

		/// <summary>
		/// Returning Name makes list controls show the name.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
			
	}

	[Serializable]
	public class MantisEntry
	{
		public IList<ComboItem> Categories {get; set;}
		public IList<ComboItem> Reproducibilities {get; set;}
		public IList<ComboItem> Severities {get; set;}
		public IList<ComboItem> Priorities {get; set;}
		public IList<ComboItem> Projects { get; set; }
		public IList<ComboItem> Assigns { get; set; }
		public string Category {get; set;}
		public string Reproducibility { get; set; }
		public string Severity { get; set; }
		public string Priority { get; set; }
		public string Assign { get; set; }
		public string Summary { get; set; }
		public string Description { get; set; }
		public string Steps { get; set; }

		public MantisEntry()
		{
		}
	}
}
