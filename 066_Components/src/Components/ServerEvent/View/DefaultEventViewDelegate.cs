/*
 * Fills a generic event view in order: the sender's avatar and name, an optional 3D target, and an
 * action caption. It then forwards init to child delegates and plays the show sound. Init3DTarget
 * is an empty hook that subclasses can fill through Instantiate3DTarget and Init3DTargetName.
 * DestroyView clears each part, destroys everything under targetRoot and tears down the child
 * delegates.
 */
using System.Linq;
using Components.Audio;
using Components.Avatar;
using Components.User;
using GameBase;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;
using Action = System.Action;
using Object = UnityEngine.Object;
using CharacterInteraction = Nornerio.CoreData.Events.Extends.ServerEventCharacter.CharacterInteraction;
using Components.EditorExtension;
namespace Components.ServerEvent.View
{
    public class DefaultEventViewDelegate : MonoBehaviour,IDirectEventViewDelegate
    {
        [System.Serializable]
        protected class AnimConfig
        {
            public ServerEventType[] SupportEventType;
            public ServerEventCharacter.CharacterInteraction[] CharacterInteractions;
            public AvatarGesture Gesture;
            public string GestureKey;
            public AvatarStance Stance;
            public string StanceKey;
            public AvatarStance AfterStance;
        }
        [Header("人物配置")]
        [SerializeField,ShowAs("形象")] protected AvatarPlayer avatarPlayer;
        [SerializeField,ShowAs("名字")] protected TextMesh playerNameTxt;
        /// <summary>
        /// Checked in order; the first entry matching both event type and character interaction
        /// picks the avatar animation.
        /// </summary>
        [SerializeField] protected AnimConfig[] animAfterBornConfig;
        [Header("3D物体配置")]
        [SerializeField,ShowAs("根节点")] protected Transform targetRoot;
        [SerializeField,ShowAs("名字")] protected TextMesh targetNameTxt;
        [Header("自定义操作区")]
        [SerializeField, ShowAs("文字")] protected TextMesh actionTxt;
        [Header("音效")]
        [SerializeField] private AudioClip audioShow;
        [Header("子组件")]
        [SerializeField] protected GameObject[] subDelegates;
        public void InitView(DirectEventViewModel model, Action onClose)
        {
            InitPlayer(model);
            Init3DTarget(model);
            InitAction(model);
            subDelegates.ForEach(go =>
            {
                go.ParseComponent<IDirectEventViewDelegate>()?.InitView(model,onClose);
            });
            App.audioPlayer.PlayOneShot(audioShow);
        }
        protected virtual void Init3DTarget(DirectEventViewModel model)
        {
        }
       
        protected void Instantiate3DTarget(GameObject prefab)
        {
            // A null prefab leaves the target root empty.
            if(prefab == null)
            {
                return;
            }
            Instantiate(prefab, targetRoot);
        }
       
        protected void Init3DTargetName(string txt)
        {
            targetNameTxt.text = txt;
        }
        
        protected virtual void InitAction(DirectEventViewModel model)
        {
            // A desk tip with a character takes the caption from its entity button. Otherwise the
            // first model button is used, and with no button the caption is empty.
            if(model is DeskTipEventView.Model m && m.Character != null)
            {
                actionTxt.text = m.Character.EntityButton?.Title ?? "";
                return;
            }
            actionTxt.text =  model.Buttons.FirstOrDefault()?.Title??"";
        }

        protected virtual void InitPlayer(DirectEventViewModel model)
        {
            var user = model.userOfFrom;
            if(user?.UserInfo == null)
            {
                avatarPlayer.Clear();
                playerNameTxt.text = string.Empty;
                return;
            }
            avatarPlayer.Refresh(user.UserInfo);
            playerNameTxt.text = user.GetNickOrName();
            var  anim = animAfterBornConfig.FirstOrDefault(c =>
            {
                // Only DeskTipEventView models can match. Among them, one without a character
                // matches on event type alone.
                return c.SupportEventType.Contains(model.EventType) 
                       && (model is DeskTipEventView.Model m && (m.Character ==null ||c.CharacterInteractions.Contains(m.Character.Interaction)));
            });
            if(anim != null)
            {
                // Gesture and stance play first, then the animation continues into AfterStance.
                avatarPlayer.anim.Play(AvatarAnimMix.Make(anim.Gesture,anim.Stance,null,anim.GestureKey,anim.StanceKey),true)
                    .Next(AvatarAnimMix.Make(null,anim.AfterStance))
                ;
            }
        }
        public virtual void DestroyView()
        {
            avatarPlayer.Clear();
            playerNameTxt.text = string.Empty;
            // Removes instantiated 3D targets so the next InitView starts from an empty root.
            targetRoot.DestroyChildren();
            targetNameTxt.text = string.Empty;
            actionTxt.text = string.Empty;
            subDelegates.ForEach(go =>
            {
                go.ParseComponent<IDirectEventViewDelegate>()?.DestroyView();
            });
        }
    }
}
