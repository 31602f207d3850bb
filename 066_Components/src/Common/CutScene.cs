/*
 * Runs a full-screen transition overlay that survives scene loads. Show fades the overlay in, then
 * runs the caller's action and starts a timeout. Hide fades it out and hands it back to
 * PopupConfig. The static instance holds the overlay that PopupConfig.Show returned last, and
 * isTweening makes each fade wait for the one before it to finish. If nothing calls Hide, Update
 * hides the overlay after timeOut unscaled seconds.
 */
using System.Collections;
using Components;
using DG.Tweening;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace Common
{
    public class CutScene : MonoBehaviour
    {
        private static CutScene instance;
        [SerializeField]
        CanvasGroup canvasGroup;

        public Text textVersion;
        public float fadeDuration = 0.5f;
        public float timeOut = 10;
        public RoomEnterEffect roomEnterEffect;


        private float[] originalAlphas;
        // 不支持多个Tween同时进行
        private bool isTweening = false;

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);

            textVersion.text = string.Format("版本号：{0}", Configs.AppVersion);
            canvasGroup.alpha = 0;
            isTweening = false;
            roomEnterEffect.gameObject.SetActive(false);
        }

        IEnumerator FadeIn(System.Action afterFadeIn)
        {
            // 已经完全显示时直接回调
            if (canvasGroup.alpha > 0.9f)
            {
                // Above 0.9 the overlay counts as already shown, so the action runs at once and
                // the timeout is not restarted.
                if (afterFadeIn != null)
                    afterFadeIn();

                yield break;
            }

            //要等待上一个Tween结束后才能继续
            while (isTweening)
            {
                yield return null;
            }

            isTweening = true;
            Sequence seq = DOTween.Sequence();
            seq.Join(canvasGroup.DOFade(1f, fadeDuration));

            seq.OnComplete(() =>
            {
                // The timeout starts only when the fade-in completes. For example, a timeOut of 10
                // hides the overlay about 10 unscaled seconds later.
                countDown = timeOut;
                isCountingDown = true;
                nextCountDownUpdateTime = Time.time + 1f;

                if (afterFadeIn != null)
                    afterFadeIn();

                // The flag is cleared after the action has run, so a Hide called from inside the
                // action waits at least one frame before it fades out.
                isTweening = false;
            });
        }

        IEnumerator FadeOut()
        {
            // Stopping the timeout first keeps Update from calling Hide a second time while this
            // fade-out waits or runs.
            isCountingDown = false;
            //要等待上一个Tween结束后才能继续
            while (isTweening)
            {
                yield return null;
            }

            isTweening = true;
            Sequence seq = DOTween.Sequence();
            seq.Join(canvasGroup.DOFade(0, fadeDuration));

            seq.OnComplete(() =>
            {
                roomEnterEffect.gameObject.SetActive (false);
                PopupConfig.Instance.Hide<CutScene>();
                isTweening = false;
            });
        }

        /// <summary>
        /// 做过场帧，优先用该方法
        /// </summary>
        /// <param name="afterFadeIn">在透明后做什么</param>
        public static CutScene Show(System.Action afterFadeIn)
        {
            instance = PopupConfig.Instance.Show<CutScene>();
     
            instance.StartCoroutine(instance.FadeIn(afterFadeIn));

            return instance;
        }
        public static CutScene Show(System.Action afterFadeIn ,float timeoutSec)
        {
            instance = PopupConfig.Instance.Show<CutScene>();
            // timeOut is set before the fade starts so that OnComplete uses it. The value stays on
            // the instance for later Show calls.
            instance.timeOut = timeoutSec;
            instance.StartCoroutine(instance.FadeIn(afterFadeIn));

            return instance;
        }

        // 用于底部和上部的切换
        public static void ShowImmediate(bool hasTimeOut = true)
        {
            instance = PopupConfig.Instance.Show<CutScene>();
            // Sets full opacity with no fade and no callback. hasTimeOut only decides whether
            // Update's timeout runs.
            instance.canvasGroup.alpha = 1;
            instance.isCountingDown = hasTimeOut;
        }

        public void SetEnterRoom(RoomType roomType, string roomName, string roomTag, int roomBet)
        {
            roomEnterEffect.gameObject.SetActive(true);
            roomEnterEffect.Init(roomType, roomName, roomTag, roomBet);
        }

        public static void Hide()
        {
            // Does nothing when no overlay has been shown or when it is already inactive.
            if (instance == null || !instance.gameObject.activeSelf)
                return;

            instance.StartCoroutine(instance.FadeOut());
        }

        // 如果过场帧进行时间过长，则直接移除
        private float countDown;
        private bool isCountingDown = false;
        private float nextCountDownUpdateTime;

        private void Update()
        {
            if (!isCountingDown)
            {
                return;
            }

            // Using the unscaled delta keeps the timeout running while Time.timeScale is 0.
            countDown -= Time.unscaledDeltaTime;
            if (Time.time >= nextCountDownUpdateTime)
            {
                nextCountDownUpdateTime += 1;

            }

            if (countDown < 0)
            {
                // The flag is cleared before Hide so the overlay is hidden once rather than on
                // every later frame.
                isCountingDown = false;
                Hide();
            }
        }
    }
}
