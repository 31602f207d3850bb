using System;
using System.Collections.Generic;
using System.Linq;
using Components.Avatar;
using Components.EditorExtension;
using Components.UI;
using Components.User;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;
using Object = UnityEngine.Object;
namespace Components.ServerEvent.View
{
    /// <summary>
    /// Base for pop-ups showing the sender's avatar; subclasses supply the per-event-type configs
    /// through Cfgs.
    /// </summary>
    public abstract class AvatarEventViewDelegate : MonoBehaviour,IDirectEventViewDelegate
    {
        public Action<Components.Avatar.AvatarPlayer[], Components.UI.FlagView> InitMultiAvatar;
        public bool showMultiAvatar = false;
        [Header("人物配置")]
        [SerializeField,ShowAs("形象")] protected AvatarPlayer avatarPlayer;
        [SerializeField, ShowAs("团队形象")] protected AvatarPlayer[] avatarPlayers;


        [SerializeField,ShowAs("名字")] protected FlagView playerNameTxt;
        [Header("子组件")]
        [SerializeField] protected GameObject[] subDelegates;
        private List<GameObject> _itemList;

        protected  abstract AvatarEventExtraCfg[] Cfgs();
        public virtual void InitView(DirectEventViewModel model, Action onClose)
        {
            // An event type with no matching config shows nothing at all: no avatar, sub-delegates
            // or sound.
            if(!TryGetCfg(model,out var cfg))
            {
                return;
            }
            // In multi-avatar mode the single avatar and the bone props are skipped and the team
            // setup is handed to InitMultiAvatar.
            if (showMultiAvatar)
            {    
                InitMultiAvatar?.Invoke(avatarPlayers, playerNameTxt);  
            }
            else 
            {
                InitPlayer(model, cfg);
                InitExtraItems(model, cfg);

            }
         
            subDelegates.ForEach(go =>
            {
                go.ParseComponent<IDirectEventViewDelegate>()?.InitView(model,onClose);
            });
            App.audioPlayer.PlayOneShot(cfg.audioShow);
        }
        
        protected virtual bool TryGetCfg(DirectEventViewModel model,out AvatarEventExtraCfg cfg)
        {
            cfg = Cfgs().FirstOrDefault(c =>c.supportEventTypes.Contains(model.EventType));
            return cfg != null;
        }
        protected virtual void InitPlayer(DirectEventViewModel model,AvatarEventExtraCfg cfg)
        {
            var user = model.userOfFrom;
            // Without sender info the avatar and name are cleared and no animation plays.
            if(user?.UserInfo == null)
            {
                avatarPlayer.Clear();
                playerNameTxt.Show(false);
                return;
            }
            avatarPlayer.Refresh(user.UserInfo);
            playerNameTxt.Show(user.GetNickOrName());
            if(cfg.anim != null)
            {
                avatarPlayer.anim.Play(AvatarAnimMix.Make(cfg.anim.Gesture,cfg.anim.Stance,null,cfg.anim.GestureKey,cfg.anim.StanceKey),true).OnComplete(()=>
                {
                    // Bone props live only for the configured animation and are destroyed when it
                    // completes, before the after-stance starts.
                    _itemList?.ForEach(Destroy);
                    _itemList?.Clear();
                }).Next(AvatarAnimMix.Make(null,cfg.anim.AfterStance))
                ;
            }
        }
        
        [Serializable]
        protected class AvatarEventExtraCfg
        {
            public ServerEventType[] supportEventTypes;
            public AnimConfig anim;
            public ExtraBoneItem[] boneItems;
            public AudioClip audioShow;
        }
        [Serializable]
        protected class ExtraBoneItem
        {
            public GameObject ItemPrefab;
            public string DriverBoneId;
            public AvatarCharacter SupportCharacter;
        }
        [Serializable]
        protected class AnimConfig
        {
            public AvatarGesture Gesture;
            public string GestureKey;
            public AvatarStance Stance;
            public string StanceKey;
            public AvatarStance AfterStance;
        }
       
        protected virtual void InitExtraItems(DirectEventViewModel model,AvatarEventExtraCfg cfg)
        {
            // No sender falls back to sex value 2 for choosing which props apply.
            var sex = model.userOfFrom == null ? 2 : (int)model.userOfFrom.UserInfo.GetSex();
            var av =  AvatarRuntime.GetCharacterBySex((GameBase.TSex)sex);
            // Props marked None apply to every character; others only to the character matching
            // the sender's sex.
            cfg.boneItems.Where(item=>item.SupportCharacter == AvatarCharacter.None ||item.SupportCharacter == av).ForEach(item =>
            {
                var bone = avatarPlayer.GetBoneById(item.DriverBoneId);
                // Props whose bone is not found on this avatar are skipped.
                if(!bone)
                {
                    return;
                }
                var itemgo = Instantiate(item.ItemPrefab, bone);
                _itemList ??= new List<GameObject>();
                _itemList.Add(itemgo);
            });
        }

        public void DestroyView()
        {
            avatarPlayer.Clear();
            playerNameTxt.Show(false);
            avatarPlayers.ForEach(ap => ap.Clear());
            subDelegates.ForEach(go =>
            {
                go.ParseComponent<IDirectEventViewDelegate>()?.DestroyView();
            });
        }
    }
}
