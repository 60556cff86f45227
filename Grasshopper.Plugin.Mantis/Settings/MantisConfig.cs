/*
 * Holds one set of connection settings (URL, user name and password), with static members giving a
 * default settings list and the AppStorageKey for them.
 */
using System.Collections.Generic;
using Dalritia.Framework.Services;

namespace Grasshopper.Plugin.Mantis.Settings
{
    [System.Serializable]
    public class MantisConfig
    {
        #region 属性
        public string Url
        {
            get; 
            set;
        }

        public string User
        {
            get;
            set;
        }

        public string Password
        {
            get; 
            set;
        }

        /// <summary>
        /// Builds a new one-element list on every read, so a caller that edits the result leaves
        /// later reads unchanged.
        /// </summary>
        public static IList<MantisConfig> Default
        {
            get
            {
                return new List<MantisConfig> { new MantisConfig
                                               {
                                                   User = "user",
                                                   Password = "password",
                                                   Url = "http://somedomain.com/mantis"
                                               } };
            }
        }

        /// <summary>
        /// Creates a new key object on each read, always from the same constant string.
        /// </summary>
        public static AppStorageKey StorageKey
        {
            get
            {
                return new AppStorageKey("{06B4FA0E-491C-4390-8451-7D320B2F4FE0}");
            }
        }
        #endregion
    }
}
