/*
 * Adapts an IResourceProvider to the ResourceProvider delegate. Byte-array results are decoded as
 * GIFs into FrameAnimations and other results pass through unchanged. The returned dispose action
 * destroys any frame textures, then disposes the underlying resource.
 */
using System;
using Nornerio.ResourceManager;
using UnityEngine;

namespace Nornerio.UI.Unity.Anim {
    public static class ResourceProviderBridge {
        public static ResourceProvider CreateResourceProvider(IResourceProvider spriteProvider) {
            return async (domain, id, cancel) => {
                if (id == null) {
                    // A null id yields no value and no dispose action.
                    return (null, null);
                }
                var res = spriteProvider.GetResource(domain, id);
                var obj = await res.ResourceAsync();
                if (!cancel.IsCancellationRequested && obj is byte[] data) {
                    // A cancelled decode returns null, so the value becomes null while the dispose
                    // action still releases the resource.
                    var ret = await data.DecodeGif(cancel);
                    obj = ret;
                }
                return (obj, () => {
                    if(obj is FrameAnimation frameAnimation) {
                        foreach (var t in frameAnimation.Frames ?? Array.Empty<Texture>()) {
                            if (t != null) {
                                UnityEngine.Object.Destroy(t);
                            }
                        }
                    }
                    res.Dispose();
                });
            };
        }
    }
}
