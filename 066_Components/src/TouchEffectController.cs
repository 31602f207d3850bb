using Components.Topic;
using UnityEngine;
using System;
using UniRx;
using com.prideria.zalnora;
using Components.Extend;
using Components.UserStoreInfo;
using Nornerio.CoreData.StoredItem;
using Nornerio.UI;
using UnityEngine.UI;

/// <summary>
/// Shows a short-lived effect at each tap, except while a game is running.
/// </summary>
public class TouchEffectController : MonoBehaviour
{
    public Canvas canvas;
    public GameObject effectObj;
    private float disactiveDelay = 0.5f;
    
    private IDisposable disposableTimer;
    private CompositeDisposable topicSubscriptions;

    bool EnableTouchEffect = true;
    
    private void Awake()
    {
        // Not used on PC.
        if (Components.FeatureConfig.IsPC)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        topicSubscriptions = new CompositeDisposable(
            App.Topics.Subscribe<StartServerGameTopic>(OnGameStart),
            App.Topics.Subscribe<StartLocalGameTopic>(OnGameStart),
            App.Topics.Subscribe<EndServerGameTopic>(OnGameEnd),
            App.Topics.Subscribe<EndLocalGameTopic>(OnGameEnd),
            App.Topics.Subscribe<ExitGameServerTopic>(OnExitGameServer)
        );
    }

    private void OnDestroy()
    {
        topicSubscriptions?.Dispose();
    }

    private void OnGameStart()
    {
        EnableTouchEffect = false;
    }

    private void OnGameEnd()
    {
        EnableTouchEffect = true;
    }

    private void OnExitGameServer(ExitGameServerTopic topic)
    {
        // A disconnect that will reconnect keeps the in-game state, so the effect stays off.
        if (topic.NeedReconnectGameServer)
        {
            return;
        }

        EnableTouchEffect = true;
    }

    void Update()
    {
        if (!EnableTouchEffect)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Deactivating and reactivating restarts the effect on each tap. Disposing the old
            // timer stops it from hiding the new effect too soon.
            effectObj.SetActive(false);
            disposableTimer?.Dispose();
            UpdateObjectPositionToMousePosition(effectObj.transform);
            effectObj.SetActive(true);
            DelayHideEffectObject();
        }
    }

    private void DelayHideEffectObject()
    {
        disposableTimer =
            Observable.Timer(TimeSpan.FromSeconds(disactiveDelay))
            .Subscribe(_ =>
                       {
                           effectObj.SetActive(false);
                       });
    }

    /// <summary>
    /// 更新物体的位置为鼠标位置
    /// </summary>
    /// <param name="trans"></param>
    private void UpdateObjectPositionToMousePosition(Transform trans)
    {
        // Other canvas render modes leave the effect where it is.
        if (canvas.renderMode == RenderMode.ScreenSpaceCamera)
        {
            Vector2 localPoint = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out localPoint);
            trans.localPosition = localPoint;
        }
        else if (canvas.renderMode == RenderMode.ScreenSpaceOverlay)
        {
            trans.position = Input.mousePosition;
        }
    }
}
