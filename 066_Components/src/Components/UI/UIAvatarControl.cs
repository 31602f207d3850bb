/*
 * Drives an avatar preview UI. Dragging a region spins the character, a pair of buttons animates
 * it between a small and a big scale and position, and short taps on configured regions play a
 * gesture. Awake wires the drag, press and button callbacks and subscribes to the AvatarPlayer's
 * load and spawn events. OnSpawnComplete can snap the avatar to an initial size and start a
 * looping idle-animation coroutine. _IsChangingSize is shared state that blocks presses, taps and
 * further resizes while a resize coroutine runs, and the click-region rects are moved to match
 * whichever view, small or big, is current.
 */
using Cheers;
using Components.Avatar;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components.UI
{
    /// <summary>
    /// 更衣室的ui
    /// </summary>
    public class UIAvatarControl : MonoBehaviour
    {
        #region Variables         
        [Header("角色初始旋转值")]
        [SerializeField]
        private Vector3 m_InitChrLocalEulerAngles = new Vector3(0, 12.4f, 0);
        [SerializeField]
        private AvatarPlayer _AvatarPlayer;
        //Avatar根节点
        [SerializeField]
        private GameObject _TargetObj;
        //放大按钮
        [Attributes.AllowNone]
        [SerializeField]
        private GameObject _BigBtn;
        [SerializeField]
        //缩小按钮
        [Attributes.AllowNone]
        private GameObject _SmallBtn;
        //点击判断距离
        [SerializeField]
        private float _ClickValue = 2;
        //放大缩小时间
        [SerializeField]
        private float _Time = 1;
        //缩小状态参数
        [SerializeField]
        private Vector3 _SmallScale = Vector3.one;
        [SerializeField]
        private Vector3 _BigScale = Vector3.one;
        [SerializeField]
        private Vector3 _SmallLocalPos = Vector3.one;
        [SerializeField]
        private Vector3 _BigLocalPos = Vector3.one;
        [SerializeField]
        private float _RotateSpeed = 10;
        //单次允许最大角度
        [SerializeField]
        private float _RotateDeltaxLimit = 1;
        /// <summary>
        /// Screen position of the press that hit a click region; OnUp measures the tap against it.
        /// </summary>
        private Vector3 _MouseDownPos = Vector3.zero;


        /// <summary>
        /// For each click region there are two layouts: index 0 for the small view and index 1 for
        /// the big view.
        /// </summary>
        [SerializeField]
        private ClickRegionRectTrans2[] _ClickRegionsRectTrans2Array;
        /// <summary>
        /// Index into _ClickRegionsTrans of the region hit on press; OnUp treats 0 as the head and
        /// 1 as the body.
        /// </summary>
        private int _ClickIndex = -1;
        private Transform m_CharacterTrans; //人物模型的根节点
        protected Transform CharacterTrans
        {
            get
            {
                // Resolved once from the first SkinnedMeshRenderer under _TargetObj and then
                // cached; every scale, position and rotation change goes to that renderer's
                // transform.
                if (m_CharacterTrans == null && _TargetObj != null)
                {
                    var list = _TargetObj.GetComponentsInChildren<SkinnedMeshRenderer>();
                    if (list != null && list.Length > 0)
                    {
                        m_CharacterTrans = Array.Find<SkinnedMeshRenderer>(list, (t) =>
                        {
                            return t != null;
                        }).transform;
                    }
                }
                return m_CharacterTrans;
            }
        }

        //是否在放大缩小过程中
        private bool _IsChangingSize = false;

        /// <summary>
        /// Consumed by OnSpawnComplete, which clears it after the first size snap so that later
        /// spawns keep the current size.
        /// </summary>
        [SerializeField]
        private bool _IsNeedInitAvatarSize;     //需要重置尺寸时候改为true
        [SerializeField]
        private bool _IsInitAvatarSizeBig;      //设置初始化的时候是否设置为大尺寸
        #endregion Variables

        #region Animations
        [SerializeField] private float m_LeftFootLoopTime = 3;//LeftFootLoopN动作执行完成的时间
        [SerializeField] private float m_BreatheIdleTime = 3;
        [SerializeField] private float m_RightFootLoopTime = 3;
        private Animator m_NowAnimator;//当前的Animator 
        private IEnumerator m_PlayAnimationsCor;

        [SerializeField]
        private bool m_IsAutoPlayAnimations;
        private bool m_IsSpawnComplete = false;
        #endregion Animations

        #region Rotate Setting
        [SerializeField]
        private GameObject _RotateRegion;//角色整体旋转的触发区域
        /// <summary>
        /// Must line up index for index with _ClickRegionsRectTrans2Array.
        /// </summary>
        public RectTransform[] _ClickRegionsTrans;

        /// <summary>
        /// Set only when a press lands on a click region; OnUp acts on it and then clears it.
        /// </summary>
        private bool _IsClickDown;
        #endregion

        #region Life Circle

        private void Awake()
        {
            UGUIListener.Get(_RotateRegion).onDrag = OnDrag;
            UGUIListener.Get(_RotateRegion).onDown = OnDown;
            UGUIListener.Get(_RotateRegion).onUp = OnUp;
            if (_BigBtn != null)
            {
                _BigBtn.SetActive(true);
                UGUIListener.Get(_BigBtn).onClick = OnClickBigBtn;
            }
            if (_SmallBtn != null)
            {
                _SmallBtn.SetActive(false);
                UGUIListener.Get(_SmallBtn).onClick = OnClickSmallBtn;
            }
            _IsChangingSize = false;

            // The starting state is the small view, which matches the big button being shown and
            // the small one hidden above.
            SetClickRegionsRectTrans(isSmall: true);

            // These handlers are removed again in OnDestroy.
            _AvatarPlayer.OnCharacterLoaded.AddListener(OnCharacterLoaded);
            _AvatarPlayer.OnSpawnComplete.AddListener(OnSpawnComplete);
        }

        private void OnDestroy()
        {
            _IsChangingSize = false;
            //人物旋转
            UGUIListener.Get(_RotateRegion).onDrag = null;
            UGUIListener.Get(_RotateRegion).onDown = null;
            UGUIListener.Get(_RotateRegion).onUp = null;
            if (_BigBtn != null)
            {
                UGUIListener.Get(_BigBtn).onClick = null;
            }
            if (_SmallBtn != null)
            {
                UGUIListener.Get(_SmallBtn).onClick = null;
            }

            //在Avatar的回调里进行后续设置
            _AvatarPlayer.OnCharacterLoaded.RemoveListener(OnCharacterLoaded);
            _AvatarPlayer.OnSpawnComplete.RemoveListener(OnSpawnComplete);
        }

        private void OnCharacterLoaded(AvatarPlayer avatarPlayer, GameObject characterObj, AvatarCharacter genderType)
        {
            // Applies the configured starting rotation to each newly loaded character object.
            characterObj.transform.localEulerAngles = m_InitChrLocalEulerAngles;
        }

        private void OnSpawnComplete(AvatarPlayer avatarPlayer, GameObject characterObj, AvatarCharacter genderType)
        {
            // Recorded so that OnEnable knows a spawn has finished before it restarts the idle
            // loop.
            m_IsSpawnComplete = true;

            if (m_IsAutoPlayAnimations)
            {
                // Each spawn restarts the single loop; disabling the object stops coroutines, and
                // OnEnable restarts it.
                RestartIdleLoop();
            }

            if (!_IsNeedInitAvatarSize)
            {
                return;
            }

            // Snaps the size without animating; this choice is made only while
            // _IsNeedInitAvatarSize is set.
            if (_IsInitAvatarSizeBig)
            {
                ToBeBigImmediately();
            }
            else
            {
                ToBeSmallImmediately();
            }
            _IsNeedInitAvatarSize = false;
        }

        private void OnEnable()
        {
            // Restarts the loop only after OnSpawnComplete has run, so re-enabling before the
            // first spawn starts nothing.
            if (m_IsSpawnComplete && m_IsAutoPlayAnimations)
            {
                RestartIdleLoop();
            }
        }

        private void RestartIdleLoop()
        {
            if (m_PlayAnimationsCor != null)
            {
                // Stopping the stored enumerator first keeps at most one idle loop running.
                StopCoroutine(m_PlayAnimationsCor);
            }
            m_PlayAnimationsCor = PlaySettedAnimations();
            StartCoroutine(m_PlayAnimationsCor);
        }

        private IEnumerator PlaySettedAnimations()
        {
            // One pass plays the neutral foot loop to completion, the left foot loop for
            // m_LeftFootLoopTime seconds, the neutral foot loop again, breathing for
            // m_BreatheIdleTime, and then the same L_FootLoop with the "right" keys for
            // m_RightFootLoopTime. Steps with a fixed duration start the clip and wait the
            // configured seconds instead of waiting for the clip to finish.
            while (true)
            {
                yield return _AvatarPlayer.anim.Play(AvatarAnimMix.Make(stance: AvatarStance.Standing, gesture: AvatarGesture.FootLoopN, emotion: AvatarEmotion.Blink), stopPlayingSequence: true).WaitForCompletion();
                _AvatarPlayer.anim.Play(AvatarAnimMix.Make(gesture: AvatarGesture.L_FootLoop, stance: AvatarStance.L_FootLoop, emotion: AvatarEmotion.Blink, stanceKey: "left", gestureKey: "left"), stopPlayingSequence: true);
                yield return new WaitForSeconds(m_LeftFootLoopTime);
                yield return _AvatarPlayer.anim.Play(AvatarAnimMix.Make(stance: AvatarStance.Standing, gesture: AvatarGesture.FootLoopN, emotion: AvatarEmotion.Blink), stopPlayingSequence: true).WaitForCompletion();
                _AvatarPlayer.anim.Play(AvatarAnimMix.Make(stance: AvatarStance.Standing, gesture: AvatarGesture.BreathingN, emotion: AvatarEmotion.Blink), stopPlayingSequence: true);
                yield return new WaitForSeconds(m_BreatheIdleTime);
                _AvatarPlayer.anim.Play(AvatarAnimMix.Make(gesture: AvatarGesture.L_FootLoop, stance: AvatarStance.L_FootLoop, emotion: AvatarEmotion.Blink, stanceKey: "right", gestureKey: "right"), stopPlayingSequence: true);
                yield return new WaitForSeconds(m_RightFootLoopTime);
            }
        }

        [ClickMe]
        private void ToBeBig(Action callback = null)
        {
            // Runs the resize from the small state to the big state over _Time seconds; ToBeSmall
            // passes the same pairs reversed.
            StartCoroutine(ChangeSize(_SmallScale, _BigScale, _SmallLocalPos, _BigLocalPos, _Time, callback));
        }

        [ClickMe]
        private void ToBeSmall(Action callback = null)
        {
            StartCoroutine(ChangeSize(_BigScale, _SmallScale, _BigLocalPos, _SmallLocalPos, _Time, callback));
        }

        private IEnumerator ChangeSize(Vector3 fromScale, Vector3 toScale, Vector3 fromPos, Vector3 toPos, float time, Action callback)
        {
            _IsChangingSize = true;
            float changeTime = 0;
            // Interpolates linearly by elapsed time. Example: with _Time 1 and 0.5 s elapsed,
            // scale and position are at their midpoints. A time of 0 or less skips the loop and
            // snaps straight to the target values.
            while (changeTime < time)
            {
                float percent = changeTime / time;
                var scale = Vector3.Lerp(fromScale, toScale, percent);
                var pos = Vector3.Lerp(fromPos, toPos, percent);
                CharacterTrans.localScale = scale;
                CharacterTrans.localPosition = pos;
                changeTime += Time.deltaTime;
                yield return null;
            }
            // Frame steps rarely land exactly on the end time, so the final values are set
            // explicitly before the flag clears and the callback runs.
            CharacterTrans.localScale = toScale;
            CharacterTrans.localPosition = toPos;
            _IsChangingSize = false;
            callback?.Invoke();
        }

        private void ToBeBigImmediately()
        {
            CharacterTrans.localScale = _BigScale;
            CharacterTrans.localPosition = _BigLocalPos;
            // These buttons are optional, so each is checked before use.
            if (_SmallBtn != null) _SmallBtn.SetActive(true);
            if (_BigBtn != null) _BigBtn.SetActive(false); 

            SetClickRegionsRectTrans(isSmall: false);
        }

        private void ToBeSmallImmediately()
        {
            CharacterTrans.localScale = _SmallScale;
            CharacterTrans.localPosition = _SmallLocalPos;
            if (_SmallBtn != null) _SmallBtn.SetActive(false);
            if (_BigBtn != null) _BigBtn.SetActive(true);

            SetClickRegionsRectTrans(isSmall: true);
        }

        // 0:smallView - 1: bigView 
        private void SetClickRegionsRectTrans(bool isSmall)
        {
            // Each entry of _ClickRegionsTrans needs an entry at the same index in
            // _ClickRegionsRectTrans2Array whose rectTrans2 holds at least two layouts.
            if (_ClickRegionsRectTrans2Array != null && _ClickRegionsRectTrans2Array.Length > 0 && _ClickRegionsTrans != null)
            {
                int _viewIndex = isSmall ? 0 : 1;
                for (int i = 0; i < _ClickRegionsTrans.Length; i++)
                {
                    _ClickRegionsTrans[i].anchoredPosition = _ClickRegionsRectTrans2Array[i].rectTrans2[_viewIndex].anchoredPos;
                    _ClickRegionsTrans[i].sizeDelta = _ClickRegionsRectTrans2Array[i].rectTrans2[_viewIndex].size;
                }
            }
        }

        private void OnClickBigBtn(GameObject obj)
        {
            // Ignored while a resize runs, so two resizes never overlap; the button swap and
            // region layout change happen only when the animation finishes.
            if (_IsChangingSize)
            {
                return;
            }
            ToBeBig(() => {
                _SmallBtn.SetActive(true);
                _BigBtn.SetActive(false);

                SetClickRegionsRectTrans(isSmall:false);
            });
        }

        private void OnClickSmallBtn(GameObject obj)
        {
            if (_IsChangingSize)
            {
                return;
            }
            ToBeSmall(() => {
                _SmallBtn.SetActive(false);
                _BigBtn.SetActive(true);

                SetClickRegionsRectTrans(isSmall: true);
            });
        }

        private void OnDisable()
        {
            // Disabling stops this object's coroutines, so a resize in progress would otherwise
            // leave the flag set and block every later press and button click.
            _IsChangingSize = false;
        }

        private void OnDrag(GameObject obj, PointerEventData data)
        {
            // Only horizontal drag is used: it is clamped to plus or minus _RotateDeltaxLimit,
            // scaled and negated. Example: with limit 1 and speed 10, delta.x 5 gives -10 degrees
            // about local Y, and delta.x 0.5 gives -5.
            float deltax = -(Mathf.Abs(data.delta.x) > _RotateDeltaxLimit ? (data.delta.x / Mathf.Abs(data.delta.x) * _RotateDeltaxLimit) : data.delta.x) * _RotateSpeed;
            CharacterTrans.Rotate(0, deltax, 0, Space.Self);
        }

        /// <summary>
        /// 鼠标按下点检测视口区域
        /// </summary>
        /// <param name="obj"></param>
        private void OnDown(GameObject obj)
        {
            if (_IsChangingSize)
            {
                return;
            }

            // Cleared first so that a press outside every region cancels any earlier pending tap.
            _IsClickDown = false;
            if (EventSystem.current == null)
            {
                return;
            }
            // Builds a pointer event at the current mouse position and raycasts all UI under it,
            // so a region counts even when another raycast target lies above it.
            PointerEventData pointEventData = new PointerEventData(EventSystem.current);
            pointEventData.pressPosition = Input.mousePosition;
            pointEventData.position = Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointEventData, results);
            // Results are scanned in raycast order and the first one that is a click region wins;
            // both loops stop at that match.
            for (int i = 0; i < results.Count; i++)
            {
                for (int j = 0; j < _ClickRegionsTrans.Length; j++)
                {
                    if (_ClickRegionsTrans[j] == results[i].gameObject.transform)
                    {
                        _MouseDownPos = Input.mousePosition;
                        _IsClickDown = true;
                        _ClickIndex = j;
                        break;
                    }
                }
                if (_IsClickDown){
                    break;
                }
            }
        }

        private void OnUp(GameObject obj)
        {
            if (_IsChangingSize)
            {
                return;
            }

            if (_IsClickDown)
            {
                Vector3 up = Input.mousePosition;
                up.z = 0;
                Vector3 downTOUp = _MouseDownPos - up;
                // The squared distance avoids a square root. Example: a press at (100,100) and a
                // release at (101,100) give 1, below the default 2, so it counts as a tap; a
                // 2-pixel move gives 4 and is ignored.
                if (downTOUp.x * downTOUp.x + downTOUp.y * downTOUp.y < _ClickValue)
                {
                    //放到头部里面
                    if ( _ClickIndex == 0)
                    {
                        OnTouchHead();
                    }
                    else if (1 == _ClickIndex)
                    {
                        OnTouchBody();
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("异常");
                    }
                }
                // Cleared whether or not the release counted as a tap, so each press is judged
                // only once.
                _IsClickDown = false;
            }
        }
        #endregion Life Circle

        #region Methods
        private void OnTouchHead()
        {
            PlayAction(AvatarGesture.BreathingN);
        }

        private void OnTouchBody()
        {
            PlayAction(AvatarGesture.BreathingN);
        }

        private void PlayAction(AvatarGesture gesture)
        {
            if (m_IsAutoPlayAnimations)
            {
                // With auto play on, StopAllCoroutines halts the idle loop and any other coroutine
                // on this component so the gesture plays alone; PlayActionCor restarts the loop
                // once the gesture completes.
                StopAllCoroutines();
                StartCoroutine(PlayActionCor(gesture));
            }
            else
            {
                // Without auto play, the gesture simply replaces whatever is playing, and there is
                // no loop to resume.
                _AvatarPlayer.anim.Play(AvatarAnimMix.Make(gesture: gesture), stopPlayingSequence: true);
            }
        }

        private IEnumerator PlayActionCor(AvatarGesture gesture)
        {
            yield return _AvatarPlayer.anim.Play(AvatarAnimMix.Make(gesture: gesture), stopPlayingSequence: true).WaitForCompletion();
            RestartIdleLoop();
        }

        private IEnumerator PlayAnimations()
        {
            if (m_NowAnimator == null)
            {
                yield break;
            }

            m_NowAnimator.SetBool("LeftLoopOver", false);
            m_NowAnimator.SetBool("GotoYawn", false);
            m_NowAnimator.SetBool("RightLoopOver", false);
            while (true)
            {
                var curInfo = m_NowAnimator.GetCurrentAnimatorStateInfo(0);
                if (m_NowAnimator.IsInTransition(0))
                {
                    var nextInfo = m_NowAnimator.GetNextAnimatorStateInfo(0);
                    if (nextInfo.IsName("LeftFootLoopN"))
                    {
                        yield return new WaitForSeconds(m_LeftFootLoopTime);
                        m_NowAnimator.SetBool("LeftLoopOver", true);
                    }
                    if (nextInfo.IsName("BreatheIdleN"))
                    {
                        yield return new WaitForSeconds(m_BreatheIdleTime);
                        m_NowAnimator.SetBool("GotoYawn", true);
                    }
                    if (nextInfo.IsName("RightFootLoopN"))
                    {
                        yield return new WaitForSeconds(m_RightFootLoopTime);
                        m_NowAnimator.SetBool("RightLoopOver", true);
                    }
                }
                else
                {
                    if (curInfo.IsName("LeftFootOver"))
                    {
                        m_NowAnimator.SetBool("LeftLoopOver", false);
                    }
                    if (curInfo.IsName("YawnIdle"))
                    {
                        m_NowAnimator.SetBool("GotoYawn", false);
                    }
                    if (curInfo.IsName("RightFootOver"))
                    {
                        m_NowAnimator.SetBool("RightLoopOver", false);
                    }
                }
                yield return null;
            }
        }
        #endregion Methods

        #region Sturct
        [Serializable]
        public class ClickRegionRectTrans2
        {
            public ClickRegionRectTrans[] rectTrans2;
        }

        [Serializable]
        public class ClickRegionRectTrans
        {
            /// <summary>
            /// Only x and y reach anchoredPosition, which is a Vector2.
            /// </summary>
            public Vector3 anchoredPos;
            public Vector2 size;
        }
        #endregion
    }
}
