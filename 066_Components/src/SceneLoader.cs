/*
 * Maps each SceneType to a Unity build index and switches the main scene one at a time. Load
 * unloads the current scene and its sub-scenes, records the previous and current configs, emits
 * OnSceneLoad, then loads the new sub-scenes and main scene through SceneAdditiveLoader.
 * PrepareSceneLoadEvent starts a coroutine that polls each frame until the main scene and then
 * each sub-scene report loaded, and only then emits OnSceneLoadFinish, whose next emission clears
 * isLoading. A Load made while loading is deferred until a frame after that emission; global
 * scenes load separately but emit the same finish event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Components;
using Components.SceneHelper;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using ViewComponents.Async;

public class SceneLoader
{
    private static SceneLoader m_instance;

    private const string TAG = "#SceneLoader# ";

    /// <summary>
    /// Emitted by UnloadWithSubScenes before any unload call is made.
    /// </summary>
    ISubject<SceneType> m_onSceneUnloadSubject = new Subject<SceneType>();

    private GlobalSceneConfig[] globalScenes;

    ISubject<SceneType> m_onSceneLoadSubject = new Subject<SceneType>();

    ISubject<SceneType> m_onSceneLoadFinishSubject = new Subject<SceneType>();

    /// <summary>
    /// RoomScene maps to many configs, one per game group; every other type in the table maps to
    /// one.
    /// </summary>
    Dictionary<SceneType, List<SceneConfig>> scenes = new Dictionary<SceneType, List<SceneConfig>>();
    /// <summary>
    /// Holds both scene and global configs keyed by build index; Add throws if two configs share an
    /// index.
    /// </summary>
    Dictionary<int, ISceneConfig> cfgsByBuildIdx = new Dictionary<int, ISceneConfig>();

    /// <summary>
    /// Requires Init to have filled sceneBuildIndex first; otherwise every config carries 0 and the
    /// second Add into cfgsByBuildIdx throws.
    /// </summary>
    private SceneLoader(ScenesConfig config)
    {
        foreach (var c in config.scenesConfig)
        {
            List<SceneConfig> cfg = null;
            if (scenes.TryGetValue(c.sceneType, out cfg))
            {
                cfg.Add(c);
            }
            else
            {
                cfg = new List<SceneConfig>() { c };
                scenes.Add(c.sceneType, cfg);
            }
            cfgsByBuildIdx.Add(c.sceneBuildIndex, c);
        }

        globalScenes = config.globalScenes;
        globalScenes.ForEach(s => { cfgsByBuildIdx.Add(s.sceneBuildIndex, s); });
    }

    /// <summary>
    /// Returns null for an unknown index, including the -1 that GetSceneBuildId returns on a miss.
    /// </summary>
    public ISceneConfig GetSceneConfig(int buildIndex)
    {
        ISceneConfig cfg = null;
        cfgsByBuildIdx.TryGetValue(buildIndex, out cfg);
        return cfg;
    }

    public static SceneLoader Instance
    {
        get
        {
            // First access loads the ScenesConfig resource and runs Init before the constructor
            // reads the build indices.
            if (m_instance == null)
            {
                m_instance = new SceneLoader(Resources.Load<ScenesConfig>("ScenesConfig").Init());
            }
            return m_instance;
        }
    }

    /// <summary>
    /// 这个方法如果在非ApplicationEntryScene场景中进行，可能会取得正在过渡中的场景名
    /// </summary>
    public int GetSceneBuildId(SceneType sceneType)
    {

        SceneConfig cfg = null;
        if (scenes.TryGetValue(sceneType, out var cfgs))
        {
            // A type listed once, such as Home, is used without checking the game sign.
            if (cfgs.Count == 1)
            {
                cfg = cfgs[0];
            }
            else
            {
                var gameType = GameSigns.Parse(AppController.GameSign);
                // If the filter leaves exactly one config, it is used. With several, the legacy
                // replay flag decides. With none, the result is null and the method returns -1.
                // For example, PRISAVIO matches both the shared 3DCDD;3DGD scene and 3DSREQW. A
                // legacy replay picks 3DSREQW; anything else picks the shared scene. GD matches
                // only the shared scene.
                var result = cfgs.Where(c => c.gameTypes.Contains(gameType)).ToArray();
                if (result.Length == 1)
                {
                    cfg = result[0];
                }
                else
                {
                    // Counts as legacy only when IsReplay and IsLegacyReplay are both true;
                    // configs that leave forLegacyReplay unset are false, so normal games and
                    // other replays pick them.
                    bool legecyReplay = AppController.Instance.IsReplay && AppController.Instance.IsLegacyReplay;
                    cfg = result.FirstOrDefault(s => s.forLegacyReplay == legecyReplay);
                }
            }
        }
        // Reached when the type is unknown or no config fits the game sign and replay flag.
        if (cfg == null)
        {
            DebugWrapper.LogError($"{TAG}Can't find scene: {sceneType} for {AppController.GameSign}  new-replay={AppController.Instance.IsLegacyReplay}");
            return -1;
        }
        return cfg.sceneBuildIndex;
    }

    public void LoadGlobals()
    {
        // GlobalTest is held back here and loaded only by LoadGlobalTest; the active scene is left
        // unchanged.
        foreach (var s in globalScenes.Where(s => s.SceneType != SceneType.GlobalTest))
        {
            SceneManager.LoadSceneAsync(s.sceneBuildIndex, LoadSceneMode.Additive);
            // 这个必须在AsyncOperation返回之后再调用，否则如果返回的AsyncOperation为null会失败
            PrepareSceneLoadEvent(s, false);
        }
    }

    /// <summary>
    /// Loads only the GlobalTest entries, with the same additive load and finish event as
    /// LoadGlobals.
    /// </summary>
    public void LoadGlobalTest()
    {
        (from s in globalScenes
         where
         s.SceneType == SceneType.GlobalTest
         select s)
            .ForEach(s =>
            {
                SceneManager.LoadSceneAsync(s.BuildIndex, LoadSceneMode.Additive);
                // 这个必须在AsyncOperation返回之后再调用，否则如果返回的AsyncOperation为null会失败
                PrepareSceneLoadEvent(s, false);
            });
    }

    /// <summary>
    /// Synchronous mode returns null, so callers must handle a null operation.
    /// </summary>
    public AsyncOperation Unload(int sceneId, bool async)
    {
        if (async)
        {
            return SceneManager.UnloadSceneAsync(sceneId);
        }
        else
        {
            SceneManager.UnloadScene(sceneId);
            return null;
        }
    }

    AsyncOperation UnloadWithSubScenes(ISceneConfig sceneConfig, bool async)
    {
        m_onSceneUnloadSubject.OnNext(sceneConfig.SceneType);
        if (sceneConfig.SubScenes.Length > 0)
        {
            sceneConfig.SubScenes
            .ForEach(s =>
            {
                // Sub-scenes resolve through GetSceneBuildId, so they follow the same game-sign
                // rules; their operations are discarded and only the main scene's is returned.
                SceneAdditiveLoader.Unload(GetSceneBuildId(s), async);
            });
        }
        return SceneAdditiveLoader.Unload(sceneConfig.BuildIndex, async);
    }

    public IObservable<SceneType> OnSceneUnload => m_onSceneUnloadSubject.LetObserverNextSafe();

    public IObservable<SceneType> OnSceneLoad => m_onSceneLoadSubject.LetObserverNextSafe();

    public IObservable<SceneType> OnSceneLoadFinish => m_onSceneLoadFinishSubject.LetObserverNextSafe();

    /// <summary>
    /// Set by Load and cleared by the next OnSceneLoadFinish emission after it.
    /// </summary>
    bool isLoading;
    public bool IsLoading => isLoading;

    /// <summary>
    /// 加载指定场景
    /// 不支持并发加载
    /// </summary>
    public AsyncOperation Load(SceneType sceneType, bool async = false)
    {
        if (isLoading)
        {
            // Asking again for the scene already being loaded is dropped without logging or
            // queuing.
            if (sceneType == NowSceneName) return null;
            DebugWrapper.LogError($"场景加载({LastSceneName}->{NowSceneName})尚未完成，不应该调用切换场景({sceneType})！请检查调用时机！");
            App.uniReport.Log($"在场景正在加载时再次调用加载场景！" + StackTraceUtility.ExtractStackTrace(), Nornerio.Bamboo.UniReport.Severity.Error);
            // Only the latest deferred request survives: loading Home, then calling
            // Load(RoomScene) and Load(Main) before it finishes, disposes the RoomScene request
            // and replays only Main.
            waitingLoadRequest?.Dispose();
            // The one-frame delay lets the isLoading reset from the same emission run first, so
            // the replayed call proceeds.
            waitingLoadRequest = OnSceneLoadFinish.Take(1).DelayFrame(1).Subscribe(_ =>
            {
                waitingLoadRequest = null;
                Load(sceneType, async);
            });
            return null;
        }
        isLoading = true;
        int buildIdx = GetSceneBuildId(sceneType);
        var sceneConfig = GetSceneConfig(buildIdx);

        // Null and default both mean nothing has been loaded yet, as on the first Load, so nothing
        // is unloaded.
        if (NowSceneName != SceneType.Null && NowSceneName != default(SceneType))
        {
            UnloadWithSubScenes(_nowScene, async);
        }

        // Current and last are updated before OnSceneLoad fires, so subscribers read the new
        // NowSceneName.
        _lastScene = _nowScene;
        _nowScene = sceneConfig;
        m_onSceneLoadSubject.OnNext(NowSceneName);
        var continueLoadScenes = _nowScene.SubScenes;
        if (continueLoadScenes != null)
        {
            // Sub-scenes are requested before the main scene.
            continueLoadScenes.ForEach(s => SceneAdditiveLoader.Load(s, async));
        }
        var result = SceneAdditiveLoader.Load(sceneType, async);
        // Subscribed before PrepareSceneLoadEvent because its coroutine runs up to its first yield
        // at once and could emit the finish event immediately if the scene already reports loaded.
        m_onSceneLoadFinishSubject
            .Take(1)
            .Subscribe(_ =>
            {
                isLoading = false;
            });
        // 这个必须在AsyncOperation返回之后再调用，否则如果返回的AsyncOperation为null会失败
        PrepareSceneLoadEvent(_nowScene, false);

        return result;
    }

    void PrepareSceneLoadEvent(ISceneConfig sceneConfig, bool setActiveScene)
    {
        // Runs on AsyncCoroutineRunner because SceneLoader is not a MonoBehaviour and cannot start
        // coroutines itself.
        AsyncCoroutineRunner.Instance.StartCoroutine(WaitSceneLoading(sceneConfig.BuildIndex, sceneConfig.SubScenes, () =>
        {
            if (setActiveScene)
            {
                SceneManager.SetActiveScene(SceneManager.GetSceneByBuildIndex(sceneConfig.BuildIndex));
            }
            m_onSceneLoadFinishSubject.OnNext(sceneConfig.SceneType);
        }));
    }

    ISceneConfig _lastScene;
    ISceneConfig _nowScene;

    /// <summary>
    /// Reports SceneType.Null until the first Load sets _nowScene.
    /// </summary>
    public SceneType NowSceneName => _nowScene?.SceneType ?? SceneType.Null;

    public SceneType LastSceneName => _lastScene?.SceneType ?? SceneType.Null;


    System.Collections.IEnumerator WaitSceneLoading(int sceneBuildIndex, IEnumerable<SceneType> subScenes, System.Action callback)
    {
        while (!IsSceneLoaded(sceneBuildIndex))
        {
            yield return null;
        }
        if (subScenes != null)
        {
            foreach (var ss in subScenes.Select(GetSceneBuildId).Select(GetSceneConfig))//@unsafe 如果找不到会返回null
            {
                // Each sub-scene is awaited in turn by yielding the nested iterator, which Unity
                // runs to completion before resuming here; nested waits pass no callback.
                yield return WaitSceneLoading(ss.BuildIndex, null, null);
            }
        }
        callback?.Invoke();
    }

    bool IsSceneLoaded(int sceneBuildId)
    {
        Scene s = SceneManager.GetSceneByBuildIndex(sceneBuildId);
        // A scene not yet loaded reports isLoaded false, so the caller keeps polling.
        return s.isLoaded;
    }

    /// <summary>
    /// Loads without touching isLoading, the current or last scene, sub-scenes or any event;
    /// synchronous mode returns null.
    /// </summary>
    public AsyncOperation LoadAdditive(SceneType sceneType, bool async = false)
    {
        var buildIdx = GetSceneBuildId(sceneType);
        if (async)
        {
            return SceneManager.LoadSceneAsync(buildIdx, LoadSceneMode.Additive);
        }
        else
        {
            SceneManager.LoadScene(buildIdx, LoadSceneMode.Additive);
            return null;
        }
    }

    /// <summary>
    /// Holds at most one deferred Load subscription, cleared when it fires.
    /// </summary>
    IDisposable waitingLoadRequest;
}

/// <summary>
/// Pairs a scene asset path with its build index in the serialized asset; Init looks configs up by
/// this path.
/// </summary>
[System.Serializable]
public class BuildIndexInfo
{
    public string path;
    public int buildIndex;
}


public class SceneConfig : ISceneConfig
{
    public string path;

    public int sceneBuildIndex;

    public SceneType sceneType;

    public SceneType[] subScenes;

    /// <summary>
    /// Used only when several configs share a SceneType, to match the parsed game sign.
    /// </summary>
    public GameType[] gameTypes;

    /// <summary>
    /// Splits configs of one game type: true entries serve legacy replays only.
    /// </summary>
    public bool forLegacyReplay;

    public int BuildIndex => sceneBuildIndex;

    public SceneType SceneType => sceneType;

    public SceneType[] SubScenes => subScenes;
}

public class GlobalSceneConfig : ISceneConfig
{
    public string path;

    public int sceneBuildIndex;

    public SceneType sceneType;

    public int BuildIndex => sceneBuildIndex;

    public SceneType SceneType => sceneType;

    /// <summary>
    /// Global scenes have no sub-scenes, so waiting covers only the scene itself.
    /// </summary>
    public SceneType[] SubScenes => System.Array.Empty<SceneType>();


}

/// <summary>
/// 场景配置
/// </summary>
[CreateAssetMenu(menuName = "NORNERIO/Scene config")]
public class ScenesConfig : ScriptableObject
{

    /// <summary>
    /// Must list every path used in the two static tables below, or Init throws.
    /// </summary>
    public BuildIndexInfo[] buildIds;

    /// <summary>
    /// Static tables shared by every ScenesConfig instance; Init writes build indices into these
    /// entries in place, and entries without gameTypes get an empty array so they never match the
    /// game-sign filter.
    /// </summary>
    static readonly SceneConfig[] Scenes = {
            new SceneConfig{path="Assets/Scenes/Main.unity",sceneType=SceneType.Main},
            new SceneConfig{path="Assets/Scenes/ApplicationEntryScenes.unity",sceneType=SceneType.ApplicationEntryScenes,
            subScenes=new SceneType[]{SceneType.Transfer}},
            new SceneConfig{path="Assets/Scenes/Transfer.unity",sceneType=SceneType.Transfer},
            new SceneConfig{path="Assets/Scenes/Home.unity",sceneType=SceneType.Home},
            new SceneConfig{path="Assets/Scenes/CreateAvatarScene.unity",sceneType=SceneType.CreateAvatarScene},
            new SceneConfig{path="Assets/Scenes/PlayerScene.unity",sceneType=SceneType.PlayerScene},
            new SceneConfig{path="Assets/Scenes/XiaoXiaoLe.unity",sceneType=SceneType.XiaoXiaoLe},

            new SceneConfig{path="Assets/Scenes/3DCDD;3DGD/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.CDD,GameType.GD,GameType.PRISAVIO,GameType.EQW,GameType.SDH,GameType.EDH}
            },
            new SceneConfig{path="Assets/Scenes/3DSREQW/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.PRISAVIO},forLegacyReplay=true},
            new SceneConfig{path="Assets/Scenes/3DEQW/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.EQW},forLegacyReplay=true},
            new SceneConfig{path="Assets/Scenes/3DSDH;3DEDH/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.SDH,GameType.EDH},forLegacyReplay=true},

            new SceneConfig{path="Assets/Scenes/3DPDK;3DPDK15/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.PDK,GameType.PDK15}
            },
            new SceneConfig{path="Assets/Scenes/3DDDZ/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.DDZ}
            },
            new SceneConfig{path="Assets/Scenes/3DSITUAN/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.WELBENO}
            },
            new SceneConfig{path="Assets/Scenes/3DNCGZ/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.NCGZ}
            },

            new SceneConfig{path="Assets/Scenes/3DPHZ;3DHGW;3DBYZP/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.PHZ,GameType.HGW,GameType.BYZP}
            },

            new SceneConfig{path="Assets/Scenes/3DCSMJ/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.CSMJ}
            },
            new SceneConfig{path="Assets/Scenes/3DNCMJ/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.NCMJ}
            },
            new SceneConfig{path="Assets/Scenes/3DZZMJ/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.ZZMJ}
            },
            new SceneConfig{path="Assets/Scenes/3DHZZZMJ/RoomScene.unity",sceneType=SceneType.RoomScene
            , subScenes=new SceneType[]{SceneType.PlayerScene}
            , gameTypes=new GameType[]{GameType.HZZZMJ}
            },


        };

    static readonly GlobalSceneConfig[] GlobalScenes = {
            new GlobalSceneConfig{path="Assets/Scenes/RoomBackgroud/RoomDefault.unity",sceneType=SceneType.RoomDefault},
            new GlobalSceneConfig{path="Assets/Scenes/RoomTable/RoomTable.unity",sceneType=SceneType.RoomTable},
            new GlobalSceneConfig{path="Assets/Scenes/Global/GlobalDefault.unity",sceneType=SceneType.GlobalDefault},
            new GlobalSceneConfig{path="Assets/Scenes/Global/GlobalTest.unity",sceneType=SceneType.GlobalTest},
        };



    public ScenesConfig Init()
    {
        // ToDictionary throws if two entries share a path; the indexer below throws
        // KeyNotFoundException when a table path is missing.
        var dict = buildIds.ToDictionary(i => i.path, i => i.buildIndex);
        foreach (var scene in Scenes)
        {
            scene.sceneBuildIndex = dict[scene.path];
            // Empty arrays let GetSceneBuildId and Load use gameTypes and subScenes without null
            // checks.
            scene.gameTypes ??= System.Array.Empty<GameType>();
            scene.subScenes ??= System.Array.Empty<SceneType>();
        }
        foreach (var sc in GlobalScenes)
        {
            sc.sceneBuildIndex = dict[sc.path];
        }
        // Returns itself so Instance can pass Init's result straight to the constructor.
        return this;
    }

    public SceneConfig[] scenesConfig => Scenes;

    public GlobalSceneConfig[] globalScenes => GlobalScenes;
}
