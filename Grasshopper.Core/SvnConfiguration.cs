/*
 * Holds serializable repository settings, with a fixed storage key and a default that sets only
 * the URL.
 */
using System;
using Dalritia.Framework.Services;

namespace Grasshopper.Core
{
	[Serializable]
	public class SvnConfiguration
	{
		public String User { get; set; }
		public String Password { get; set; }
		public String Url { get; set; }
		/// <summary>
		/// Every read builds a new key from the same GUID string.
		/// </summary>
		public static AppStorageKey StorageKey { get { return new AppStorageKey("72e18a00-637d-46a8-8185-970d85255cf9"); } }
		/// <summary>
		/// Every read returns a new instance, with User and Password left null.
		/// </summary>
		public static SvnConfiguration Default
		{
			get
			{
				return new SvnConfiguration()
				{
					Url = "http://svn.wikimedia.org/svnroot/mediawiki/",
				};
			}
		}
	}
}
