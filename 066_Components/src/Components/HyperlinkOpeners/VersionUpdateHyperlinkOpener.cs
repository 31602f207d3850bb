/*
 * Opens version-update hyperlinks by running an update check. The constructor registers Parse with
 * JsonSmartParser. Parsing then stores any config embedded under embedConfigKey in this opener's
 * embedData field, not in the hyperlink it builds. OpenAsync uses that config when present and
 * otherwise runs a plain check. Both calls run as manual checks with a message box and a state
 * reset.
 */
using System.Threading.Tasks;
using Components.Extend;
using Components.Parsers.Json;
using Components.Update;
using Nornerio.Bamboo.Parsers.JsonParser;
using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Extends;
using LitJson;

namespace Components.HyperlinkOpeners
{
    public class VersionUpdateHyperlinkOpener : Nornerio.CoreData.Hyperlink.AHyperlinkOpener<VersionUpdateHyperlink>
    {
        private UpdateController _updateController;

        public VersionUpdateHyperlinkOpener(UpdateController updateController)
        {
            _updateController = updateController;
            
            JsonSmartParser.RegisterCustomParser((Parser.ParserDelegate<VersionUpdateHyperlink>)Parse);
        }
        
        /// <summary>
        /// Always returns a new hyperlink of type VersionUpdate; only embedData changes with the
        /// input.
        /// </summary>
        private VersionUpdateHyperlink Parse(Parser parser, JsonData data)
        {
            var hyperlinkVersionUpdate = new VersionUpdateHyperlink { Type = HyperlinkType.VersionUpdate };
            
            // A missing key or a failed deserialization leaves embedData null, so the next open
            // falls back to a fresh Check.
            if (data.TryGetValue(embedConfigKey, out var configData))
            {
                try
                {
                    // Round-trips the sub-object through JSON text to map it onto
                    // UpdateConfigData.
                    embedData = JsonMapper.ToObject<UpdateConfigData>(configData.ToJson());
                }
                catch (System.Exception err)
                {
                    embedData = null;
                    
                    DebugWrapper.LogExceptionWithExtraMessage(err, "解析内嵌更新配置失败！");
                }
            }
            else
            {
                embedData = null;
            }

            return hyperlinkVersionUpdate;
        }

        /// <summary>
        /// Uses whatever the most recent Parse left in embedData, shared across all links this
        /// opener handles. It returns a finished task without awaiting the check.
        /// </summary>
        public override Task<VersionUpdateHyperlink> OpenAsync(VersionUpdateHyperlink hyperlink)
        {
            if (embedData != null)
            {
                _updateController.CheckWithPrePulledConfig(
                    embedData,
                    isManual: true,
                    isPopMessageBox: true,
                    resetState: true);
            }
            else
            {
                _updateController.Check(
                    isManual: true,
                    isPopMessageBox: true,
                    resetState: true);
            }
            
            return TaskExtension.ToFinishedTask(hyperlink);
        }

        /// <summary>
        /// Key looked up directly in the link's JSON object during Parse.
        /// </summary>
        private const string embedConfigKey = "version-update/update-config";
        private UpdateConfigData embedData;
    }
}
