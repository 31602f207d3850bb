/*
 * Manages the views of a scene and its configured sub-scenes over the scene's lifetime. On Start,
 * a coroutine collects every ModelingView marked AutoRegister in the main scene and its sub-scenes
 * and joins them with the inspector list. It calls RegMyUnityPubsub on each and then runs Init,
 * which notifies the scene controller and publishes a load-finished topic. OnDestroy destroys the
 * scene controller, unsubscribes view handlers that belong to these scenes or are gone, and
 * publishes an unload topic. The scene config is looked up by the build index of this object's
 * scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cheers;
using Cysharp.Threading.Tasks;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Components
{
    /// <summary>
    /// 占位符数据管理。
    /// 此类会在场景启动时加载view，则Awake，Start都会被调用；在场景结束后，OnDestroy会调用，需要做内存管理等操作。
    /// </summary>
    public class ViewsManager : MonoBehaviour
    {
        const string TAG = "#ViewsManager#";
        
        public bool autoRegister;
        [Header("已废弃，推荐使用view的autoRegister配置")]
        public ModelingView[] views;
        
        private ISceneConfig _sceneCfg;
        
        /// <summary>
        /// Looks the config up on first use if Awake has not already set it.
        /// </summary>
        private ISceneConfig SceneCfg
        {
            get
            {
                if (_sceneCfg == null)
                {
                    _sceneCfg = SceneLoader.Instance.GetSceneConfig(gameObject.scene.buildIndex);
                }

                return _sceneCfg;
            }
        }

        void Awake()
        {
            _sceneCfg = SceneLoader.Instance.GetSceneConfig(gameObject.scene.buildIndex);
        }

        void OnDestroy()
        {
            Dispose();
        }

        void Start()
        {
            StartCoroutine(RegisterModelingViews());
        }

        void Init()
        {
            // 回调场景化控制器方法受理当前场景view的一次性加载完成后的逻辑处理（分步协程模式）
            var sceneController = App.controllerHub.GetOrCreateSceneController(SceneCfg.SceneType);

            // Only a QueuedModelingViewController is called directly here; other controller types
            // are not called.
            if (sceneController is QueuedModelingViewController queueCtrl)
            {
                queueCtrl.ViewLoadFinish();
            }
            
            // 对外表达场景加载完成
            App.Topics.Publish(new SceneViewLoadFinishTopic((SceneCfg.SceneType)));
        }

        /// <summary>
        /// 加载子场景
        /// </summary>
        [ClickMe("加载子场景")]
        void LoadSubScenes()
        {
            Array.ForEach(SceneCfg.SubScenes, s =>
            {
                SceneHelper.SceneAdditiveLoader.Load(s, false);
            });
        }

        /// <summary>
        /// 卸载子场景
        /// </summary>
        [ClickMe("卸载子场景")]
        void UnloadSubScenes()
        {
            Array.ForEach(SceneCfg.SubScenes, s =>
            {
                SceneHelper.SceneAdditiveLoader.Unload(SceneLoader.Instance.GetSceneBuildId(s), false);
            });
        }

        void Dispose()
        {
            App.controllerHub.DestroySceneController(SceneCfg.SceneType);

            // Collects the build indices of every sub-scene plus this scene, used below to choose
            // which handlers to drop.
            var ids = SceneCfg.SubScenes.Select(SceneLoader.Instance.GetSceneBuildId).Concat(new[] {SceneCfg.BuildIndex}).ToArray();

            // 销毁当前或子场景view相关订阅
            App.viewModelPubsub.GetAllHandler().Where(v =>
            {
                // Handlers that are not a ModelingView are removed only when null. A ModelingView
                // is removed when Unity reports it destroyed or when it lives in one of these
                // scenes.
                if ((v as ModelingView) is var ele && ReferenceEquals(ele, null))
                {
                    return v == null;
                }

                return ele == null || ids.Contains(ele.gameObject.scene.buildIndex);
            }).ForEach(v => { App.viewModelPubsub.UnSubscribe(v); });

            // 对外表达场景卸载
            App.Topics.Publish(new SceneViewUnloadTopic(SceneCfg.SceneType));
        }

        private bool IsScenesLoaded()
        {
            if (SceneCfg.SubScenes.Length != 0)
            {
                var sceneCount = SceneManager.sceneCount;
                // With sub-scenes configured, the check needs more open scenes than sub-scenes and
                // every open scene loaded; for example, 2 sub-scenes need at least 3 scenes.
                if (sceneCount <= SceneCfg.SubScenes.Length) return false;
                for (int i = 0; i < sceneCount; i++)
                {
                    if (SceneManager.GetSceneAt(i).isLoaded == false)
                        return false;
                }
            }

            return true;
        }
        
        private HashSet<ModelingView> GetAutoRegViewsFromScene(ISceneConfig sceneConfig)
        {
            var subScenes = sceneConfig.SubScenes.Select(SceneLoader.Instance.GetSceneBuildId).ToArray();
            
            var modelViews = new HashSet<ModelingView>();
        
            for (int i = 0; i < SceneManager.sceneCount; i++)
            {
                Scene scene = SceneManager.GetSceneAt(i);
                // Scenes are matched by build index, so every open scene with this scene's index
                // or a sub-scene's index is searched.
                if (scene.buildIndex == sceneConfig.BuildIndex || subScenes.Contains(scene.buildIndex))
                {
                    foreach (var go in scene.GetRootGameObjects())
                    {
                        // Passing true also collects views on inactive objects.
                        var eles = go.GetComponentsInChildren<ModelingView>(true);
                        foreach (var e in eles)
                        {
                            if (e.AutoRegister)
                            {
                                modelViews.Add(e);
                            }
                        }
                    }
                }
            }

            return modelViews;
        }

        IEnumerator RegisterModelingViews()
        {
            // 读取场景中包含的所有view里配置自动注册的view（包含子场景）
            var tempViews = GetAutoRegViewsFromScene(SceneCfg);

            // 去重合并，保证唯一性
            var hashSet = new HashSet<ModelingView>(tempViews);
            
            // Init runs only after this yield resumes, so it follows the registration of the
            // listed views.
            yield return views.Concat(hashSet).ForEach(v =>
            {
                v.RegMyUnityPubsub();
            }).ToYieldable(TaskType.NewBeeTask);

            // 在所有view注册完成后，进行场景的view初始化相关的操作
            Init();
        }
        
        /// <summary>
        /// Static, so a model can be queued on the common publish queue without a ViewsManager
        /// instance.
        /// </summary>
        public static void ReceiveViewModel(object model)
        {
            App.commonPubQueue.AddToTail(model);
        }
    }

    /// <summary>
    /// Published once a scene's views are registered; it carries only the scene type.
    /// </summary>
    class SceneViewLoadFinishTopic
    {
        public readonly SceneType SceneType;
        public SceneViewLoadFinishTopic(SceneType sceneType)
        {
            SceneType = sceneType;
        }
    }

    /// <summary>
    /// Published from Dispose after the scene's subscriptions are removed.
    /// </summary>
    class SceneViewUnloadTopic
    {
        public readonly SceneType SceneType;
        public SceneViewUnloadTopic(SceneType sceneType)
        {
            SceneType = sceneType;
        }
    }
}
