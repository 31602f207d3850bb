/*
 * Node of a fiber tree: Return, Child and Sibling link a node to its parent, first child and next
 * sibling, and Copy makes a shallow clone.
 */
using System.Diagnostics.CodeAnalysis;

namespace Nornerio.UI.React {
    public class Fiber {
        public FiberTag Tag;
        public object Type;
        public object StateNode;
        public object Props;
        public object State;
        public Fiber Return;
        public Fiber Child;
        public Fiber Sibling;
        public FiberEffect EffectTag;

        [ExcludeFromCodeCoverage]
        public override string ToString() => $"[Fiber, {Tag}, {Type}, {Props}, {State}]";

        /// <summary>
        /// The clone shares every referenced object and link with the original, and nodes that
        /// point at the original still point at it, not at the copy.
        /// </summary>
        public Fiber Copy() {
            var old = this;
            return new Fiber {
                Tag = old.Tag,
                Type = old.Type,
                StateNode = old.StateNode,
                Props = old.Props,
                State = old.State,
                Return = old.Return,
                Child = old.Child,
                Sibling = old.Sibling,
                EffectTag = old.EffectTag
            };
        }
    }
}
