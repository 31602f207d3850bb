/*
 * Holds a material that can be set, read, and restored to the original.
 */
using UnityEngine;

namespace Components.HighlightEffect.Scripts
{
    public interface IMaterialUser
    {
        void SetMaterial(Material material);

        Material GetNowMaterial();

        void SetOriginalMat();
    }
}
