/*
 * Builds a ring of music discs from ItemSeeds, one MusicDiscView per seed, and leaves placement,
 * dragging and snapping to RingScroll3DHandler. The handler asks InstantiateMusicDiscView for each
 * index in turn. When a disc is tapped the ring rotates to it, and once it is selected FocusOn
 * receives that disc's item seed. A later UpdateView that carries broughtItemSeed only refreshes
 * the matching disc as bought, while one with IsShow false hides the ring. Whether ownGOs or
 * buyGOs are shown depends on whether the selected disc has a PropertySeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Audio.Gramophones.Scripts
{
    public class MusicRingScroll3DView:ModelingView<MusicRingScroll3DView.Model>
    {
        [Serializable]
        public class Model
        {
            /// <summary>
            /// Item1 supplies the disc's Id. A null Item2 marks the disc as owned for
            /// UpdateGOsActive.
            /// </summary>
            public Tuple<UserAudioRightItemSeed, PropertySeed>[] ItemSeeds;
            public Action<UserAudioRightItemSeed> FocusOn;
            public Action<PropertySeed> OnClickBuy;
            
            public Action<UserAudioRightItemSeed> OnClick;
            public Action OnDrag;

            public bool IsShow;

            public UserAudioRightItemSeed broughtItemSeed;

            public string DefaultId;
        }

        [SerializeField] private RingScroll3DHandler ringScroll3DHandler;
        private string TAG = "RingScroll3DItemView";
        
        /// <summary>
        /// Index to rotate to when DefaultId is null or matches no disc. It falls back to 0 when it
        /// is out of range.
        /// </summary>
        [SerializeField][EditorExtension.ShowAs("打开时默认展示的序号")]private int indexOnShow;
        
        [SerializeField] private MusicDiscView musicDiscViewPrefab;
        
        /// <summary>
        /// Disc views in ring order, so an index from the handler maps directly to an entry here.
        /// </summary>
        private readonly List<MusicDiscView> _items = new List<MusicDiscView>();
        
        [SerializeField] private GameObject[] ownGOs;
        [SerializeField] private GameObject[] buyGOs;

        /// <summary>
        /// Model from the last full build, read by InstantiateMusicDiscView and
        /// RotateToDefaultDisc.
        /// </summary>
        private Model _model;

        
        
        public override async Task UpdateView(Model model)
        {
            // Hiding clears the handler's selection, so the next show selects its disc again.
            if (!model.IsShow)
            {
                gameObject.SetActive(false);
                ringScroll3DHandler.OnHide();
                return;
            }


            // A purchase update leaves _model and the other discs untouched.
            if(model.broughtItemSeed!=null)
            {//更新已购买信息
                UpdateForNewUserItem(model);
                return;
            }//初始化
            // Stored before the handler is updated, because InstantiateMusicDiscView reads _model
            // while the handler builds the ring.
            _model = model;
            gameObject.SetActive(true);

            // Disc views from the previous build are destroyed so that _items holds only the discs
            // for this model.
            foreach (var t in _items)
            {
                t.gameObject.SafeDestroy();
            }//先销毁之前实例化的碟片

            _items.Clear();

            // Tapping a disc rotates the ring to it. OnSelect fires once the rotation completes
            // and reports that disc's item seed through FocusOn.
            await ringScroll3DHandler.UpdateView(new RingScroll3DHandler.Model()
            {
                count = model.ItemSeeds.Length,
                InstantiateFunc = InstantiateMusicDiscView,
                OnDrag = model.OnDrag,
                OnClick = (index) =>
                {
                    ringScroll3DHandler.RotateToIndex(index);
                },
                OnSelect = (index) =>
                {
                    model.FocusOn?.Invoke(model.ItemSeeds[index].Item1);
                },
                OnCancelSelect = null,
                OnUpdateGOsActive = UpdateGOsActive,
            });
            // Runs after the handler's UpdateView, including its initDelay wait, so the default
            // disc is chosen once the ring exists.
            RotateToDefaultDisc(model.DefaultId);
        }


        /// <summary>
        /// The handler calls this once per index in ascending order, so appending keeps _items
        /// aligned with the ring slots.
        /// </summary>
        private RingScroll3DItem InstantiateMusicDiscView(int index)
        {
            var musicDiscView = Instantiate(musicDiscViewPrefab, ringScroll3DHandler.rootTR);
            musicDiscView.UpdateView(new MusicDiscView.Model()
            {
                ItemSeed = _model.ItemSeeds[index].Item1,
                Seed = _model.ItemSeeds[index].Item2,
                OnClickBuy = _model.OnClickBuy,
            });

            _items.Add(musicDiscView);
            return musicDiscView.ringScroll3DItem;
        }


        private void RotateToDefaultDisc(string defaultId)
        {
            // Example: indexOnShow 2 with two seeds gives index 0. A seed whose Id equals
            // defaultId then overrides that value.
            var index = _model.ItemSeeds.Length > indexOnShow ? indexOnShow : 0;
            if (defaultId != null)
            {
                var ids = _model.ItemSeeds.Select(t => t.Item1.Id).ToArray();
                for (var i = 0; i < ids.Length; i++)
                {
                    if (ids[i] == defaultId)
                    {
                        index = i;
                        break;
                    }
                }
            }
            
            ringScroll3DHandler.RotateToIndex(index);
        }




        /// <summary>
        /// 从外部更新已购买信息
        /// </summary>
        private async void UpdateForNewUserItem(Model model)
        {
            // Finds the disc whose current model has the same item Id as the bought seed.
            var broughtView = _items.FirstOrDefault(view => view.MusicDiscModel.ItemSeed.Id == model.broughtItemSeed.Id);
            if (broughtView != null)
            {
                await broughtView.UpdateView(new MusicDiscView.Model()
                {
                    ItemSeed = model.broughtItemSeed,
                    Seed = null,
                    afterBuy = true,
                    OnClickBuy = model.OnClickBuy,
                });
                UpdateGOsActive(ringScroll3DHandler.SelectedIndex);
            }
            
            // When no disc matches, IndexOf(null) returns -1 and RotateToIndex returns without
            // rotating.
            ringScroll3DHandler.RotateToIndex(_items.IndexOf(broughtView));
        }

        #region 点击事件
        
        private void OnClick(MusicDiscView view)
        {
            ringScroll3DHandler.RotateToIndex(_items.IndexOf(view));
            _model.OnClick?.Invoke(view.MusicDiscModel.ItemSeed);
        }

        #endregion

        /// <summary>
        /// A disc with no PropertySeed counts as owned, so ownGOs are shown and buyGOs hidden;
        /// otherwise the reverse.
        /// </summary>
        private void UpdateGOsActive(int index)
        {
            var own = _items[index].MusicDiscModel.Seed == null;
            ownGOs.ForEach(go => go.SetActive(own));
            buyGOs.ForEach(go => go.SetActive(!own));
        }
    }
}
