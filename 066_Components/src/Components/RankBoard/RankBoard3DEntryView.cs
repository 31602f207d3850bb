/*
 * Shows a rank-board entry button. When visible, it sets the title, click action and image, then
 * shows a badge with a count that arrives asynchronously.
 */
using System;
using System.Threading.Tasks;
using Components.Audio;
using Components.Prop.Fonts._3DText;
using Components.UI;
using Components.Path;
using UnityEngine;
using UnityEngine.Events;

namespace Components.RankBoard {
    public class RankBoard3DEntryView : ModelingView<RankBoard3DEntryView.Model> {
        [Serializable]
        public class Model {
            public bool IsShow;
            public Action OnClick;
            public RankBoardEntryImageType ImageType;
            public string CustomTitle;
            public Task<int> getNewSignableCountTask;
        }

        [SerializeField] private FlagView vBtn;
        [SerializeField] private Renderer meshRenderer;
        [SerializeField] private RankBoardEntryImageConfig imageConfig;
        [SerializeField] private GameObject tipGO;
        [SerializeField] private TextMesh tipCount;
        [SerializeField] private TextMeshLinesWrapper titleGO;
        [SerializeField] private string defaultString = string.Empty;
        [SerializeField] private AudioClip clickAudioClip;

        public override Task UpdateView(Model model) {
            gameObject.SetActive(model.IsShow);
            // A hidden entry skips all other setup and leaves the title, listener and tip as they
            // were.
            if (!model.IsShow) {
                return Task.CompletedTask;
            }

            titleGO.SetTextMeshWithWrap(model.CustomTitle ?? defaultString);
            vBtn.SetSingleListener(() => {
                App.audioPlayer.PlayOneShot(clickAudioClip);
                model.OnClick?.Invoke();
            });

            // Material slot 1 of the renderer gets the texture configured for the image type, so
            // the renderer needs at least two materials.
            meshRenderer.materials[1].mainTexture = imageConfig.GetImageItem(model.ImageType).Texture;

            UpdateSignableRankBoardTip(model);

            return Task.CompletedTask;
        }

        /// <summary>
        /// UpdateView does not await this call, so the badge is set whenever the count task
        /// completes.
        /// </summary>
        private async void UpdateSignableRankBoardTip(Model model) {
            var newSignableCount = await model.getNewSignableCountTask;

            // A count of 0 hides the badge and clears its text. Any other value, negative
            // included, is shown as a number.
            if (newSignableCount == 0) {
                tipGO.SetActive(false);
                tipCount.text = string.Empty;
            }
            else {
                tipGO.SetActive(true);
                tipCount.text = newSignableCount.ToString();
            }
        }
    }
}
