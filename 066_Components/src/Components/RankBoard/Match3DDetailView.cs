/*
 * Shows a match's info and rank panels on the two faces of one object and turns it 0° or 180°
 * about Y to switch between them. UpdateView gives the model to both panels and picks the face.
 * The switch buttons are enabled only when board data exists. The drag handler is pointed at
 * whichever panel faces forward.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.RankBoard
{
    public class Match3DDetailView : ModelingView<Match3DDetailView.Model>
    {
        private const string TAG = "#Match3DDetailView#";

        public enum PanelType
        {
            Info,
            Rank
        }

        private static Dictionary<PanelType, Quaternion> PanelQuaternion =
            new Dictionary<PanelType, Quaternion>
            {
                {
                    PanelType.Info, Quaternion.Euler(0, 0, 0)
                },
                {
                    PanelType.Rank, Quaternion.Euler(0, 180f, 0)
                }
            };

        [Serializable]
        public class Model
        {
            public bool signed;
            public long currentTime;
            public bool infoPanel = true;
            public RankBoardData rankBoardData;
            public Func<string, Task<PropertySeed>> getSeed;
        }

        [SerializeField] private Components.UI.FlagView vRankBtn;
        [SerializeField] private Components.UI.FlagView vInfoBtn;
        [SerializeField] private float beforeSwitchDuration = 0.2f;
        [SerializeField] private float btnMoveLength = 0.03f;
        [SerializeField] private float switchDuration;
        [SerializeField] private Match3DInfoView infoView;
        [SerializeField] private Match3DRankView rankView;
        [SerializeField] private AudioClip clickAudioClip;
        [SerializeField] private Match3DDetailDragHandler dragHandler;

        private void Awake()
        {
            // Registers the drag callbacks once, before any UpdateView or button press can call
            // SetPanelState.
            dragHandler.Init();
        }

        public override Task UpdateView(Model model)
        {
            infoView.UpdateView(model);
            rankView.UpdateView(model);
            // The info face is used whenever there is no board data, even if infoPanel is false.
            SetPanelState(model?.rankBoardData == null || model.infoPanel);
            // Without board data both buttons lose their listeners, so the rank face cannot be
            // reached.
            SetBtnClickAction(model?.rankBoardData != null);
            return Task.CompletedTask;
        }

        private void SetBtnClickAction(bool active)
        {
            if (active)
            {
                vRankBtn.SetSingleListener(() =>
                {
                    CheckBtn(vRankBtn.transform,false);
                });
                vInfoBtn.SetSingleListener(() =>
                {
                    CheckBtn(vInfoBtn.transform,true);
                });
            }
            else
            {
                vRankBtn.RemoveAllListener();
                vInfoBtn.RemoveAllListener();
            }
        }

        /// <summary>
        /// Stops any glide, then plays a press. The button moves back by btnMoveLength over two
        /// thirds of beforeSwitchDuration and returns over the last third, which is 0.133 s and
        /// 0.067 s with the default 0.2. The panel switches only when the press completes, while
        /// the analytics report and the click sound fire at once.
        /// </summary>
        private void CheckBtn(Transform tf,bool isInfo)
        {
            dragHandler.StopInertialMoving();
            var sequenece = DOTween.Sequence();
            var localZ = tf.localPosition.z;
            sequenece.Append(tf.DOLocalMoveZ(localZ - btnMoveLength, beforeSwitchDuration / 3f * 2));
            sequenece.Append(tf.DOLocalMoveZ(localZ, beforeSwitchDuration / 3f));
            sequenece.OnComplete(() =>
            {
                SetPanelState(isInfo);
            });
            if (isInfo)
            {
                GA.Report(GADesigns.MatchClickInfoBtn);
            }
            else
            {
                GA.Report(GADesigns.MatchClickRankBtn);
            }
            App.audioPlayer.PlayOneShot(clickAudioClip);
        }

        private void SetPanelState(bool isInfoPanelActive)
        {
            // Both views act as IPaperDragged. The handler resets the chosen panel's paper to its
            // initial position before the turn starts.
            dragHandler.SetPanelState(isInfoPanelActive ? (IPaperDragged)infoView : rankView);
            RotateToPanel(isInfoPanelActive ? PanelType.Info : PanelType.Rank);
        }

        private void RotateToPanel(PanelType panelType)
        {
            transform.DOLocalRotateQuaternion(PanelQuaternion[panelType], (switchDuration));
        }
    }
}
