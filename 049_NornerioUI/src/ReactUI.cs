/*
 * Builds and maintains a fiber tree from Clojure data in the style of React, and drives an effect
 * executor that creates, syncs, post-syncs and destroys the views behind host fibers. Vectors
 * become component fibers whose lazy reaction yields their rendered data; other values become host
 * fibers named by their entity-type keyword. Render builds a fresh tree and must run before
 * Refresh or SetDirty, which read the stored root. Refresh re-derefs component reactions and
 * reconciles changed subtrees against the old fibers. Every executor call goes through
 * ExecuteEffect, which advances a fiber's effect tag one step toward Null.
 */
using System;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.UI.React;
using Nornerio.UI.Unity;

namespace Nornerio.UI
{
    public class ReactUI
    {
        private readonly IUIEffectExecutor _uiSyncer;
        private readonly Action<string> _logger;
        private readonly Action<Exception> _errorHandler;

        private Fiber _current;

        public ReactUI( IUIEffectExecutor uiSyncer, Action<Exception> errorHandler = null, Action<string> logger = null )
        {
            _uiSyncer = uiSyncer;
            // Without a handler, any effect failure is rethrown wrapped, which stops the build or
            // refresh.
            _errorHandler = errorHandler ?? ( e => throw new Exception( "ReactUI error", e ) );
            _logger = logger;
        }

        public void Render( object root )
        {
            _current = BuildFiberTree( root );
            _logger?.Invoke( "ReactUI, " + FiberPrinter.PrintTree( _current ) );
        }

        public void Refresh()
        {
            RefreshFiberTree( _current );
            _logger?.Invoke( "ReactUI, " + FiberPrinter.PrintTree( _current ) );
        }

        /// <summary>
        /// If the root's Props does not implement IReactWatcher nothing happens; before Render the
        /// root is null and this throws.
        /// </summary>
        public void SetDirty() => ( _current.Props as IReactWatcher )?.SetDirty();

        internal Fiber BuildFiberTree( object data, Fiber parent = null, Fiber fiberOld = null )
        {
            var self = CreateFiberSelf( data, parent );
            // For a host fiber this creates its view (tag New), positioned by fiberOld's view when
            // one is given; the tag then becomes PostUpdate.
            ExecuteEffect( self, fiberOld );

            CreateFiberChildren( self );
            // The post-sync runs only after every child was built and post-synced, because
            // children's post-syncs accumulate radius and depth data on this fiber's view element
            // that this one then reads.
            ExecuteEffect( self );
            return self;
        }

        private Fiber CreateFiberSelf( object data, Fiber parent )
        {
            // Null data yields no fiber, which callers treat as an empty slot.
            if ( data == null ) return null;
            switch ( data )
            {
                case IPersistentVector vector:
                    // The vector's first element must be the component function; the whole vector
                    // is handed to the reaction.
                    if ( vector.nth( 0 ) is not IFn componentFunction )
                        throw new Exception( $"Missing component's fn: {data}" );
                    var reaction = new ReactionLazy( componentFunction, vector );
                    return new Fiber() { Tag = FiberTag.Component, Type = componentFunction, Props = reaction, Return = parent };
                default:
                    // Non-vector data must carry an entity-type keyword; its name picks the prefab
                    // and syncer in the executor.
                    var type = ClojureObjectConverter.Get( data, UIField.EntityType )?.CastKeyword().Name;
                    if ( type == null ) throw new Exception( $"Missing entity-type: {data}" );
                    return new Fiber() { Tag = FiberTag.Host, Type = type, Props = data, Return = parent, EffectTag = FiberEffect.New };
            }
        }

        private void CreateFiberChildren( Fiber fiber, Fiber fiberOld = null )
        {
            switch (fiber?.Tag)
            {
                case FiberTag.Component:
                    var reaction = (IDeref)fiber.Props;
                    // The reaction is dereferenced once and its value kept in State, so Refresh
                    // can detect a change by reference.
                    fiber.State = reaction.deref();
                    // fiberOld is passed on so a host fiber directly under this component is
                    // placed by the old view.
                    fiber.Child = BuildFiberTree( fiber.State, fiber, fiberOld );
                    break;
                case FiberTag.Host:
                    var children = ClojureObjectConverter.Get( fiber.Props, UIField.Children );
                    Fiber childHead = null;
                    if ( children != null )
                    {
                        Fiber siblingPrev = null;
                        // Children are built in order and linked through Sibling, with this fiber
                        // as their Return so their views attach under its view.
                        foreach (var childEntity in children.CastEnumerable())
                        {
                            var child = BuildFiberTree( childEntity, fiber );
                            if ( siblingPrev == null ) childHead = child;
                            else siblingPrev.Sibling = child;
                            siblingPrev = child;
                        }
                    }
                    fiber.Child = childHead;
                    break;
                default:
                    break;
            }
        }

        internal void RefreshFiberTree( Fiber fiber )
        {
            switch (fiber?.Tag)
            {
                case FiberTag.Component:
                    var reaction = (IDeref)fiber.Props;
                    var data = reaction.deref();
                    // Reference comparison: an unchanged value keeps the subtree and only
                    // refreshes it; a new value is reconciled against the old child.
                    if (fiber.State != data)
                    {
                        var wip = CreateFiberSelf(data, fiber);
                        fiber.Child = ReconcileFiber(wip, fiber.Child);
                        fiber.State = data;
                    }
                    else
                    {
                        RefreshFiberTree( fiber.Child );
                    }
                    break;
                case FiberTag.Host:
                    // Even with unchanged props a host re-runs post-sync: prepare resets the
                    // accumulated child data, children refresh and re-accumulate it, then this
                    // fiber's post-sync reads it.
                    fiber.EffectTag = FiberEffect.PreparePostUpdate;
                    ExecuteEffect( fiber );
                    for (var child = fiber.Child; child != null; child = child.Sibling)
                    {
                        RefreshFiberTree( child );
                    }
                    fiber.EffectTag = FiberEffect.PostUpdate;
                    ExecuteEffect( fiber );
                    break;
                default:
                    break;
            }
        }

        private Fiber ReconcileFiber( Fiber wip, Fiber cur )
        {
            // Same component function: the new fiber keeps the fresh reaction and takes the old
            // one's place.
            if ( wip != null && cur != null && wip.Type == cur.Type && wip.Tag == FiberTag.Component ) 
            {
                // update component when both component
                var reaction = (IDeref)wip.Props;
                var data = reaction.deref();
                wip.State = data;
                // wip's reaction takes over, so the old one leaves its sources.
                ((ReactionLazy)cur.Props).Dispose();
                // An equal value by reference adopts and refreshes the old child subtree;
                // otherwise the new data is reconciled against it.
                if (cur.State == data)
                {
                    wip.Child = cur.Child;
                    RefreshFiberTree( wip.Child );
                } 
                else
                {
                    var targetWip = CreateFiberSelf(data, wip);
                    wip.Child = ReconcileFiber(targetWip, cur.Child);
                }
                return wip;
            }

            if (wip != null && cur != null && wip.Type == cur.Type && wip.Tag == FiberTag.Host ) 
            {
                // update tag when both elements
                if (wip.Props == cur.Props)
                {
                    cur.Return = wip.Return;
                    RefreshFiberTree( cur );
                    return cur;
                }


                // Changed props: the new fiber takes over the old view and syncs it with a prepare
                // in one step.
                wip.StateNode = cur.StateNode;
                wip.EffectTag = FiberEffect.UpdateAndPreparePostUpdate;
                ExecuteEffect( wip );
                var children = ClojureObjectConverter.Get( wip.Props, UIField.Children );
                Fiber head = null;
                var curChild = cur.Child;
                Fiber siblingPrev = null;
                // Children match by position, not key: old A, B, C against new X, Y reconciles X
                // with A and Y with B, then C is reconciled with null and removed.
                foreach (var childEntity in children?.CastEnumerable() ?? Array.Empty<object>())
                {
                    var childWip = CreateFiberSelf(childEntity, wip);
                    var childNew = ReconcileFiber(childWip, curChild);
                    curChild = curChild?.Sibling;
                    // An adopted old fiber may still point at its old next sibling, so the link is
                    // cut before relinking.
                    childNew.Sibling = null;
                    if ( siblingPrev == null ) head = childNew;
                    else siblingPrev.Sibling = childNew;
                    siblingPrev = childNew; 
                }

                while( curChild != null )
                {
                    ReconcileFiber( null, curChild );
                    curChild = curChild.Sibling;
                }

                wip.Child = head;
                // Post-sync after the children, as in a fresh build.
                ExecuteEffect( wip );
                return wip;
            }

            // Ensure that the displayed entity always corresponds to the direct child of the fiber that is rendered at once.
            var isRemoved = false;
            var isAddNew = false;

            // Different types mean replacement: the old fiber is removed and the new one added.
            if (wip != null && cur != null && wip.Type != cur.Type )
            {
                isRemoved = true;
                isAddNew = true;
            }

            if (wip != null && cur == null)
            {
                isAddNew = true;
            }

            if (wip == null && cur != null) // 移除
            {
                isRemoved = true;
            }

            Fiber current = null;

            if (isRemoved)
            {
                // Reactions in the whole dropped subtree are disposed; component fibers are walked
                // down their Child chain to the first host fiber, whose view gets the Remove
                // effect.
                DisposeReactions( cur );
                var newCur = cur;
                while (newCur?.Tag == FiberTag.Component)
                {
                    newCur = newCur.Child;
                }
                
                if (newCur != null && newCur.Tag == FiberTag.Host)
                {
                    newCur.EffectTag = FiberEffect.Remove;
                    current = newCur;
                }

            }
            
            if (isAddNew)  // current && wip, 复用
            {
                if ( wip.Tag == FiberTag.Host)
                {
                    // Passing the removed host fiber places the new view at the old view's sibling
                    // index.
                    ExecuteEffect( wip, current );
                    CreateFiberChildren( wip );
                }
                else if ( wip.Tag == FiberTag.Component )
                {
                    ExecuteEffect( wip );
                    // A component hands the removed fiber to its child build instead, so its first
                    // host view takes that position.
                    CreateFiberChildren( wip, current );
                }

                // For a new host this second call runs its post-sync after its children.
                ExecuteEffect( wip );
            }

            if (current != null)
            {
                // Removal runs last, so the old view still exists while the replacement reads its
                // sibling index.
                ExecuteEffect( current );
            }

            return wip;
        }

        /// <summary>
        /// Disposes the reactions of a dropped fiber and of every fiber below it, so they leave
        /// their sources.
        /// </summary>
        private static void DisposeReactions( Fiber fiber )
        {
            for (var child = fiber.Child; child != null; child = child.Sibling)
            {
                DisposeReactions( child );
            }
            ( fiber.Props as ReactionLazy )?.Dispose();
        }

        private void ExecuteEffect( Fiber fiber, Fiber fiberOld = null )
        {
            try
            {
                ExecuteEffectCore( fiber, fiberOld );
            }
            catch (Exception e)
            {
                // If the handler returns, the walk continues and the fiber keeps the effect tag it
                // had, since tags change only after a successful executor call.
                _errorHandler.Invoke( e );
            }
        }

        private void ExecuteEffectCore( Fiber fiber, Fiber fiberOld )
        {
            if (fiber == null) return;
            if (fiber.EffectTag == FiberEffect.Null) return;
            var type = (string)fiber.Type;
            var data = fiber.Props;
            // 考虑到目前不支持列表操作, 先暂时向上找两层
            var parentStateNode = fiber.Return?.StateNode;
            // Two levels cover a host fiber under one component fiber; with deeper nesting the
            // parent node stays null, and the executor then attaches to its root canvas.
            if (parentStateNode == null)  parentStateNode = fiber.Return?.Return?.StateNode;
            switch (fiber.EffectTag)
            {
                case FiberEffect.New:
                    // The old fiber's view, or failing that its parent's, is the sibling the new
                    // view is placed by.
                    var siblingPrev = fiberOld?.StateNode;
                    if (siblingPrev == null) siblingPrev = fiberOld?.Return?.StateNode;
                    fiber.StateNode = _uiSyncer.CreateStateNode(siblingPrev, type, data, parentStateNode);
                    fiber.EffectTag = FiberEffect.PostUpdate;
                    break;
                case FiberEffect.UpdateAndPreparePostUpdate:
                    fiber.StateNode = _uiSyncer.SyncStateNode(fiber.StateNode, type, data, parentStateNode);
                    fiber.StateNode = _uiSyncer.PreparePostSync(fiber.StateNode, type, data, parentStateNode);
                    fiber.EffectTag = FiberEffect.PostUpdate;
                    break;
                case FiberEffect.PreparePostUpdate:
                    fiber.StateNode = _uiSyncer.PreparePostSync(fiber.StateNode, type, data, parentStateNode);
                    fiber.EffectTag = FiberEffect.PostUpdate;
                    break;
                case FiberEffect.PostUpdate:
                    fiber.StateNode = _uiSyncer.PostSyncStateNode(fiber.StateNode, type, data, parentStateNode);
                    fiber.EffectTag = FiberEffect.Null;
                    break;
                case FiberEffect.Remove:
                    // Removing a fiber that has no view is reported as an error.
                    if (fiber.StateNode == null) throw new Exception($"Unexpected remove. {fiber}");
                    _uiSyncer.DestroyStateNode(fiber.StateNode);
                    fiber.StateNode = null;
                    fiber.EffectTag = FiberEffect.Null;
                    break;
                case FiberEffect.Null:
                    break;
            }
        }
    }
}
