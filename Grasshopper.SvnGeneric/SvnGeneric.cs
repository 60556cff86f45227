/*
 * Runs the svn command-line client with "log --xml" as a hidden child process and turns its XML
 * output into LogEntry objects. The client path is read from app storage and checked on disk
 * before the process starts. Standard output is parsed as a stream while svn writes it. Every
 * failure during the run or the parse is rethrown as an ApplicationException. QuoteArgument quotes
 * the url and credentials so each one reaches svn as a single argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using Grasshopper.Core;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Dalritia.Framework;

namespace Grasshopper.SvnGeneric
{
    public class SvnGeneric : ISvnTool
    {
        #region ISvnTool Members

        string IHopperService.Author
        {
            get { return Hopper.Author; }
        }

        string IHopperService.Name
        {
            get { return "SVN (generic)"; }
        }

        Version IHopperService.Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        IList<LogEntry> ISvnTool.GetLogEntries(SvnConfiguration config, string parameters)
        {
            IList<LogEntry> ret = new List<LogEntry>();

            LogEntry log = null;

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            // The client path is looked up under SvnClientGlobalSettings.StorageKey, and
            // SvnClientGlobalSettings.Default is passed to the same call.
            startInfo.FileName = DalritiaFramework.AppStorage.GetValue<SvnClientGlobalSettings>(SvnClientGlobalSettings.StorageKey, SvnClientGlobalSettings.Default).PathToSvnClient;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // The parameters are inserted unquoted, so a caller can pass several svn options at
            // once (for example "-r 10:HEAD -l 5"), while the url is always quoted.
            startInfo.Arguments = String.Format(" log --xml {0} {1}", parameters, QuoteArgument(config.Url));
            // The credential options are appended only when the values are non-null, so an empty
            // string still produces --username "".
            if (config.User != null) startInfo.Arguments += String.Format(" --username {0}", QuoteArgument(config.User));
            if (config.Password != null) startInfo.Arguments += String.Format(" --password {0}", QuoteArgument(config.Password));
            
            // Checked before starting, so a missing client gives this specific message instead of
            // a start error wrapped by the catch below.
            if (! File.Exists(startInfo.FileName))
            {
                throw new ApplicationException("No subversion client found on given path!" + Environment.NewLine + "Please provide correct value in application settings." + Environment.NewLine + "Failing path: " + startInfo.FileName);
            }

            try
            {
                // The redirected output is read to its end before WaitForExit, because otherwise
                // svn could block on a full output pipe and never exit.
                using (Process process = Process.Start(startInfo))
                {
                    using (StreamReader sr = new StreamReader(process.StandardOutput.BaseStream, Encoding.UTF8))
                    using (XmlReader reader = XmlReader.Create(sr))
                    {
                        while (reader.Read())
                        {
                            // Only start tags matter here: end tags and text nodes are passed
                            // over, and text is pulled explicitly through ReadString.
                            if (reader.NodeType.Equals(XmlNodeType.Element))
                            {
                                switch (reader.Name)
                                {
                                    case "logentry":
                                        // Added to the list before its fields are filled; a
                                        // failure while reading ends in the exception below.
                                        log = new LogEntry();
                                        ret.Add(log);
                                        // A missing revision attribute yields null, which
                                        // Convert.ToInt32 turns into 0.
                                        log.Revision = Convert.ToInt32(reader.GetAttribute("revision"));
                                        break;
                                    // The author, date and msg cases write to the most recently
                                    // created entry, so they depend on these elements appearing
                                    // inside a logentry.
                                    case "author":
                                        log.Author = reader.ReadString();
                                        break;
                                    case "date":
                                        // svn writes an ISO 8601 UTC timestamp ending in Z, and
                                        // DateTime.Parse returns it converted to local time.
                                        log.Date = DateTime.Parse(reader.ReadString());
                                        break;
                                    case "msg":
                                        log.Message = reader.ReadString();
                                        break;
                                }
                            }
                        }
                    }
                    process.WaitForExit();
                }
            }
            catch (Exception exc)
            {
                // An empty log reads without error; a failed svn run or an unreadable log does not.
                throw new ApplicationException("Could not read the Subversion log - please check url and parameters.", exc);
            }

            return ret;
        }

        string IHopperService.Description
        {
            get { return "SVN client (generic)"; }
        }

        #endregion

        /// <summary>
        /// Applies the Windows command-line quoting rules. Backslashes stay literal unless they
        /// come before a quote. Trace for a\"b: "a" is copied, one backslash is counted, and the
        /// quote then emits 1*2+1=3 backslashes plus the quote, giving "a\\\"b".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // A null value gives an empty string, so the argument disappears instead of becoming
            // "".
            if (value == null) return string.Empty;

            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                {
                    sb.Append('\\', backslashes * 2 + 1);
                    sb.Append('"');
                }
                else
                {
                    sb.Append('\\', backslashes);
                    sb.Append(ch);
                }
                backslashes = 0;
            }
            // Trailing backslashes are doubled so they do not escape the closing quote. For
            // example, C:\dir\ becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
