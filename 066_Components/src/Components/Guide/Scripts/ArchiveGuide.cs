/*
 * Pairs a user name with a guide hyperlink as a plain data record.
 */
using Cysharp.Threading.Tasks;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
namespace Components.Guide.Scripts
{
    public class ArchiveGuide
    {
        public string UserName;
        public GuideHyperlink Hyperlink;
    }
}
