/*
 * Lets the player drag cards inside the one card area named by the model's area type and index,
 * then regroup them on drop. The IDragListener methods, registered on the "Cards" input layer,
 * first record a pending drag in dragStatus and call the public StartDrag only once
 * dragStatus.CanStartDrag accepts the pointer. DoDragging then moves the card on each pointer
 * update, and StopDrag commits the move. While moving, FindNewPosition picks closedCard and
 * secondClosedCard by horizontal distance and SetEffect shows the result. On drop, SetNewPosition
 * writes groupId and groupValue and asks the area to ReSort. UpdateModel must have stored a model
 * first, since CanDrag and IsValidCard read it.
 */
using System;
using System.Collections.Generic;
using Components.WorldInput;
using UnityEngine;
using System.Linq;

namespace Components.Card
{
    public class CardDragger : ModelingViewInTime<CardDragModel>, IDragListener
    {

        [SerializeField, Components.Attributes.AllowNone]
        private CardSelectionUpdater _selectionUpdater;
        [SerializeField]
        private bool enableMultiDrag;
        [SerializeField]
        private bool unpickAfterDrag;

        DragStatus dragStatus;
        /// <summary>
        /// The property pattern is false when draggingCard is null, and it is re-read on every use,
        /// so clearing the dragged card's selection mid-drag also ends multi-drag handling.
        /// </summary>
        private bool isMultiDragging => enableMultiDrag && draggingCard is { isSelected: true };
        ICardObject draggingCard;
        IList<ICardObject> additionalCards;
        private CardArea draggingCardArea;
        Vector3 screenPositionOffset;
        Vector3 cardSize;
        /// <summary>
        /// Scaled by the card size when the drag starts: an offset of (0, 0.2, 0) on a card of size
        /// (1, 1.5, 0) lifts it by 0.3 local units.
        /// </summary>
        public Vector3 dragLocalOffset;
        CardDragModel model;

        private CardManager cardManager => CardManager.Instance; 
             

        /// <summary>
        /// Only stores the model and never changes timeTaken. When dragging is disabled, it turns
        /// AutoGroup back on for the area's layout valuer, which StartDrag switches off.
        /// </summary>
        protected override void UpdateModel(CardDragModel model, ref float timeTaken)
        {
            this.model = model;
            if(!model.canDrag)
            {
                var area = cardManager.GetCardArea(model.cardArea, model.cardAreaIndex).safeLayout as CardsLayout;
                if (area != null && area.Valuer != null)
                    area.Valuer.AutoGroup = true;
            }
        }

        void Awake()
        {
            // The layer name must match the one used in OnDestroy, or the listener stays
            // registered.
            App.WorldInputManager.RegisterLayer("Cards", this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            App.WorldInputManager.UnregisterLayer("Cards", this);
        }

        Camera cam => Cam.CameraManager.FindInstance.CurrentMainCamera;

        #region IDragListener
        /// <summary>
        /// Counts the pre-drag phase too, so pointer moves keep reaching DoDragging before the
        /// threshold is crossed.
        /// </summary>
        bool IDragListener.IsDragging => dragStatus.IsDragging || dragStatus.IsPreDragging;
        int IDragListener.LayerMaskOnDragging => 0;
        bool IDragListener.StartDrag(Vector3 mousePos, Camera camera, RaycastHit hit, bool isOverUI)
        {
            if (isOverUI) return false;
            if (!CanDrag) return false;
            // The collider may sit on a child, so the card is searched for upward from the hit
            // transform.
            var card = hit.collider.transform.GetComponentInParent<ICardObject>();
            if (card == null)
            {
                dragStatus.Clear();
                return false;
            }
            // The card is cast to MonoBehaviour, so an ICardObject that is not one throws
            // InvalidCastException. The press is claimed here even though the card itself is not
            // moved yet.
            dragStatus = new DragStatus((MonoBehaviour)card, mousePos, camera, DragStatus.CalPreDragPixelSqr(5));
            return true;
        }
        void IDragListener.DoDragging(Vector3 mousePos, RaycastHit hit, bool isOverUI)
        {
            // The drag begins from the recorded press position rather than the current one, so the
            // grab offset matches where the card was pressed.
            if (dragStatus.CanStartDrag(mousePos))
            {
                dragStatus.StartDrag();
                StartDrag(cam, (ICardObject)dragStatus.dragObj, dragStatus.startMousePos);
            }
            else if (!dragStatus.IsDragging) return;

            // The public StartDrag can refuse the card (wrong area or lowlight), which leaves
            // draggingCard null and skips moving.
            if (IsDragging)
                DoDragging(cam, mousePos);
        }
        bool IDragListener.StopDrag(Vector3 mousePos)
        {
            // A release that never left the pre-drag phase only clears the pending state and is
            // not reported as a drag.
            if (!dragStatus.IsDragging)
            {
                dragStatus.Clear();
                return false;
            }
            dragStatus.Clear();
            if (IsDragging)
            {
                StopDrag(mousePos);
                return true;
            }
            return false;
        }
        #endregion




        public bool CanDrag => model.canDrag;
        public bool IsDragging => draggingCard != null;
        public void StartDrag(Camera camera, ICardObject card, Vector3 mousePos)
        {
            // Only cards of the model's area that are not lowlit can be dragged.
            if (!IsValidCard(card) || !CanEditByDrag(card))
                return;

            // An earlier drag is committed first; StopDrag does not read its mouse position, so
            // default is enough.
            if (draggingCard != null)
                StopDrag(default);

            draggingCard = card;
            draggingCardArea = card.cardArea;

            // Automatic grouping is paused so the layout does not regroup cards while their group
            // data is being edited; this class turns it back on only in UpdateModel.
            var area = card.cardArea.safeLayout as CardsLayout;
            if (area != null && area.Valuer != null)
                area.Valuer.AutoGroup = false;

            cardSize = card.size;
            card.transform.localPosition += Vector3.Scale(dragLocalOffset, cardSize);
            // The z of this offset carries the card's camera depth from WorldToScreenPoint, so
            // DoDragging can map the pointer back to the same depth and keep the grab point under
            // the cursor.
            screenPositionOffset = camera.WorldToScreenPoint(card.transform.position) - mousePos;

            App.AudioManager.PlayOneShot(ResourceDatabase.AudioTag.SoundDrag);

            //为什么放在这里？因为拖动过程中可能有多选牌出牌区，会导致drag依然完成，但在move阶段被自动取消选择。
            if (isMultiDragging)
            {
                //add other cards in draggingCardArea
                additionalCards = draggingCardArea.Cards.FindAll(c => c.isSelected && c != draggingCard);
                // Extra selected cards get the same lift as the dragged card so they stay aligned
                // with it.
                foreach (var c in additionalCards)
                    c.transform.localPosition += Vector3.Scale(dragLocalOffset, cardSize);
            }
        }

        /// <summary>
        /// When the dragged card no longer belongs to the model's area, the effects are refreshed
        /// and the drag is dropped without any regrouping.
        /// </summary>
        public void DoDragging(Camera camera, Vector3 mousePos)
        {
            if (draggingCard == null || !IsValidCard(draggingCard))
            {
                SetEffect();
                draggingCard = null;
                return;
            }

            var pos1 = screenPositionOffset + mousePos;
            var pos = camera.ScreenToWorldPoint(pos1);
            // The dragged card's movement is measured before it is moved, so the extra cards can
            // be shifted by exactly the same amount.
            var posDelta = pos - draggingCard.transform.position;
            draggingCard.transform.position = pos;

            if (isMultiDragging)
            {
                //move additional cards
                foreach (var c in additionalCards)
                    c.transform.position += posDelta;
            }

            // The targets are recomputed before SetEffect, because the highlight reads closedCard
            // and secondClosedCard.
            FindNewPosition();
            SetEffect();
        }

        public void StopDrag(Vector3 mousePos)
        {
            if (draggingCard == null || !IsValidCard(draggingCard))
            {
                SetEffect();
                draggingCard = null;
                return;
            }
            // Group data is written before the selection is cleared, because SetNewPosition still
            // needs isMultiDragging to include the extra cards.
            SetNewPosition();

            if (unpickAfterDrag)
            {
                if (isMultiDragging)
                {
                    foreach (var c in additionalCards)
                        c.isSelected = false;
                }
                draggingCard.isSelected = false;
                // additionalCards is null unless multi-drag began, so only the dragged card is
                // passed in that case.
                if (_selectionUpdater != null)
                    _selectionUpdater.UpdateSelection((additionalCards ?? Enumerable.Empty<ICardObject>()).Append(draggingCard));
            }

            CancelDrag();
        }




        /// <summary>
        /// Clearing both targets before SetEffect makes AddToExistingGroup true with no closedCard,
        /// so every highlight goes off and insertEffect is hidden. draggingCardArea is kept for
        /// that loop.
        /// </summary>
        public void CancelDrag()
        {
            closedCard = null;
            secondClosedCard = null;
            SetEffect();
            draggingCard = null;
            additionalCards = null;
        }

        #region 临时变量
        /// <summary>
        /// 离当前拖动的牌最近的一张牌
        /// </summary>
        ICardObject closedCard;
        /// <summary>
        /// 离当前操作最近的另一组的牌
        /// </summary>
        ICardObject secondClosedCard;
        /// <summary>
        /// 如果为True，则当前拖动的牌将加入closedCard同组
        /// </summary>
        bool AddToExistingGroup => secondClosedCard == null;

        [Components.Attributes.AllowNone]
        public GameObject insertEffect;

        #endregion

        #region private
        /// <summary>
        /// A card with no area is rejected; otherwise its area type and index must match the
        /// model's.
        /// </summary>
        bool IsValidCard(ICardObject card)
        {
            if (card.cardArea == null) return false;
            return model.cardArea == card.cardArea.areaType && model.cardAreaIndex == card.cardArea.areaIndex;
        }

        /// <summary>
        /// Lowlit cards are locked: they cannot be dragged, and they never become a join target.
        /// </summary>
        bool CanEditByDrag(ICardObject card)
        {
            return card.ColorMode != CardColor.Lowlight;
        }


        /// <summary>
        /// Counts the cards sharing card's groupId, leaving out the dragged card and, in
        /// multi-drag, the other dragged cards.
        /// </summary>
        int FindSameGroupCardCount(ICardObject card)
        {
            var cards = card.cardArea.Cards;
            int i = 0;
            foreach (var c in cards)
            {
                if (c == draggingCard) continue;
                if (isMultiDragging && additionalCards.Contains(c)) continue;
                if (c.ValueInCards.groupId == card.ValueInCards.groupId) i++;
            }
            return i;
        }

        /// <summary>
        /// Same filter as the count above, but yields the cards lazily.
        /// </summary>
        IEnumerable<ICardObject> FindSameGroupCards(ICardObject card)
        {
            var cards = card.cardArea.Cards;
            foreach (var c in cards)
            {
                if (c == draggingCard) continue;
                if (isMultiDragging && additionalCards.Contains(c)) continue;
                if (c.ValueInCards.groupId == card.ValueInCards.groupId) yield return c;
            }
        }



        /// <summary>
        /// The candidate group is the current members, minus the dragged cards, plus card and
        /// addrCards. Example: a group of 3, one extra selected card and groupLimit 4 give 3 + 1 +
        /// 1 = 5, so entry is refused. With no extra cards, only the limit applies. Otherwise the
        /// model's delegate decides, and a missing delegate allows entry.
        /// </summary>
        bool CanEnterGroup(ICardObject card, IList<ICardObject> addrCards, ICardObject groupCard)
        {
            var sameGroup = FindSameGroupCards(groupCard).Append(card).Concat(addrCards).ToList();
            if (sameGroup.Count > model.groupLimit)
                return false;
            if (addrCards.Count == 0)
                return true;

            return model.CanBeGroupedDelegate?.Invoke(sameGroup) ?? true;
        }
        /// <summary>
        /// Distances use local x only. With xAddToGroup 0.3 and a card width of 1, a card within
        /// 0.3 units of the nearest card tries to join that card's group.
        /// </summary>
        void FindNewPosition()
        {
            closedCard = null;
            secondClosedCard = null;
            var cards = draggingCard.cardArea.Cards;
            var x = draggingCard.transform.localPosition.x;
            var closedDis = float.MaxValue;
            //find closed card
            foreach (var c in cards)
            {
                if (c == draggingCard) continue;
                if (isMultiDragging && additionalCards.Contains(c)) continue;

                float dis = Mathf.Abs(c.transform.localPosition.x - x);
                if (closedDis > dis)
                {
                    closedDis = dis;
                    closedCard = c;
                }
            }
            // With no other cards in the area, closedCard stays null and SetNewPosition only
            // re-sorts.
            if (closedCard == null) return;
            //如果当前选择的牌离可加入组的牌很近，那么就当作目标就是那组牌
            if (CanEditByDrag(closedCard) && (closedDis < xAddToGroup * cardSize.x))
            {
                //尝试将当前进入这组，如果成功则完成。
                if (CanEnterGroup(draggingCard, additionalCards ?? Array.Empty<ICardObject>(), closedCard))
                {
                    // Returning with secondClosedCard null makes AddToExistingGroup true, meaning
                    // the drop joins closedCard's group.
                    return;
                }
            }

            //开始找到与目前最近的牌不是同组的最近的另一张牌
            closedDis = float.MaxValue;
            // When every other card shares closedCard's group, secondClosedCard is set to
            // closedCard, which SetNewPosition treats as the single-group case.
            bool hasOtherGroup = false;
            foreach (var c in cards)
            {
                if (c == draggingCard) continue;
                if (isMultiDragging && additionalCards.Contains(c)) continue;
                if (c.ValueInCards.groupId == closedCard.ValueInCards.groupId) continue;
                hasOtherGroup = true;

                float dis = Mathf.Abs(c.transform.localPosition.x - x);
                if (closedDis > dis)
                {
                    closedDis = dis;
                    secondClosedCard = c;
                }
            }
            if (!hasOtherGroup)
                secondClosedCard = closedCard;
        }



        /// <summary>
        /// When joining a group, every interactable card of closedCard's group is highlighted. The
        /// card's fx is used when it has one; otherwise ColorMode is set, but a lowlit card's
        /// colour is never changed.
        /// </summary>
        void SetEffect()
        {
            bool addToExisting = IsValidCard(draggingCard) && AddToExistingGroup && closedCard != null;
            foreach (var c in draggingCardArea.Cards)
            {
                if (c == draggingCard) continue;
                if (isMultiDragging && additionalCards.Contains(c)) continue;
                bool highlight = addToExisting && c.IsInteractable && c.ValueInCards.groupId == closedCard.ValueInCards.groupId;
                if (!ToggleClosedFx(c, highlight))
                {
                    if (c.ColorMode != CardColor.Lowlight)
                        c.ColorMode = highlight ? CardColor.Highlight : CardColor.Default;
                }
            }

            if (insertEffect == null) return;
            // When joining a group, or when there is no target, the insert marker is hidden.
            if (AddToExistingGroup)
            {
                insertEffect.SetActive(false);
                return;
            }
            //draw lines
            {
                var pos = insertEffect.transform.position;
                //指定排序方向
                //左插入
                float x1 = closedCard.transform.position.x;
                float x2 = secondClosedCard.transform.position.x;
                float x3 = draggingCard.transform.position.x;

                float minx = Mathf.Min(x1, x2);
                float maxx = Mathf.Max(x1, x2);

                // Example with card width 1, x1 = 2 and x2 = 4: x3 = 1 puts the marker at 1.5, x3
                // = 3 puts it at 3, and x3 = 5 puts it at 4.5.
                if (x3 < minx)
                {
                    //左侧插入
                    pos.x = minx - cardSize.x / 2;
                }
                else if (x3 < maxx)
                {
                    //中间插入
                    pos.x = (minx + maxx) / 2;
                }
                else
                {
                    //右侧插入
                    pos.x = maxx + cardSize.x / 2;
                }

                insertEffect.transform.position = pos;
                insertEffect.SetActive(true);
            }
        }
        /// <summary>
        /// Without a target, the area is only re-sorted. When joining, the dragged cards take
        /// closedCard's groupId and groupValue. Otherwise a new group is made with a fresh groupId
        /// and a groupValue chosen from the drop side.
        /// </summary>
        void SetNewPosition()
        {
            if (closedCard == null)
            {
                draggingCard.cardArea.ReSort();
                return;
            }

            //之前的组
            int prevGroupId = closedCard.ValueInCards.groupId;
            int prevGroupValue = closedCard.ValueInCards.groupValue;

            int groupId = prevGroupId;
            int groupValue = prevGroupValue;
            if (AddToExistingGroup)
            {
                //加入当前组
                groupId = closedCard.ValueInCards.groupId;
            }
            else
            {
                //create a new group
                {
                    float x3 = draggingCard.transform.position.x;
                    float x1 = closedCard.transform.position.x;
                    // With only one group, dropping right of x1 gives groupValue - 1 and dropping
                    // left gives groupValue + 1.
                    if (closedCard == secondClosedCard)
                    {
                        //当前只有同一组
                        if (x3 > x1)
                            groupValue = prevGroupValue - 1;
                        else
                            groupValue = prevGroupValue + 1;
                    }
                    else
                    {
                        int prevGroupValue2 = secondClosedCard.ValueInCards.groupValue;
                        float x2 = secondClosedCard.transform.position.x;
                        float minx = Mathf.Min(x1, x2);
                        float maxx = Mathf.Max(x1, x2);
                        // The XOR is true when groupValue falls as x rises. Example: value 5 at x
                        // = 2 and value 3 at x = 4. Dropping at x = 1 gives 6, at x = 3 gives 5,
                        // and at x = 5 gives 3. The shift below then moves the existing 5 up to 6,
                        // so the new group sits between the two.
                        if ((prevGroupValue > prevGroupValue2) ^ x1 > x2)
                        {
                            //相反
                            if (x3 < minx)
                            {
                                groupValue = Mathf.Max(prevGroupValue, prevGroupValue2) + 1;
                            }
                            else if (x3 < maxx)
                            {
                                groupValue = Mathf.Max(prevGroupValue, prevGroupValue2);
                            }
                            else
                            {
                                groupValue = Mathf.Min(prevGroupValue, prevGroupValue2);
                            }
                        }
                        else
                        {
                            //相同
                            if (x3 < minx)
                            {
                                groupValue = Mathf.Min(prevGroupValue, prevGroupValue2);
                            }
                            else if (x3 < maxx)
                            {
                                groupValue = Mathf.Max(prevGroupValue, prevGroupValue2);
                            }
                            else
                            {
                                groupValue = Mathf.Max(prevGroupValue, prevGroupValue2) + 1;
                            }
                        }
                    }
                }

                //修改在它之后的组的groupValue，让他们错开
                {
                    // Every other card whose groupValue is at or above the new value moves up by
                    // one, making room. The new groupId is one more than the largest groupId among
                    // the other cards. Extra dragged cards are shifted here too, but SetGroup
                    // overwrites them afterwards.
                    int maxGroupId = int.MinValue;
                    foreach (var c in draggingCard.cardArea.Cards)
                    {
                        var value = c.ValueInCards;
                        if (c == draggingCard) continue;
                        if (value.groupId > maxGroupId) maxGroupId = value.groupId;

                        //这里groupValue相同的话，会有排序不稳定的问题，但我查阅文档发现不稳定就不稳定吧，很难想象不稳定会多严重，就算排位要求稳定我想顶多也是维持自然序列关系
                        if (value.groupValue >= groupValue)
                        {
                            value.groupValue = value.groupValue + 1;
                            c.ValueInCards = value;
                        }
                    }
                    groupId = maxGroupId + 1;
                }
            }

            //将当前拖动的牌加入新组
            SetGroup(draggingCard, groupId, groupValue);
            if (isMultiDragging)
                foreach (var c in additionalCards)
                    SetGroup(c, groupId, groupValue);

            // Marks the whole target group, including cards that were already in it, before
            // re-sorting.
            MarkUserGroup(groupId);
            draggingCard.cardArea.ReSort();
            // ReSort runs after all group values are written, so the layout sees the final
            // grouping.
            App.AudioManager.PlayOneShot(ResourceDatabase.AudioTag.SoundTakeItBack);
        }


        /// <summary>
        /// ValueInCards is read, changed and assigned back through the property, so the card
        /// receives the new group data.
        /// </summary>
        void SetGroup(ICardObject card, int groupId, int groupValue)
        {
            var value = card.ValueInCards;
            value.groupId = groupId;
            value.groupValue = groupValue;
            card.ValueInCards = value;
        }

        /// <summary>
        /// Only cards whose CardContext is a Clojure persistent map get the flag; assoc returns a
        /// new map, which is stored back on the card.
        /// </summary>
        void MarkUserGroup(int groupId)
        {
            foreach (var c in draggingCard.cardArea.Cards.Where(c => c.ValueInCards.groupId == groupId))
            {
                if (c.CardContext is clojure.lang.IPersistentMap c2)
                {
                    //设置拖动标识
                    c.CardContext = c2.assoc("in-user-group?", true);
                }
            }
        }

        [SerializeField]
        string _closedFxKey = "dragging-closed";
        public float xAddToGroup = 0.3f;
        /// <summary>
        /// Returns whether the card has an fx component; on false, SetEffect falls back to setting
        /// ColorMode.
        /// </summary>
        bool ToggleClosedFx(ICardObject card, bool on)
        {
            var fx = card.GetFx();
            if (fx != null)
            {
                fx.SetFx(_closedFxKey, on);
                return true;
            }
            return false;
        }
        #endregion
    }
}
