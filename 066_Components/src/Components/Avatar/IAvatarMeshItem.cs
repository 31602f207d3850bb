/*
 * An avatar item that also yields its meshes paired with materials.
 */
using System.Collections.Generic;

namespace Components.Avatar
{
    public interface IAvatarMeshItem : IAvatarItem
    {
        IEnumerable<MeshAndMat> MeshAndMats();
    }
}
