/*
 * Holds one select-list option: its value, shown text and position, stored as a string.
 */
using System;

namespace Grasshopper.Plugin.Mantis.Common
{
    [Serializable]
    public class ComboItem
    {
        public ComboItem(String id, String name, int index)
        {
			Id = id;
			// A null name becomes empty, so ToString never returns null.
			Name = name ?? String.Empty;
			Index = index.ToString();
        }

        public String Id { get; private set; }
        public String Index { get; private set; }
        public String Name { get; private set; }
		
		public override string ToString()
		{
			return Name;			
		}
    }
}
