/*
 * Keeps one shared set of every GraphicRaycaster found in loaded scenes, so UI input can be turned
 * off everywhere except on chosen raycasters and turned back on later. After
 * RegisterGraphicRaycasterHub hooks scene events, each loaded scene is scanned and recorded, and
 * unloading drops destroyed raycasters. DisabledRaycasters turns off and records every enabled
 * raycaster not in the ignore list, and gives the ignored ones a camera. RestoreRaycasters
 * re-enables the first group, gives the second its camera again and empties both records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Cam;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Components.TopicApp
{
    public class GraphicRaycasterHub : IDisposable
    {
        static GraphicRaycasterHub _instant;
        public static GraphicRaycasterHub Instant()
        {
            lock (locker)
            {
                // Created on the first call under the lock, so every later call gets the same hub.
                return _instant ?? (_instant = new GraphicRaycasterHub());
            }
        }

        /// <summary>
        /// Private, so Instant is the only way to get a hub.
        /// </summary>
        GraphicRaycasterHub()
        {
        }

        /// <summary>
        /// Scenes loaded before this call are never tracked, and a forceScan only rescans scenes
        /// recorded through these handlers.
        /// </summary>
        public void RegisterGraphicRaycasterHub()
        {
            SceneManager.sceneLoaded += SceneManagerOnSceneLoaded;
            SceneManager.sceneUnloaded += SceneManagerOnSceneUnloaded;
        }


        /// <summary>
        /// Only unhooks the scene events; the tracked sets are kept.
        /// </summary>
        public void Dispose()
        {
            SceneManager.sceneLoaded -= SceneManagerOnSceneLoaded;
            SceneManager.sceneUnloaded -= SceneManagerOnSceneUnloaded;
        }

        void SceneManagerOnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // Recorded so that a forceScan can scan this scene again later.
            _activeScene.Add(scene);
            ScanGraphicRaycasters(scene);
        }

        void SceneManagerOnSceneUnloaded(Scene scene)
        {
            _activeScene.Remove(scene);
            // Destroyed Unity components compare equal to null, so rebuilding the set drops the
            // unloaded scene's raycasters along with any other destroyed ones.
            _graphicRaycasters =
                new HashSet<GraphicRaycaster>(_graphicRaycasters.Where(graphicRaycaster => graphicRaycaster != null));
        }

        void ScanGraphicRaycasters(Scene scene)
        {
            // Passing true includes inactive objects, so hidden canvases are tracked too, and the
            // HashSet ignores repeats when a scene is scanned again.
            foreach (var raycaster in scene.GetRootGameObjects()
                         .SelectMany(root => root.GetComponentsInChildren<GraphicRaycaster>(true)))
            {
                _graphicRaycasters.Add(raycaster);
            }
        }

        /// <summary>
        /// forceScan picks up raycasters created after their scene loaded; a null camera means the
        /// current active camera.
        /// </summary>
        public void DisabledRaycasters(bool forceScan = false, IEnumerable<GraphicRaycaster> ignoreGraphicRaycaster = null,
            UnityEngine.Camera camera = null)
        {
            lock (locker)
            {
                if (forceScan)
                {
                    foreach (var scene in _activeScene)
                    {
                        ScanGraphicRaycasters(scene);
                    }
                }

                _graphicRaycasters.ForEach(raycaster =>
                {
                    // Raycasters that are already off are not recorded, so Restore won't switch on
                    // one that was off before this call.
                    if (raycaster == null || !raycaster.enabled)
                    {
                        return;
                    }

                    // With no ignore list, every enabled raycaster is turned off.
                    if (ignoreGraphicRaycaster == null || !ignoreGraphicRaycaster.Contains(raycaster))
                    {
                        raycaster.enabled = false;
                        _disabledRaycasters.Add(raycaster);
                    }
                    else
                    {
                        SetActiveCamera(raycaster,
                            camera ? camera : CameraManager.CurrentInstance.CurrentActiveCamera);
                        _activedRaycasters.Add(raycaster);
                    }
                });
            }
        }

        public void RestoreRaycasters(UnityEngine.Camera camera = null)
        {
            lock (locker)
            {
                // Example: with A and B enabled and B ignored, A was turned off and recorded, and
                // B was given the camera; here A comes back on and B is given the camera again.
                _disabledRaycasters.ForEach(raycaster =>
                {
                    if (raycaster != null)
                    {
                        raycaster.enabled = true;
                    }
                });
                // Clearing makes a second Restore do nothing until the next DisabledRaycasters
                // call.
                _disabledRaycasters.Clear();
                _activedRaycasters.ForEach(raycaster =>
                {
                    if (raycaster != null)
                    {
                        SetActiveCamera(raycaster,
                            camera ? camera : CameraManager.CurrentInstance.CurrentActiveCamera);
                    }
                });
                _activedRaycasters.Clear();
            }
        }

        public void SetActiveCamera(GraphicRaycaster raycaster, UnityEngine.Camera camera)
        {
            if (raycaster == null)
            {
                return;
            }

            // Only world-space canvases get the camera; canvases in other render modes keep
            // theirs.
            var canvas = raycaster.GetComponent<Canvas>();
            if (canvas.renderMode == RenderMode.WorldSpace)
            {
                canvas.worldCamera = camera;
            }
        }

        HashSet<UnityEngine.SceneManagement.Scene> _activeScene = new HashSet<UnityEngine.SceneManagement.Scene>();
        HashSet<GraphicRaycaster> _graphicRaycasters = new HashSet<GraphicRaycaster>();

        /// <summary>
        /// Only these raycasters are turned back on by RestoreRaycasters.
        /// </summary>
        HashSet<GraphicRaycaster> _disabledRaycasters = new HashSet<GraphicRaycaster>();
        /// <summary>
        /// Ignored raycasters stay enabled; only their canvas camera is set again on restore.
        /// </summary>
        HashSet<GraphicRaycaster> _activedRaycasters = new HashSet<GraphicRaycaster>();
        static readonly object locker = new object();
    }
}
