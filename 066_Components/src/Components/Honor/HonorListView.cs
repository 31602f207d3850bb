/*
 * Shows a positioned panel listing every given honor and closes it automatically. ShowHonors
 * places the background, wires the close button and fills the rows. It then runs a sequence tagged
 * with this view that refreshes the rows once a second for autoCloseSeconds ticks. DOTween raises
 * onKill when the sequence completes or is killed, and that calls CloseView.
 */
using System;
using ViewComponents.Runtime.Script.Ext;
using DG.Tweening;
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.User;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Components.Honor
{
    public class HonorListView : MonoBehaviour
    {
        [SerializeField] private Transform honorRoot;
        [SerializeField] private HonorInfoView honorPrefab;
        [SerializeField] private int autoCloseSeconds = 3;
        [SerializeField] private Button buttonClose;
        [SerializeField] private RectTransform bgRectTransform;
        
        private UI.ListView<HonorInfoView> honorList = new UI.ListView<HonorInfoView>();

        public void ShowHonors(UserItem[] honors, Vector3 position, Vector2 pivot,Action<string,string> btnOnClick = null)
        {
            // Killing the previous sequence fires its CloseView, so this must happen before the
            // panel is activated below.
            DOTween.Kill(this);
            if(honors.IsNullOrEmpty())
            {
                CloseView();
                return;
            }

            bgRectTransform.pivot = pivot;
            bgRectTransform.localPosition = position;
            
            gameObject.SetActive(true);
            
            // Clearing first keeps repeated calls from stacking close handlers.
            buttonClose.onClick.RemoveAllListeners();
            buttonClose.onClick.SetListener(CloseView);
            RefreshList(honors,btnOnClick);
            // With the default 3, the panel closes about three seconds after opening, after three
            // refreshes.
            DOTween.Sequence()
                   .SetId(this)
                   .AppendInterval(1)
                   .AppendCallback(() => RefreshList(honors,btnOnClick))
                   .SetLoops(autoCloseSeconds)
                   .onKill = CloseView;
        }

        private void CloseView()
        {
            gameObject.SetActive(false);
            DOTween.Kill(this);
        }

        private void RefreshList(UserItem[] honors, Action<string, string> btnOnClick = null)
        {
            // Row i shows honors[i], and Creator makes new rows under honorRoot for the list.
            honorList.Update((view, i) => {
                                 view.ShowHonor(honors[i],btnOnClick);
                             }, honors.Length, Creator);
        }
        private HonorInfoView Creator()
        {
            return Instantiate(honorPrefab, honorRoot);
        }
    }
}
