/*
 * Holds lists of popup prefabs in ScriptableObject assets loaded from Resources and cached in a
 * static dictionary keyed by resource name. There is one global asset, plus per-scene assets
 * mapped from SceneType. Prefab lookups by component type search every cached asset, while each
 * asset tracks the popups it has created so Show can reuse them. Show and Hide toggle those
 * instances and move that asset's canvas sorting counter up and down. An asset must be loaded,
 * synchronously or through the coroutine loaders, before lookups can find its prefabs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

namespace GameBase {
    [CreateAssetMenu(fileName = "PopupConfig.asset")]
    public class PopupConfig : ScriptableObject {
        public const string MessageBoxPrefab = "MessageBoxMobile";
        public const string MessageBoxWithTitlePrefab = "MessageBoxMobileWithTitle";
        public const string ConfirmationBoxPrefab = "ConfirmationBoxMobile";
        public const string LoginBoxPrefab = "Login";
        public const string QueueBoxPrefab = "QueueSpriteMobile";
        public const string WaitingPrefab = "Waiting";
        public const string CancellablePrefab = "CancellableWaiting";

        private const string PrefabPath = "GlobalPopup";

        private List<MonoBehaviour> m_Popups = new List<MonoBehaviour>();
        private static Dictionary<SceneType, string> sceneConfig = new Dictionary<SceneType, string>() {
            {SceneType.Home, "HomePopup"} //主頁的彈窗
        };

        public GameObject[] PopupPrefabList;
        private int m_currentSortingOrder = 0;

        /// <summary>
        /// Maps a SystemPopup value to its prefab name; a value with no matching case returns an
        /// empty string.
        /// </summary>
        public static string GetPopupPrefabName(SystemPopup pop) {
            string prefab = string.Empty;
            switch (pop) {
                case SystemPopup.MessageBox:
                    prefab = MessageBoxPrefab;
                    break;
                case SystemPopup.MessageBoxWithTitle:
                    prefab = MessageBoxWithTitlePrefab;
                    break;
                case SystemPopup.ConfirmBox:
                    prefab = ConfirmationBoxPrefab;
                    break;
                case SystemPopup.LoginBox:
                    prefab = LoginBoxPrefab;
                    break;
                case SystemPopup.QueueBox:
                    prefab = QueueBoxPrefab;
                    break;
                case SystemPopup.Waiting:
                    prefab = WaitingPrefab;
                    break;
                case SystemPopup.CancellableWaiting:
                    prefab = CancellablePrefab;
                    break;
            }
            return prefab;
        }

        public static PopupConfig Instance {
            get {
                return Load(PrefabPath);
            }
        }

        public static PopupConfig SceneInstance {
            get {
                return LoadScene(SceneLoader.Instance.NowSceneName);
            }
        }

        /// <summary>
        /// Clears the cache and calls Resources.UnloadUnusedAssets so configs no longer referenced
        /// can be released; the next Load reads them again.
        /// </summary>
        public static void ClearInstance() {
            s_instance.Clear();
            Resources.UnloadUnusedAssets();
        }

        public static PopupConfig Load(string name) {
            PopupConfig config = null;
            // A failed Resources.Load caches null, so later calls for that name return null
            // without retrying until the entry is removed.
            if (!s_instance.TryGetValue(name, out config)) {
                config = Resources.Load<PopupConfig>(name);

                s_instance.Add(name, config);
            }
            return config;
        }

        /// <summary>
        /// Returns null for a scene with no entry in sceneConfig; only Home is mapped.
        /// </summary>
        public static PopupConfig LoadScene(SceneType scene) {
            string configName = string.Empty;
            if (!sceneConfig.TryGetValue(scene, out configName)) {
                return null;
            }
            return Load(configName);
        }

        public static void UnloadScene(SceneType scene) {
            string configName = string.Empty;
            if (!sceneConfig.TryGetValue(scene, out configName)) {
                return;
            }
            s_instance.Remove(configName);
            // Only the cache entry is dropped; popups already instantiated from that asset stay in
            // the scene.
            Components.App.memoryManager.RequireFreeMemory(false);
        }

        private static Dictionary<string, PopupConfig> s_instance = new Dictionary<string, PopupConfig>();

        public static IEnumerator LoadAsync(string name = PrefabPath) {
            PopupConfig config = null;
            // Any cached entry, even a null one from a failed load, ends the coroutine without
            // loading.
            if (s_instance.TryGetValue(name, out config)) {
                //已經被讀過了
                yield break;
            }

            ResourceRequest req = Resources.LoadAsync<PopupConfig>(name);
            while (!req.isDone) {
                // Yielding the progress float makes a Unity coroutine wait one frame per check.
                yield return req.progress;
            }
            config = req.asset as PopupConfig;
            // Overwrites any entry a synchronous Load or another request cached for the same name
            // while this request was in flight.
            s_instance[name] = config;
        }

        public static IEnumerator LoadSceneAsync(SceneType scene) {
            string configName = string.Empty;
            if (!sceneConfig.TryGetValue(scene, out configName)) {
                yield break;
            }

            // Yielding the nested enumerator runs LoadAsync to its end before this coroutine
            // finishes.
            yield return LoadAsync(configName);

        }

        public T InstantiatePopup<T>(string prefName = null) where T : MonoBehaviour {
            T prefab = GetPopupPrefab<T>(prefName);
            if (prefab != null) {
                return Instantiate(prefab);
            }

            return null;
        }

        public T GetPopupPrefab<T>(string prefName = null) where T : MonoBehaviour {
            T prefab = null;
            if (TryGetPopupPrefab<T>(prefName, out prefab)) {
                return prefab;
            }

            return null;
        }


        /// <summary>
        /// Searches only this asset's list by exact GameObject name, and the new object is not
        /// tracked, so Show and Hide never see it.
        /// </summary>
        public GameObject InstantiatePopup(string name) {
            foreach (var pop in PopupPrefabList) {
                if (pop.name == name) {
                    return UnityEngine.GameObject.Instantiate(pop);
                }
            }
            return null;
        }

        public T Show<T>(string prefName = null) where T : MonoBehaviour {
            T popup = null;
            // An existing tracked instance is reused even if hidden; a new one is created and
            // recorded only when none matches.
            if (!TryGetPopupInstance<T>(prefName, out popup)) {
                popup = InstantiatePopup<T>(prefName);
                if (popup != null) {
                    m_Popups.Add(popup);
                }
            }
            if (popup != null) {
                popup.gameObject.SetActive(true);

                popup.transform.SetAsLastSibling();
                Canvas canv = popup.GetComponent<Canvas>();
                if (canv != null) {
                    // Each Show that finds a popup raises the counter and each Hide that finds one
                    // lowers it, whether or not the popup was already visible, so the counter
                    // stays balanced only when calls are paired.
                    canv.sortingOrder = m_currentSortingOrder++;
                }
            }
            return popup;
        }

        public void Hide<T>(string prefName = null) where T : MonoBehaviour {
            T popup = null;
            if (TryGetPopupInstance<T>(prefName, out popup)) {
                popup.gameObject.SetActive(false);
                m_currentSortingOrder--;
            }
        }

        private static bool TryGetPopupPrefab<T>(string prefName, out T prefab) where T : MonoBehaviour {
            // Walks every cached config, not just this one, and skips null entries from failed
            // loads. With prefName null the first prefab that has a T component wins; otherwise
            // the names must match exactly.
            foreach (var config in s_instance.Values) {
                if (config == null) {
                    continue;
                }
                foreach (var popPrefab in config.PopupPrefabList) {
                    var t = popPrefab.GetComponent<T>();
                    if (t != null) {
                        if (prefName == null || (t.name == prefName)) {
                            prefab = t;
                            return true;
                        }
                    }
                }
            }
            prefab = null;
            return false;
        }

        private bool TryGetPopupInstance<T>(string prefName, out T instance) where T : MonoBehaviour {
            instance = null;
            // Walks backwards so RemoveAt on destroyed popups does not skip entries, and so the
            // most recently added match is found first.
            for (int i = m_Popups.Count - 1; i >= 0; i--) {
                var popup = m_Popups[i];
                if (popup == null || popup.Equals(null)) {
                    m_Popups.RemoveAt(i);
                    continue;
                }
                if (popup is T) {
                    // Clones get names like Login(Clone), so a prefix match is accepted when the
                    // next character is not a letter or digit. For example, prefName Login matches
                    // Login(Clone) but not LoginBox(Clone), where B follows.
                    if (prefName == null || (popup.name.StartsWith(prefName, System.StringComparison.Ordinal)
                        && (popup.name.Length == prefName.Length || !char.IsLetterOrDigit(popup.name[prefName.Length])))) {
                        instance = popup as T;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Drops empty slots from PopupPrefabList, since TryGetPopupPrefab and InstantiatePopup
        /// read each entry without a null check.
        /// </summary>
        [Cheers.ClickMe, ContextMenu("整理")]
        private void ArrangePrefabList() {
            var q = PopupPrefabList.Where(go => go != null);
            PopupPrefabList = q.ToArray();
        }
    }
}
