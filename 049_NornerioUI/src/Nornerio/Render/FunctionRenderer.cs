/*
 * Adapts two delegates to IRenderer. The create delegate builds a renderer object and its teardown
 * action. The optional sync delegate applies data and returns its own teardown. Each result is
 * wrapped in an InnerRenderer, and the parent passed in is expected to be another InnerRenderer,
 * whose CreatedRenderer is what the delegates receive.
 */
using System;

namespace Nornerio.Render
{
    public class FunctionRenderer : IRenderer
    {
        public delegate (object renderer, Action dispose) CreateWithDisposable(object parent, object data);
        public delegate Action SyncWithDisposable(object renderer, object parent, object data);

        private readonly CreateWithDisposable _create;
        private readonly SyncWithDisposable _sync;

        public FunctionRenderer(CreateWithDisposable create, SyncWithDisposable sync)
        {
            _create = create;
            _sync = sync;
        }

        public object CreateRenderer(object parent, object data)
        {
            // A null parent gives the delegates a null parent object; a parent of any other type
            // makes the cast throw.
            var parentCreated = ((InnerRenderer)parent)?.CreatedRenderer;
            var (renderer, dispose) = _create(parentCreated, data);
            var disposeSync = _sync?.Invoke(renderer, parentCreated, data);
            return new InnerRenderer()
            {
                CreatedRenderer = renderer, 
                DisposeCreate = dispose,
                DisposeSync = disposeSync,
            };
        }

        public object RefreshRenderer(object renderer, object parent, object data)
        {
            var innerRenderer = (InnerRenderer)renderer;
            // The previous sync's teardown runs before the new sync, so each sync's effects are
            // undone once while the created object is kept.
            innerRenderer.DisposeSync?.Invoke();
            innerRenderer.DisposeSync = _sync?.Invoke(innerRenderer.CreatedRenderer, ((InnerRenderer)parent)?.CreatedRenderer, data);
            return innerRenderer;
        }

        public object DestroyRenderer(object renderer)
        {
            var innerRenderer = (InnerRenderer)renderer;
            // Sync teardown runs before create teardown, and the fields are nulled so a second
            // destroy invokes neither again.
            innerRenderer.DisposeSync?.Invoke();
            innerRenderer.DisposeSync = null;
            innerRenderer.DisposeCreate?.Invoke();
            innerRenderer.DisposeCreate = null;
            innerRenderer.CreatedRenderer = null;
            return innerRenderer;
        }

        public class InnerRenderer
        {
            public object CreatedRenderer;
            public Action DisposeCreate;
            public Action DisposeSync;

            public override string ToString()
            {
                return CreatedRenderer?.ToString() ?? string.Empty;
            }
        }
    }
}
