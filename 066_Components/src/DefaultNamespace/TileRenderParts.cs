/*
 * Names the two rendered faces of a tile: Front and Back.
 */
namespace DefaultNamespace
{
    public enum TileRenderParts
    {
        Front,
        Back
    }
}
