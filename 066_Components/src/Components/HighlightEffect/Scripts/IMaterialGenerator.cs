/*
 * Produces a Unity material when GenerateMaterial is called.
 */
using UnityEngine;

namespace Components.HighlightEffect.Scripts
{
    public interface IMaterialGenerator
    {
        Material GenerateMaterial();
    }
}
