/*
 * Plays the reward-received effect for a prop, but only when the model's effect mode equals this
 * view's configured mode; otherwise it completes at once. Rewards come from
 * Model.GetPropRealRewards, which can filter out seed and game-right rewards. Without a triangle
 * list view, the rewards are shown one at a time. With one, they are shown together and then flown
 * to a player panel or shrunk away. Each reward is reported through onGetReward and onComplete is
 * called at the end, while the buttons are set up right away.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Components.Attributes;
using Components.Prop.Extension;
using Components.ServerEvent.View;
using Components.UI;
using Components.UIAnimation;
using Components.UserStoreInfo;
using Common.GameModel.View;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace Components.Prop.View
{
    public class PropRewardEffectView: ModelingViewObservable<PropRewardEffectView.Model>
    {
        /// <summary>
        /// Only models whose propEffectMode equals this value are played here; any other mode calls
        /// onComplete immediately.
        /// </summary>
        [SerializeField] private PropEffectMode showEffectMode;
        [SerializeField] private Animator animator;
        /// <summary>
        /// When assigned, the all-at-once path is used; when absent, the queue path shows rewards
        /// under rewardAnchor instead.
        /// </summary>
        [SerializeField] [AllowNone] private ListGameObjectTriangleView listRewardsShowEffect; 
        [SerializeField] [AllowNone] private Transform rewardAnchor;
        [SerializeField] private PropAndRewardObjectConfig apprConfig;
        [SerializeField] [FormerlySerializedAs("rewardName")] private FlagView rewardDescMain;
        [SerializeField, AllowNone] private FlagView rewardDescSub;
        [SerializeField, AllowNone] private Text txtUserName;
        [SerializeField] private Transform flyRewardAnchor;

        [Header("动态按钮区")]
        [SerializeField, AllowNone] private FlagView closeButton;
        [SerializeField, AllowNone] private Transform buttonRoot;
        [SerializeField, AllowNone] private FlagView prefabButton;

        [Header("生成来源区")]
        [SerializeField, AllowNone] private GameObject appearFlyEffectPrefab;
        [SerializeField, AllowNone] private Transform appearFlyAnchor;
        
        /// <summary>
        /// Seconds both paths wait before showing rewards.
        /// </summary>
        [SerializeField] private float delayDuration = 0.4f;
        [SerializeField] private float propRewardEffDuration = 2.5f;
        /// <summary>
        /// Seconds into each queued reward before the receive fly starts. The rest of
        /// propRewardEffDuration is waited afterwards, e.g. 2.5 − 2 = 0.5 s. The list path also
        /// uses it as the shrink time.
        /// </summary>
        [SerializeField] private float trigerReceiveDuration = 2f;
        [SerializeField] private float appearFlyDuration = 1f;
        
        /// <summary>
        /// Hashed once in Awake so each play trigger avoids a string lookup.
        /// </summary>
        private int playKeyHash;
        /// <summary>
        /// Pool of dynamic button views, created from prefabButton under buttonRoot.
        /// </summary>
        private readonly ListView<FlagView> _buttons = new ListView<FlagView>();

        private PropAudioSourceMgr audioMgr => PropAudioSourceMgr.FindInstance;

        private void Awake()
        {
            playKeyHash = Animator.StringToHash("play");
        }

        public override void UpdateModel(Model model, Action onComplete)
        {
            if (model.propEffectMode != showEffectMode)
            {
                onComplete?.Invoke();
                return;
            }

            if (txtUserName != null)
            {
                txtUserName.text = model.userName;
            }

            // Both coroutines run on the app controller rather than on this object. Deactivating
            // this view, as both paths and Close do, therefore does not stop them.
            if (listRewardsShowEffect)
            {
                Common.AppController.Instance.StartCoroutine(PlayPropRewardListAllEffect(model, onComplete));
            }
            else
            {
                Common.AppController.Instance.StartCoroutine(PlayPropRewardQueueEffect(model, onComplete));
            }
            
            // Buttons are set up immediately, while the effect coroutine is still in its initial
            // delay.
            UpdateButtons(model);
        }
        
        private IEnumerator PlayPropRewardQueueEffect(Model model, Action onComplete)
        {
            // The filtered sequence is lazy and is enumerated by the loop below.
            var propRealRewards = model.GetPropRealRewards();

            yield return new WaitForSeconds(delayDuration);

            gameObject.SetActive(true);
            foreach (var pr in propRealRewards)
            {
                // Each reward replaces the previous one under the anchor.
                rewardAnchor.DestroyAllChildren();
                var appearTR = model.GetAppearTR?.Invoke();
                // The appear fly plays only if the model supplies a source transform and both the
                // prefab and the anchor are assigned. The reward then appears after
                // appearFlyDuration.
                if (appearTR != null && appearFlyEffectPrefab != null && appearFlyAnchor != null)
                {
                    PlayAppearFlyAnim(model, appearTR);
                    yield return new WaitForSeconds(appearFlyDuration);
                }
                var reward = apprConfig.CreateReward(pr, rewardAnchor);
                // Created rewards take the anchor's layer so they render with the camera that
                // draws this view.
                if (model.updateRewardLayer)
                {
                    reward.gameObject.SetLayerRecursively(rewardAnchor.gameObject.layer);
                }

                rewardDescMain.Show(pr.GetName(), false);

                if (rewardDescSub != null)
                {
                    var subDes = model.OnGetDescSub?.Invoke();
                    rewardDescSub.Show(subDes);
                }

                animator.SetTrigger(playKeyHash);
                if (audioMgr != null && model.isPlayGetRewardSound)
                {
                    audioMgr.PlayGetReward();
                }
                
                yield return new WaitForSeconds(trigerReceiveDuration);
                // If a player panel receive effect takes the reward object, onGetReward fires when
                // that effect finishes. Otherwise it fires after the remaining time. Both branches
                // wait the rest of propRewardEffDuration before the next reward.
                if (TryInvokeReceiveEff(model.viewIdx, reward.transform, () =>
                {
                    model.onGetReward?.Invoke(pr);
                }))
                {
                    yield return new WaitForSeconds(propRewardEffDuration - trigerReceiveDuration);
                }
                else
                {
                    yield return new WaitForSeconds(propRewardEffDuration - trigerReceiveDuration);
                    model.onGetReward?.Invoke(pr);
                }
            }
            // The view is hidden and the caller notified only after every reward has been
            // processed.
            gameObject.SetActive(false);
            onComplete?.Invoke();
        }
        
        private IEnumerator PlayPropRewardListAllEffect(Model model, Action onComplete)
        {
            // Completes any scale tween still running from an earlier call that used this view as
            // its tween id.
            DOTween.Kill(this, true);
            gameObject.SetActive(true);
            animator.gameObject.SetActive(true);
            
            if (audioMgr != null && model.isPlayGetRewardSound)
            {
                audioMgr.PlayGetReward();
            }

            var allRewards = model.GetPropRealRewards();

            // In WindowLv2 the main text joins reward names and the sub text is hidden. The length
            // check ignores the separator. For example, with three 10-character names, the first
            // two give 21 characters; 21 + 10 > 25, so the third is replaced by the overflow
            // marker.
            if (model.propEffectMode == PropEffectMode.WindowLv2)
            {
                // 弹窗是最大缩在25个字符，超了就出省略号
                var rewardDes = BuildRewardNames(
                    allRewards,
                    (subDes, rewardName) => subDes.Length + rewardName.Length <= 25,
                    contact: "、",
                    overflowEndWith: "等...");
                rewardDescMain.Show(rewardDes, false);

                if (rewardDescSub != null)
                {
                    rewardDescSub.gameObject.SetActive(false);
                }
            }
            
            // Tip modes show model.tips as the main text and never use the player panel receive
            // effect; they always shrink the rewards away.
            var isOnlyReward = model.propEffectMode == PropEffectMode.WindowLv4BigTips
                               || model.propEffectMode == PropEffectMode.WindowLv3Tips
                               || model.propEffectMode == PropEffectMode.NegativeWindowLv3Tips
                               || model.propEffectMode == PropEffectMode.NegativeWindowLv4BigTips;
            if (isOnlyReward)
            {
                rewardDescMain.Show(model.tips, false);
            }
            yield return new WaitForSeconds(delayDuration);
            // DurationMs overrides the serialized duration only when positive. For example, 1500
            // gives 1.5 s, while the default -1 keeps propRewardEffDuration.
            var showDuration = model.DurationMs > 0
                ? model.DurationMs / 1000.0f
                : propRewardEffDuration;
            // Reward objects are created under this view by the factory. The objects handed to
            // onComplete are gathered and then disposed of.
            listRewardsShowEffect.UpdateModel(new ListGameObjectTriangleView.Model()
            {
                InstantiateTrans = () => allRewards.Select(r => new ListGameObjectTriangleView.Item()
                {
                    GameObject = apprConfig.CreateReward(r, this.transform).transform,
                    Name = r.GetName(),
                }).ToList(),
                showDuration = showDuration, 
                onComplete = targets =>
                {
                    // A temporary node at the fly anchor holds all shown objects, so they can be
                    // flown or scaled as one.
                    var rewardFlyNode = new GameObject("RewardFlyEffTmp").transform;
                    rewardFlyNode.SetParent(flyRewardAnchor, true);
                    rewardFlyNode.localPosition = Vector3.zero;
                    targets.ForEach(i => i.transform.parent = rewardFlyNode);

                    // Shared ending for both exits. It kills tweens on the list view, reports
                    // every reward through onGetReward, hides the animator and this view, and
                    // calls onComplete.
                    void FinishAllProcess()
                    {
                        DOTween.Kill(listRewardsShowEffect, false);
                        allRewards.ForEach(r => model.onGetReward?.Invoke(r));
                        animator.gameObject.SetActive(false);
                        gameObject.SetActive(false);
                        onComplete?.Invoke();
                    }


                    // When a player panel receive effect takes the node, that effect calls
                    // FinishAllProcess and the shrink below is skipped.
                    if (!isOnlyReward && TryInvokeReceiveEff(model.viewIdx, rewardFlyNode, FinishAllProcess))
                    {
                        return;
                    }
                   
                    animator.gameObject.SetActive(false);
                    // The shrink uses this view as its tween id, which the kill at the start of
                    // the method targets. The node is destroyed only after FinishAllProcess has
                    // run.
                    rewardFlyNode.DOScale(0,trigerReceiveDuration).SetId(this).onComplete = () =>
                    {
                        FinishAllProcess();
                        Destroy(rewardFlyNode.gameObject);
                    };
                },
            });
        }

        /// <summary>
        /// Runs only when both root and prefab are assigned. The root is hidden when the model has
        /// no buttons, and the pool shows one view per model button, using CreateButton as its
        /// factory.
        /// </summary>
        private void UpdateButtons(Model model)
        {
            if (buttonRoot && prefabButton)
            {
                var count = model.Buttons?.Length ?? 0;
                buttonRoot.gameObject.SetActive(count > 0);
                _buttons.Update((v, i) =>
                {
                    var button = model.Buttons[i];
                    v.Show(button.Title)
                        .SetSingleListener(new UnityEngine.Events.UnityAction(() =>
                        {
                            // Auto-close buttons hide this view before running their click action.
                            if (button.AutoCloseEventWhenClick)
                            {
                                Close();
                            }
                            button.OnClick();
                        }));
                }, count, CreateButton);
            }

            // The close button's visibility follows model.Closeable. Clicking it hides the view
            // and then runs OnClickClose.
            if (closeButton)
            {
                closeButton.Show(model.Closeable)
                    .SetSingleListener(new UnityEngine.Events.UnityAction(() =>
                    {
                        Close();
                        model.OnClickClose?.Invoke();
                    }));
            }
        }

        private FlagView CreateButton()
        {
            return Instantiate(prefabButton, buttonRoot);
        }
        
        
        private void Close()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Returns false, leaving the caller to finish on its own, when viewIdx is negative (the
        /// model default is -1), no player view hub exists, or that panel has no receive effect.
        /// Otherwise it moves the target under flyRewardAnchor and lets the effect call onFinish.
        /// </summary>
        private bool TryInvokeReceiveEff(int viewIdx, Transform flyTarget, Action onFinish)
        {
            if (viewIdx < 0 || PlayerViewHub.Instance == null)
            {
                return false;
            }

            var flyer = PlayerViewHub.Instance.GetPanel(viewIdx).receiveEffect;
            if (flyer == null)
            {
                return false;
            }

            flyTarget.SetParent(flyRewardAnchor);
            flyer.Receive(flyTarget, onFinish);
            return true;
        }

        [Serializable]
        public class Model
        {
            public PropEffectMode propEffectMode;
            public int viewIdx = -1;
            public string userName;
            public PropertyReward[] rawRewards;
            /// <summary>
            /// The prop can only be read inside Model, where it serves as the fallback reward
            /// source.
            /// </summary>
            public Property prop { private get; set; }
            public string tips;
            /// <summary>
            /// Both exclusion flags default to true, so seed and game-right rewards are dropped
            /// unless a caller turns them off.
            /// </summary>
            public bool isExcludeSeedRewardType = true;
            public bool isExcludeGameRightType = true;
            public bool useRecycleReward;

            public bool isPlayGetRewardSound = true;

            public Action<PropertyReward> onGetReward;
            public bool updateRewardLayer;
            public string optionName;

            public Func<string> OnGetDescSub;
            public Action OnRewardShowEffect;
            public long DurationMs = -1;
            public bool Closeable;
            public Action OnClickClose;
            public ServerEvent.View.DirectEventViewModel.ButtonModel[] Buttons;
            public Func<Transform> GetAppearTR;
            public Action<Property> OnClickUse;

            /// <summary>
            /// Explicit rawRewards take priority over the prop, and with neither the result is
            /// empty. With a prop, useRecycleReward picks the recycle rewards over the
            /// option-specific rewards for optionName. The filter is applied in every case.
            /// </summary>
            public IEnumerable<PropertyReward> GetPropRealRewards()
            {
                var allRewards = rawRewards ?? (prop == null
                    ? Enumerable.Empty<PropertyReward>()
                    : (useRecycleReward ?prop.GetPropRecycleRealRewards():prop.GetPropRealRewards(optionName)));
                return allRewards.Where(GetRewardFilter(this));
            }

            /// <summary>
            /// A reward is dropped if it is a seed while seeds are excluded, or if it is a
            /// direct-store reward with a game-right seed while game rights are excluded.
            /// </summary>
            Func<PropertyReward, bool> GetRewardFilter(Model model)
            {
                return reward =>
                {
                    if (model.isExcludeSeedRewardType && reward.type == PropertyRewardType.seed)
                    {
                        return false;
                    }

                    if (model.isExcludeGameRightType && reward.IsDirectStore()
                                                          && reward.GetGameRightSeeds().FirstOrDefault() != null)
                    {
                        return false;
                    }

                    return true;
                };
            }
        }

        /// <summary>
        /// Starts from the first name, or an empty builder when there are none. It appends the
        /// separator plus each further name while canAppend allows. At the first refusal it appends
        /// overflowEndWith and stops.
        /// </summary>
        private string BuildRewardNames(IEnumerable<PropertyReward> allRewards, Func<StringBuilder, string, bool> canAppend, string contact, string overflowEndWith)
        {
            var rewardNames = allRewards.Select(r => r.GetName());
            var sb = new StringBuilder(rewardNames.FirstOrDefault());
            foreach (var rewardName in rewardNames.Skip(1))
            {
                if (!canAppend(sb, rewardName))
                {
                    sb.Append(overflowEndWith);
                    break;
                }

                sb.Append(contact + rewardName);
            }
                
            return sb.ToString();
        }

        /// <summary>
        /// The source position is mapped to screen space through its canvas camera and back through
        /// the anchor canvas camera, so the effect starts over the source even across canvases. The
        /// z value comes from the anchor. The effect grows from zero to full scale while moving to
        /// the anchor over appearFlyDuration, then is destroyed.
        /// </summary>
        private void PlayAppearFlyAnim(Model model, Transform appearTR)
        {
            var flyEffect = Instantiate(appearFlyEffectPrefab, appearFlyAnchor);
        
            var appearScreenPos = appearTR.GetRootCanvas().worldCamera.WorldToScreenPoint(appearTR.transform.position);
            var appearFlyAnchorPos = appearFlyAnchor.GetRootCanvas().worldCamera.ScreenToWorldPoint(appearScreenPos);
            var targetPos = appearFlyAnchor.position;
            appearFlyAnchorPos.z = targetPos.z;
            flyEffect.transform.position = appearFlyAnchorPos;
            flyEffect.transform.localScale = Vector3.zero;
            flyEffect.transform.DOMove(targetPos, appearFlyDuration).OnComplete(() =>
            {
                Destroy(flyEffect);
            });
            flyEffect.transform.DOScale(Vector3.one, appearFlyDuration);
        }
    }
}
