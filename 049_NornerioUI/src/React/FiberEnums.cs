/*
 * Enumerates the effect a fiber carries and whether a fiber is a component or a host node.
 */
namespace Nornerio.UI.React {
    public enum FiberEffect {
        Null,
        New,
        UpdateAndPreparePostUpdate,
        PreparePostUpdate,
        PostUpdate,
        Remove
    }

    public enum FiberTag {
        Component,
        Host
    }
}
