/*
 * Empty APrefabView subclass that AddressablePrefabView adds to prefabs lacking one.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace Nornerio.UI.Unity.BasicViews {
    public class UnknownView : APrefabView {
    }
}
