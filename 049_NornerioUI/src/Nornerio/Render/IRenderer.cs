/*
 * Contract for a renderer whose create, refresh and destroy calls each return an object.
 */
namespace Nornerio.Render {
    public interface IRenderer {
        object CreateRenderer(object parent, object data);
        object RefreshRenderer(object renderer, object parent, object data);
        object DestroyRenderer(object renderer);
    }
}
