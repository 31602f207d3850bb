/*
 * A resource view holding the TMP text that TextSyncer updates.
 */
using Nornerio.UI.Unity.Anim;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.BasicViews
{
    public class TextView : RuntimeResourceView
    {
        public TMP_Text text;
    }
}
