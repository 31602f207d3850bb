/*
 * Spawns a prop under a renderer through PropUISyncer with the app's prop config and returns an
 * action that destroys the spawned object if it still exists.
 */
using System;
using AppIntegrated.UIBridge;
using Components.Prop;
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
	public static class PropSyncer
	{
		public static Action SyncProp(Transform renderer, object data)
		{
			var go = PropUISyncer.CreateProp(UIContext.PropConfig, renderer.transform, data);
			return () =>
			{
				if (go != null && go.gameObject != null)
				{
					UnityEngine.Object.Destroy(go.gameObject);
				}
			};
		}
	}
}
