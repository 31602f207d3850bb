/*
 * Cycles through the rewards of one configured type behind a fading mask. A prop or reward is
 * turned into a queue of show targets, with lottery rewards expanded into their prize rewards, and
 * StartShow replaces any running loop with a looping DOTween sequence. Each cycle Show reveals the
 * queue head, creating its object on first use, and Hide deactivates it and rotates it to the
 * tail. Every tween carries this component as its id, so the Unity lifecycle methods and StartShow
 * control the sequence and the fade tweens together.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Prop.View
{
    public class PropSwitchView : PropAndRewardObject
    {
        [SerializeField]
        private GameObject                    _maskSwitcher;
        /// <summary>
        /// Material instances of every renderer under _maskSwitcher, filled in Awake; Fade writes
        /// their _opacity value.
        /// </summary>
        private List<Material>                _maskMaterials;
        [SerializeField]
        private PropertyRewardType            _supportType;
        [SerializeField]
        private float                         _showDuration;
        [SerializeField]
        private float                         _fadeDuration;
        [SerializeField]
        private PropAndRewardObjectConfig     _cfg;
        [SerializeField]
        private Transform                     _rewardsRoot;
        [SerializeField]
        private GameObject                    targetRoot;
        
        private Queue<ShowTarget> _currentQueue;
        
        /// <summary>
        /// Shader property ID cached once so Fade does not look up the name on every tween step.
        /// </summary>
        private readonly int _opacity = Shader.PropertyToID("_opacity");
        private void Awake()
        {
            _maskMaterials = _maskSwitcher.GetComponentsInChildren<Renderer>().Select(r => r.material).ToList();
        }

        private void OnEnable()
        {
            // Because all tweens share this id, enabling, disabling and destroying resume, pause
            // or kill the whole display loop at once.
            DOTween.Play(this);
        }

        private void OnDisable()
        {
            DOTween.Pause(this);
        }

        private void OnDestroy()
        {
            DOTween.Kill(this);
        }

        protected override void UpdateRewardAppr(PropertyReward reward)
        {
            base.UpdateRewardAppr(reward);
            var showTargets = GetRewardsToShow(reward);
            StartShow(showTargets);
        }

        protected override void UpdatePropAppr(Property prop)
        {
            base.UpdatePropAppr(prop);
            var showTargets = GetRewardsToShow(prop.rewards);
            StartShow(showTargets);
        }
        
        private class ShowTarget
        {
            public ShowTarget(PropertyReward reward)
            {
                this.reward = reward;
                obj = null;
            }
            
            public PropertyReward                   reward;
            public PropAndRewardObject              obj;
        }

        /// <summary>
        /// Keeps only rewards of _supportType; a lottery reward expands into the rewards of all its
        /// prizes, so one lottery with two prizes of three rewards each yields six targets.
        /// </summary>
        private Queue<ShowTarget> GetRewardsToShow(params PropertyReward[] rewards)
        {
            List<ShowTarget> rewardsToShow = new List<ShowTarget>();
            rewards.Where(r => r.type == _supportType).ForEach(r =>
            {
                if (r.type == PropertyRewardType.lottery)
                {
                    //这里传入的r应该都是Lottery类型的，所以直接用r.lotteryPrizes
                    rewardsToShow.AddRange(BuildByLotteryRewards(r));
                }
                else
                {
                    rewardsToShow.Add(new ShowTarget(r));
                }
            });
            return new Queue<ShowTarget>(rewardsToShow);
        }

        private IEnumerable<ShowTarget> BuildByLotteryRewards(PropertyReward r)
        {
            // Null prize rewards are dropped so Show never builds an object from a null reward.
            return r.lotteryPrizes.SelectMany(lp => lp.rewards)
                    .Where(lotteryReward => lotteryReward != null)
                    .Select(lotteryReward => new ShowTarget(lotteryReward));
        }
        
        private void StartShow(Queue<ShowTarget> showQueue)
        {
            // With nothing to show it logs and returns, leaving any loop already running
            // untouched.
            if (showQueue == null || !showQueue.Any())
            {
                DebugWrapper.LogError("无符合配置的奖励可展示");
                return;
            }
            // Replace any running loop and hide what it was showing.
            DOTween.Kill(this);
            // Objects built for the previous queue stay cached on their targets but are hidden so
            // they cannot overlap the new loop.
            _currentQueue?.Where(t => t.obj).ForEach(t => t.obj.gameObject.SetActive(false));
            _currentQueue = showQueue;
            // One cycle shows the head and fades the mask out, waits show plus fade, hides the
            // head while the mask fades back in, then waits fade; with show 2 and fade 0.5 each
            // target is visible 2.5 s and a cycle lasts 3 s, repeating forever.
            DOTween.Sequence()
                .AppendCallback(() => { Show(showQueue); })
                .AppendInterval(_showDuration + _fadeDuration)
                .AppendCallback(() => { Hide(showQueue); })
                .AppendInterval(_fadeDuration)
                .SetLoops(-1)
                .SetId(this);
            // A loop built while the object is inactive is paused here and resumed by OnEnable.
            if (!gameObject.activeInHierarchy)
            {
                DOTween.Pause(this);
            }
        }

        private void Show(Queue<ShowTarget> showQueue)
        {
            var showTarget = showQueue.First();
            // The object is created on the target's first showing and reused on later cycles; a
            // reward carrying a seed is built as a prop, otherwise as a reward.
            if (!showTarget.obj)
            {
                showTarget.obj = showTarget.reward.seed != null ? 
                                         _cfg.CreateProp(showTarget.reward.seed, _rewardsRoot) : 
                                         _cfg.CreateReward(showTarget.reward, _rewardsRoot);
            }

            showTarget.obj.gameObject.SetActive(true);
            Fade(false);
        }

        private void Hide(Queue<ShowTarget> showQueue)
        {
            // Moving the head to the tail is what advances the loop, since Show always takes the
            // head.
            var showTargetWillHide = showQueue.Dequeue();
            showTargetWillHide.obj.gameObject.SetActive(false);
            showQueue.Enqueue(showTargetWillHide);
            Fade(true);
        }

        private void Fade(bool isIn)
        {
            //从外部开始
            float opacity = isIn ? 0 : 1;
            // Fading in moves the mask opacity from 0 to 1, fading out from 1 to 0, over
            // _fadeDuration; the captured local value is what each tween step writes to all mask
            // materials.
            float targetValue = isIn ? 1 : 0;
            DOTween.To(() => opacity, o =>
            {
                opacity = o;
                _maskMaterials.ForEach(m => m.SetFloat(_opacity, opacity));
            }, targetValue, _fadeDuration).SetId(this);
        }

        /// <summary>
        /// Editor test: wraps every renderer under targetRoot, inactive ones included, in a target
        /// with an empty reward and an added PropAndRewardObject, then runs the normal loop over
        /// them.
        /// </summary>
        [ContextMenu("test show")]
        private void TestStart()
        {
            DOTween.Kill(this);
            //从外开始展示, 显示targetRoot下的所有graphic组件
            Queue<ShowTarget> testList = new Queue<ShowTarget>(targetRoot.GetComponentsInChildren<Renderer>(true).Select(r => new ShowTarget(new PropertyReward())
            {
                obj = r.gameObject.AddComponent<PropAndRewardObject>()
            }));
            
            StartShow(testList);
        }
    }
}
