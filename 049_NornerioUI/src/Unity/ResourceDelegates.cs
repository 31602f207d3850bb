/*
 * Delegates for loading a resource with its release action, and for processing a loaded resource
 * into a returned Action.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Nornerio.UI.Unity {
    public delegate Task<(object val, Action dispose)> LoadResource(CancellationToken token);

    public delegate Action ProcessResource(object resource);
}
