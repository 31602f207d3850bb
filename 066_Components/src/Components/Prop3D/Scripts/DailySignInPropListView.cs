/*
 * Lays out the daily sign-in reward list and pads it with empty slots; models meant for other
 * effect modes are ignored.
 */
using Components.Prop.View;
using UnityEngine;

namespace Components.Prop3D.Scripts {
    public class DailySignInPropListView : PropRewardListView {
        protected override void UpdateModel(PropRewardListModel model, ref float timeTaken) {
            if (supportMode != model.EffectMode) return;
            this.model = model;

            var count = itemCount;
            if (useEmptySlot) {
                var divideCount = model.datas.Length / itemShowCount;
                var remain = model.datas.Length % (itemShowCount);
                // Empty slots fill out the last page. With itemShowCount 7, ten items give remain
                // 3 and four empties, fourteen items give none, and zero items give seven.
                var emptyCount = divideCount > 0 && remain == 0 ? 0 : itemShowCount - remain;
                count += emptyCount;
            }
            
            itemList.Update(UpdateView, count, CreateView);
            itemList.list.ForEach(i => {
                // The handler reads this.model at click time, so it uses the option selected at
                // that moment.
                i.useProp.RemoveAllListener().btn.onClick.AddListener(() => {
                    this.model.onUse?.Invoke(i.prop.prop, this.model.selectedOption);
                });
                i.UpdateValidInfo();
            });

            if (!model.usePreIdx) currentIdx = 0;
            if (selectedFXGO != null) selectedFXGO.SetActive(false);
            foreach (var item in itemList.list) {
                if (item.selectedFXGO != null) item.selectedFXGO.SetActive(false);
            }

            Refresh();
            (gridLayout.transform as RectTransform).anchoredPosition = Vector2.zero;
        }
    }
}
