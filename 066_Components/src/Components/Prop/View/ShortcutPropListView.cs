/*
 * Fills a scroll grid with the player's shortcut props. The item list is padded into full pages,
 * and every page ends with a store-entry cell. Cells are drawn on demand through the OnUpdateItem
 * and OnItemVisible callbacks, which the grid receives in UpdateModel. Those callbacks read the
 * padded datas held in the stored model. Clicks, double-clicks, drags, expiry and store clicks are
 * routed back to the model's callbacks. One shared pair of selection effects is moved onto
 * whichever cell was last tapped.
 */
using System;
using System.Collections.Generic;
using Components.GamePropsStore.Scripts.View;
using Components.LongPress.Scripts;
using Components.UI;
using UnityEngine;

namespace Components.Prop.View
{
    public class ShortcutPropListView : ModelingViewInTime<PropRewardListModel>
    {
        public class ProcessShortcutPropList
        {
            /// <summary>
            /// Cuts the list into pages of colCount*maxRowCount slots. The last slot of each page
            /// holds getEndT, and the final page is filled with getBlankT. Example with 4 columns,
            /// 2 rows and 10 items: breakPoint is 7, so an end item goes before item 7, giving 11
            /// entries. Then 8-3-1=4 blanks and one end are added, making 16 slots, or two full
            /// pages. An empty list gives 7 blanks plus an end. If colCount*maxRowCount is 1,
            /// breakPoint is 0 and the modulo throws DivideByZeroException for any non-empty list.
            /// </summary>
            public static List<T> ProcessModel<T>(IReadOnlyList<T> model, int maxRowCount, int colCount, Func<T> getBlankT, Func<T> getEndT)
            {
                List<T> results = new List<T>();
                // Each page holds breakPoint real entries plus one end entry.
                int breakPoint = colCount * maxRowCount - 1;
                for (int i = 0; i < model.Count; i++)
                {
                    if (i % breakPoint == 0 && i != 0)
                    {
                        results.Add(getEndT.Invoke());
                    }

                    results.Add(model[i]);
                }
                int blankCount = 0;
                // When the count is already a whole multiple of the page size (and non-zero), no
                // blanks are added and only the end item is appended.
                if (results.Count % (colCount * maxRowCount) != 0 || results.Count == 0)
                {
                    blankCount = colCount * maxRowCount - results.Count % (colCount * maxRowCount) - 1;
                }
                for (int i = 0; i < blankCount; i++)
                {
                    results.Add(getBlankT.Invoke());
                }
                results.Add(getEndT.Invoke());

                return results;
            }
        }

        public PropEffectMode supportMode;
        public PropAndRewardObjectConfig apprConfig;
        
        public ScrollGrid scrollGrid;
        public GameObject selectedFXGO;
        [SerializeField] private GameObject doubleClickFXGO;
        [SerializeField] private AudioClip selecededAudioFX;
        [SerializeField] private AudioClip doubleClickAudioFX;
        [SerializeField] private PropAppearanceLevelConfig levelConfig;

        private PropRewardListModel model;
        
        private IPropViewItem[] rawDatas;

        protected override void UpdateModel(PropRewardListModel model, ref float timeTaken)
        {
            // Only models with this view's effect mode are applied. Other models leave the grid
            // and the stored model untouched.
            if (supportMode != model.EffectMode)
            {
                return;
            }
            
            this.model = model;
            
            // rawDatas keeps the unpadded array, because the next statement replaces datas on the
            // caller's model object with the padded one.
            rawDatas = model.datas;
            
            // The page size comes from the item count rather than the grid's full height, so a
            // short list gets a short page (see CalculateRowCount).
            var rowCount = CalculateRowCount(model.datas.Length, scrollGrid.GetColCount(), scrollGrid.GetMaxRowCount());
            this.model.datas = ProcessModel(this.model.datas, rowCount, scrollGrid.GetColCount(),
                () => new PropItem(null, 1), 
                () => new UIItem(UIItemType.PropStore));

            var gridModel = new ScrollGrid.Model
            {
                isUsePreOffset = model.usePreIdx,
                dataCount = this.model.datas.SafeLength(),
                OnUpdateItem = OnUpdateItem,
                OnItemVisible = OnItemVisible
            };

            scrollGrid.UpdateModel(gridModel);

            // Clears any selection effect left from the previous list.
            if (selectedFXGO != null)
            {
                selectedFXGO.SetActive(false);
            }
        }

        private int CalculateRowCount(int itemCount, int colCount, int maxRowCount)
        {
            // Integer division plus one row, capped at maxRowCount. With 4 columns, 5 items give 2
            // rows and 8 items give 3 rows, which leaves room for the end cell. Twenty items with
            // a cap of 3 give 3 rows, so the list pages.
            return Mathf.Min(itemCount / colCount + 1, maxRowCount);
        }
        
        private IPropViewItem[] ProcessModel(IReadOnlyList<IPropViewItem> model, int maxRowCount, int colCount, Func<IPropViewItem> getBlankT, Func<IPropViewItem> getEndT)
        {
            var results = ProcessShortcutPropList.ProcessModel(model,
                maxRowCount, colCount, 
                getBlankT, 
                getEndT);
            return results.ToArray();
        }

        private void OnUpdateItem(Transform cellTrans, int index)
        {
            var itemView = cellTrans.GetComponentInChildren<Prop3DShowcaseItem>(true);
            // Every call first resets the item view and turns the store entry off, so nothing from
            // an earlier call on the same cell carries over.
            itemView.Reset();
            var storeEntry = cellTrans.GetComponentInChildren<ShortcutPropStoreView>(true);
            storeEntry.UpdateView(new ShortcutPropStoreView.Model()
            {
                isStoreEntry = false
            });
            if (index < model.datas.SafeLength())
            {
                var data = model.datas[index];
                // The 3D item view is shown only for PropItems. UIItem cells rely on the store
                // entry instead.
                itemView.gameObject.SetActive(data is PropItem);
                if (data is PropItem propItem)
                {
                    itemView.onExpired = () =>
                    {
                        this.model.onPropExpired?.Invoke();
                    };
                    // Blank padding cells land here: the frame stays visible but the prop model
                    // and drag handle are hidden.
                    if (propItem.prop == null)
                    {
                        itemView.propRoot.gameObject.SetActive(false);
                        itemView.dragPropView.gameObject.SetActive(false);
                    }
                    else
                    {
                        itemView.propRoot.gameObject.SetActive(true);
                        itemView.dragPropView.gameObject.SetActive(true);
                        
                        // Stays null when the model has no double-click handler, so SetClick
                        // receives no double-click action.
                        Action doubleClick = default;
                        if (model.onDoubleClickItem != null)
                        {
                            doubleClick = () =>
                            {
                                PlaySelectedEff(itemView, true);
                                model.onDoubleClickItem?.Invoke(data);
                            };
                        }

                        itemView.SetClick(() =>
                        {
                            this.model.clickItemCall?.Invoke(data);
                        }, 
                            doubleClick, 
                            () =>
                            {
                                PlaySelectedEff(itemView, false);
                            });

                        itemView.dragPropView.UpdateModel(new DragPropView.Model
                        {
                            updateProgressView = m => App.viewModelPubsub.Publish(m),
                            canDrag = () => propItem.prop.IsTransferable(App.database.NowMsInPropSvr),
                            onPress = model.onPressDragProp,
                            onDragToUser = (userName) =>
                            {
                                this.model.onDragPropToUser(propItem.prop, userName);
                            },
                        });
                        
                        itemView.vName.Show(propItem.prop.name);
                        itemView.ShowPropQuantity(propItem.count);
                        itemView.prop = apprConfig.CreateProp(propItem.prop, itemView.propRoot);
                        // The level colour comes from the prop's appearance level, using the
                        // Package colour table.
                        itemView.UpdateLevel(levelConfig.GetColorConfig(propItem.prop.Appearance.Level,
                            PropAppearanceLevelConfig.LevelConfigType.Package));
                        itemView.ShowLock(!PropUseCtrler.IsValidToUse(propItem.prop), propItem.prop.limit != null);
                    }
                }
                else if (data is UIItem uIItem)
                {
                    // The default value does nothing. PropStore shows the store entry, and any
                    // other type throws ArgumentOutOfRangeException.
                    switch (uIItem.ItemType)
                    {
                        case default(UIItemType):
                            {
                                break;
                            }
                        case UIItemType.PropStore:
                            {
                                storeEntry.UpdateView(new ShortcutPropStoreView.Model
                                {
                                    isStoreEntry = true,
                                    onClick = this.model.ClickPropStore,
                                    isHighlighted = App.gameArchive.IsNeedHighlightStore
                                });
                                break;
                            }
                        default: {
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a cell enters or leaves view. Prop models, drag handles and status effects are
        /// shown only while the cell is visible. The null-conditional reads handle blank cells,
        /// whose prop is null.
        /// </summary>
        private void OnItemVisible(Transform cellTrans, int index, bool isVisible)
        {
            if (index < model.datas.SafeLength())
            {
                var data = model.datas[index];
                if (data is PropItem propItem)
                {
                    var itemView = cellTrans.GetComponentInChildren<Prop3DShowcaseItem>();
                    itemView.SwitchPropGO(isVisible);
                    itemView.SwitchDragPropView(isVisible);
                    itemView.UpdateBrandNewEffectVisible(isVisible && propItem.isBrandNewProp);
                    itemView.UpdateUseFailedEffectVisible(isVisible && propItem.isUseFailedProp);
                    itemView.UpdateTransferringEffectVisible(isVisible && propItem.prop?.transferring == true);
                    itemView.ShowLock(!PropUseCtrler.IsValidToUse(propItem.prop), propItem.prop?.limit != null);
                }

                if (data is UIItem uIItem)
                {
                    switch (uIItem.ItemType)
                    {
                        case UIItemType.PropStore:
                            {
                                // The store's highlighted object shows only while visible and only
                                // when the archive says the store needs highlighting.
                                cellTrans.GetComponentInChildren<ShortcutPropStoreView>(true).SwitchStoreGO(isVisible && App.gameArchive.IsNeedHighlightStore);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Both effect objects are turned off first. The chosen one is then reparented under the
        /// tapped cell, keeping its local offset, and turned on, so at most one effect shows on one
        /// cell. The sound is picked the same way.
        /// </summary>
        private void PlaySelectedEff(Prop3DShowcaseItem view, bool doubleClick)
        {
            selectedFXGO.SetActive(false);
            doubleClickFXGO.SetActive(false);
            var go = doubleClick ? doubleClickFXGO : selectedFXGO;
            go.transform.SetParent(view.transform, false);
            go.SetActive(true);
            App.audioPlayer.PlayOneShot(doubleClick ? doubleClickAudioFX : selecededAudioFX);
        }
    }
}
