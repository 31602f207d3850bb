/*
 * Turns clicks on a button into statistics events. On enable it binds the button so that each
 * click can play a sound and pulse an animator's bool click parameter for animatorDuration
 * seconds. Each click then publishes an action-click topic carrying clickId, the statistic id and,
 * when reportOwner is set, the scene owner's name.
 */
using System;
using System.Linq;
using Cheers;
using DG.Tweening;
using Zalnotia;
using UnityEngine;
using Components.Attributes;
using Components.DataCenter;
using Components.EditorExtension;
using Components.UI;
using Nornerio.CoreData.Pattern.Extends;
using ClickId = Components.Topic.ActionTopic.ClickId;

namespace Components.common
{
    public class ClickUploadView : MonoBehaviour
    {
		[Header("注意：由于3D实体的监听器是唯一的，所以有其他监听事件的3D实体请不要使用本脚本")]
	    [SerializeField,ShowAs("点击的实体分类")]ClickId clickId;
	    [SerializeField,ShowAs("统计ID")]string statisticId;
	    [SerializeField,ShowAs("点击的判定区域")] FlagView button;
	    [SerializeField,ShowAs("点击音效"),AllowNone] AudioClip clickAudio;
	    [Header("注意：请使用bool类型的click作为触发条件")]
	    [SerializeField,ShowAs("点击动画"),AllowNone] Animator clickAnimator;
	    [SerializeField,ShowAs("动画时长"),AllowNone] float animatorDuration = 1f;
	    [Header("注意：打牌场景是主场者，好友场景是好友，其他场景是登录玩家")]
	    [SerializeField,ShowAs("上报当前场景所属者")] bool reportOwner;
        
        private void OnEnable()
        {
		            button.SetSingleListener(() =>
		            {
		                if (clickAudio != null)
		                {
		                    App.audioPlayer.PlayOneShot(clickAudio);
		                }
		            
		                // Killing the tweens tagged with this component stops any pulse still
		                // running. Their OnKill resets click to false, so a quick second click
		                // restarts the pulse from a clean state.
		                if (clickAnimator != null)
		                {
		                    //点击动画
		                    DOTween.Kill(this);
		                    // Sets click to true, waits animatorDuration, then sets it to false;
		                    // OnKill also covers the sequence being killed midway.
		                    DOTween.Sequence().SetId(this).AppendCallback(()=>clickAnimator.SetBool("click", true)).AppendInterval(animatorDuration).AppendCallback(()=>clickAnimator.SetBool("click", false))
		                        .OnKill(()=>clickAnimator.SetBool("click", false));
		                }
		            
		            
		                // The event always carries the statistic id as an EDN string under
		                // event/statistic-id. The owner pair is appended only when reportOwner is
		                // set.
		                var kvs = new[]
		                {
		                    new Tuple<Edn, Edn>(EdnHelper.ParseKw("event/statistic-id"), Edn.NewEString(statisticId))
		                };
		                if (reportOwner)
		                {
		                    kvs = kvs.Concat(new[]
		                    {
		                        new Tuple<Edn, Edn>(EdnHelper.ParseKw("item/owner"), Edn.NewEString(TryGetOwner())), 
		                    }).ToArray();
		                }
		                App.Topics.Publish(App.database.BuildActionClickTopic(clickId, 
			                new RawEdnKeyValues(kvs)));
		            });
        }

        /// <summary>
        /// In a game scene the owner is the host, or empty when none is known. Elsewhere it is the
        /// shown user, falling back to the current username.
        /// </summary>
        string TryGetOwner()
        {
	        if (App.database.NowUserScene.IsInGame)
	        {
		        return App.database.CurrentHostUserName ?? "";
	        }
	        return App.database.CurrentShowUserName ?? App.database.CurrentUsername;
        }
    }
}
