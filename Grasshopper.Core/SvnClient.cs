/*
 * Wraps an ISvnTool and an SvnConfiguration. Each log query passes the current configuration to
 * the tool. It can also build random sample entries that need no repository.
 */
using System;
using System.Collections.Generic;
using Dalritia.WinForms;

namespace Grasshopper.Core
{
	public class SvnClient
	{
		public SvnClient(ISvnTool tool, SvnConfiguration configuration)
		{
			this.SvnTool = tool;
			this.SvnConfiguration = configuration;
		}

		public SvnConfiguration SvnConfiguration { get; set; }
		public ISvnTool SvnTool { get; set; }

		public IList<LogEntry> GetLogEntries(String parameters)
		{
			// The properties are read on every call, so reassigning SvnTool or SvnConfiguration
			// affects later queries.
			return SvnTool.GetLogEntries(SvnConfiguration, parameters);
		}

		/// <summary>
		/// Returns an empty list when count is zero or negative; otherwise revisions run from 0 to
		/// count-1 in order, and each message has 0 to 8 words.
		/// </summary>
		public IList<LogEntry> GetDummyLogEntries(Int32 count)
		{
			IList<String> authors = new List<string>(new String[] { "alfa", "beta", "omega", "gamma" });
			IList<LogEntry> log = new List<LogEntry>();
			Random rnd = new Random();

			for (int i = 0; i < count; i++)
			{
				// rnd.Next(Count) yields 0..3, so any author name may be picked; dates fall up to
				// 355 days before now.
				log.Add(new LogEntry
				{
					Author = authors[rnd.Next(authors.Count)],
					Date = new DateTime(DateTime.Now.Ticks - TimeSpan.FromDays(rnd.Next(356)).Ticks),
					Message = GenerateLogMessage(rnd.Next(9)),
					Revision = i,
				});
			}
			return log;
		}

		/// <summary>
		/// Words cycle from a random start, each followed by a space. For example, seed 2 and
		/// length 3 give "dores causa lorem ", and length 0 gives an empty string.
		/// </summary>
		static String GenerateLogMessage(Int32 length)
		{
			IList<String> wordSet = new List<String>(new String[] { "lorem","ipsum","dores","causa" });
			Int32 seed = new Random().Next(wordSet.Count);
			String message = String.Empty;
			for (int i = 0; i < length; i++)
				message += wordSet[Math.Abs((i + seed) % wordSet.Count)] + " ";
			return message;
		}
	}
}
