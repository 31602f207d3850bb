/*
 * Frames[i] pairs with FrameDelayMs[i]; GifDecoder fills both in the same order.
 */
using UnityEngine;

namespace Nornerio.UI.Unity.Anim {
    public class FrameAnimation {
        public Texture[] Frames;
        public int[] FrameDelayMs;
    }
}
