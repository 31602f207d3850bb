/*
 * Wraps another IRenderer and records, beside the wrapped renderer's result, the parent handle
 * each call was given, so GetParent can return it later. The wrapped renderer receives the
 * parent's CreatedRenderer, so parents are expected to be this class's InnerRenderer or null.
 */
namespace Nornerio.Render
{
    public class OpenParentRenderer : IRenderer
    {
        private readonly IRenderer _renderer;

        public OpenParentRenderer(IRenderer renderer)
        {
            _renderer = renderer;
        }

        public object CreateRenderer(object parent, object data)
        {
            var parentCreated = ((InnerRenderer)parent)?.CreatedRenderer;
            return new InnerRenderer()
            {
                CreatedRenderer = _renderer.CreateRenderer(parentCreated, data),
                Parent = parent,
            };
        }

        public object RefreshRenderer(object renderer, object parent, object data)
        {
            var parentCreated = ((InnerRenderer)parent)?.CreatedRenderer;
            var inner = (InnerRenderer)renderer;
            // The wrapped renderer's refresh result replaces the stored one, and the parent is
            // overwritten to follow the latest refresh.
            inner.CreatedRenderer = _renderer.RefreshRenderer(inner.CreatedRenderer, parentCreated, data);
            inner.Parent = parent;
            return inner;
        }

        public object DestroyRenderer(object renderer)
        {
            var inner = (InnerRenderer)renderer;
            inner.CreatedRenderer = _renderer.DestroyRenderer(inner.CreatedRenderer);
            // After destroy, GetParent returns null.
            inner.Parent = null;
            return inner;
        }

        public object GetParent(object renderer)
        {
            return ((InnerRenderer)renderer)?.Parent;
        }

        public class InnerRenderer
        {
            public object CreatedRenderer;
            public object Parent;

            public override string ToString()
            {
                return CreatedRenderer?.ToString() ?? string.Empty;
            }
        }
    }
}
