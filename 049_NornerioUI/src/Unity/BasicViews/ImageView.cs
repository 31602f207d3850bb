/*
 * A resource view whose single Graphic is filled, and possibly swapped, by ImageSyncer.
 */
using Nornerio.UI.Unity.Anim;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.BasicViews
{
    public class ImageView : RuntimeResourceView
    {
        public Graphic image;
    }
}
