/*
 * Provides a serializable log record that shows itself as one line.
 */
using System;
using Dalritia.Data;

namespace Grasshopper.Core
{
	[Serializable]
	public class LogEntry : DataObject
	{
		public String Author { get; set; }
		public DateTime Date { get; set; }
		public String Message { get; set; }
		public Int32 Revision { get; set; }
		public String DevComment { get; set; }

		/// <summary>
		/// DevComment is left out; revision 5 gives "[5] [date] author :: message", with the date
		/// formatted by the current culture.
		/// </summary>
		public override string ToString()
		{
			return string.Format("[{0}] [{1}] {2} :: {3}", Revision, Date, Author, Message);
		}
	}
}
