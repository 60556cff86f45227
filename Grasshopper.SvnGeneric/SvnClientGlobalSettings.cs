/*
 * Holds the path to the svn executable, along with a default relative path and the key under which
 * this setting is kept in app storage.
 */
using System;
using Dalritia.Framework.Services;

namespace Grasshopper.SvnGeneric
{
    [Serializable]
    public class SvnClientGlobalSettings
    {
        public string PathToSvnClient
        {
            get; 
            set;
        }

        public static SvnClientGlobalSettings Default
        {
            get
            {
                SvnClientGlobalSettings settings = new SvnClientGlobalSettings();
                // File.Exists in SvnGeneric checks this relative path against the current working
                // directory.
                settings.PathToSvnClient = @".\Subversion\svn.exe";
                return settings;
            }
        }

        public static AppStorageKey StorageKey
        {
            get
            {
                return new AppStorageKey("5026f697-9a8c-498c-9881-2a63cc575b92");
            }
        }
    }
}
