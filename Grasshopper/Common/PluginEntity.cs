/*
 * Wraps an ISvnExporter in a serializable object that also implements ISvnExporter, forwarding
 * each wizard, settings, action and descriptive member to the wrapped Plugin. GetFromList builds
 * one wrapper per exporter, so callers can hold entities instead of raw exporters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Core;
using Grasshopper.Core.Exporters;
using Dalritia.Core.Services;

namespace Grasshopper.Common
{
    [Serializable]
    public class PluginEntity : ISvnExporter
    {
        /// <summary>
        /// The plugin is stored without a null check, so a null argument fails only later, when a
        /// forwarded member is read or called.
        /// </summary>
        public PluginEntity(ISvnExporter plugin)
        {
            Plugin = plugin;
        }

        /// <summary>
        /// Because this is settable, replacing it changes what all forwarding members return from
        /// then on.
        /// </summary>
        public ISvnExporter Plugin { get; set; }

        #region ISvnExporter 成员

        public void ProcessWizard(IEnumerable<LogEntry> entries)
        {
            Plugin.ProcessWizard(entries);
        }

        public WizardFrame WizardFrame => Plugin.WizardFrame;

        #endregion

        #region IHopperService 成员

        /// <summary>获取服务提供者</summary>
        public string Author => Plugin.Author;

        /// <summary>获取服务名称</summary>
        public string Name => Plugin.Name;

        /// <summary>获取服务的版本号</summary>
        public Version Version => Plugin.Version;

        /// <summary>获取服务的描述</summary>
        public string Description => Plugin.Description;

        #endregion

        #region ISvnExporter 成员

        /// <summary>获取服务的平台相关设定控件</summary>
        public SettingsFrame Settings => Plugin.Settings;

        /// <summary>获取单项 SVN 动作的动态链接库中的扩展信息</summary>
        public IList<ISvnExporterSingleAction> SingleActions => Plugin.SingleActions;

        /// <summary>将服务对象列表转化为服务实体列表</summary>
        /// <param name="plugins">服务对象列表</param>
        /// <returns>返回服务实体列表</returns>
        public static IList<PluginEntity> GetFromList(IEnumerable<ISvnExporter> plugins)
        {
            // ToList enumerates the source once, here, and a null sequence throws.
            return plugins.Select(plugin => new PluginEntity(plugin)).ToList();
        }

        #endregion
    }
}
