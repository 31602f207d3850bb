/*
 * Shows the details of one honor: its badge, description, remaining time, and a button for each
 * showable interaction. ShowHonor rebuilds the buttons on every call and hides the view once the
 * honor has expired. HonorListView calls it each second, so the remaining-time text advances and
 * expired rows disappear. Hide kills tweens tagged with this view, which is how
 * HonorOnAvatarView's auto-close countdown is cut short.
 */
using System;
using System.Linq;
using Components.Attributes;
using Components.Extend;
using Components.Prop.Extension;
using Components.Prop.View;
using Components.UI;
using Components.UserStoreInfo;
using DG.Tweening;
using Nornerio.CoreData.StoredItem.Extends;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Tween = DG.Tweening.Tween;

namespace Components.Honor
{
    public class HonorInfoView : MonoBehaviour
    {
        [SerializeField] private Script.HonorSingleView singleView;
        [SerializeField] private FlagView vDesc;
        [SerializeField] private BtnView buttonViewPrefab;
        [SerializeField] private Transform buttonRoot;
        [SerializeField] private Text textTimeout;
        [SerializeField, AllowNone] private FlagView closeBtn;
        
        public void ShowHonor(Nornerio.CoreData.StoredItem.UserItem honor,Action<string,string> btnOnClick = null)
        {
            singleView.Hide();
            var seed = honor.Seed as UserHonorItemSeed;
            // Expiry time minus the current prop-server time. A negative result means expired,
            // while exactly zero still shows.
            var timeout = honor.GetExpireTime() - App.database.NowMsInPropSvr;
            if (timeout < 0)
            {
                gameObject.SetActive(false);
                return;
            }
            
            buttonRoot.DestroyChildren();
            foreach (var interaction in (honor.Seed as UserHonorItemSeed)?.Interactions?.Where(i => i.InteractionCanBeShowed())
                                        ?? Enumerable.Empty<Nornerio.CoreData.Prop.PropertyInteraction>())
            {
                var btnView = Instantiate(buttonViewPrefab, buttonRoot);
                // A button without an onClick target is drawn disabled, and its click handler
                // re-checks the target and does nothing.
                btnView.SetInteractable(interaction.onClick?.GetType() != null);
                btnView.Show(new BtnView.Model
                            {
                                interaction = interaction,
                                OnClick = () => {
                                              if (interaction.onClick?.GetType() != null) {
                                                  // Reports the honor's Id and the button title before
                                                  // the opener runs.
                                                  btnOnClick?.Invoke(((honor.Seed as UserHonorItemSeed)as UserSimpleItemSeed)?.Id, interaction.title);
                                                  App.openerHub.OpenAsync(interaction.onClick);
                                              }
                                          }
                            })
                            ;
            }

            gameObject.SetActive(true);
            singleView.Show(seed);
            vDesc.Show(seed?.Desc);
            textTimeout.text = TimeUtility.ToTimeString(timeout);

            // Unity's bool conversion is false for an unassigned or destroyed close button, which
            // is optional here.
            if (!!(closeBtn))
            {
                closeBtn.SetSingleListener(Hide);
            }
        }

        public void Hide()
        {
            DOTween.Kill(this);
            gameObject.SetActive(false);
        }
    }
}
