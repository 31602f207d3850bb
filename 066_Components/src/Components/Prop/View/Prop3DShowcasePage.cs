/*
 * Holds a pool of showcase items cloned from a hidden prefab and positions the whole page.
 * listView reuses or creates items through CreatePropItem, and FindById searches them by prop id.
 * Selecting moves the item by an offset and swaps its box materials; cancelling subtracts the
 * offset, so both calls need the same offset.
 */
using System;
using UnityEngine;
using Components.UI;

namespace Components.Prop.View
{
    public class Prop3DShowcasePage : MonoBehaviour
    {
        [SerializeField] private Prop3DShowcaseItem prefItem;


        [SerializeField] private GameObject selectItemFx;

        private ListView<Prop3DShowcaseItem> listView = new ListView<Prop3DShowcaseItem>();

        #region SetProp Item

        private void Awake()
        {
            // The prefab template and the selection effect start hidden.
            prefItem.gameObject.SetActive(false);
            selectItemFx.gameObject.SetActive(false);
        }

        public void UpdatePropItems(Action<Prop3DShowcaseItem, int> updater, int count)
        {
            listView.Update(updater, count, CreatePropItem);
        }

        private Prop3DShowcaseItem CreatePropItem()
        {
            // Clones are parented under this page and keep their local transform.
            return Instantiate(prefItem, transform, false);
        }

        public Prop3DShowcaseItem FindById(string propOrSeedId)
        {
            // Items without prop data are skipped; the first match is returned, or null if none
            // matches.
            return listView.list.Find(v => v.prop != null && v.prop.prop != null && v.prop.prop.PropOrSeedId() == propOrSeedId);
        }

        #endregion

        #region Page Transform
        public float localY { get; private set; }

        /// <summary>
        /// A temp move leaves localY alone, so it keeps the last permanent Y.
        /// </summary>
        public void SetYOffset(float Y, bool temp = false)
        {
            transform.localPosition = transform.localPosition.WithNewY(Y);
            if (!temp) localY       = Y;
        }
        
        public void SetYRot(Vector2 origin, float r, float yRotDeg)
        {
            // Places the page on a circle of radius r around origin in the x–z plane with a 45°
            // offset. For yRotDeg 0 the angle is 45°, so the position is origin minus r·(0.707,
            // 0.707); the page is then yawed by -yRotDeg.
            float da = (yRotDeg + 45) * Mathf.Deg2Rad;
            transform.localPosition = new Vector3(origin.x - r * Mathf.Cos(da), transform.localPosition.y, origin.y - r * Mathf.Sin(da));
            transform.localEulerAngles = new Vector3(0, -yRotDeg, 0);
        }
        #endregion

        #region Item Transform
        public Prop3DShowcaseItem selectedItem { get; private set; }

        public void SelectPropItem(Prop3DShowcaseItem item, Vector3 selectOffset, Material[] selectItemMats)
        {
            // Does not undo an earlier selection, so call CancelSelectPropItem first or the
            // offsets accumulate.
            selectedItem              =  item;
            item.transform.localPosition  += selectOffset;
            item.box.sharedMaterials  =  selectItemMats;
            selectItemFx.transform.position = item.transform.position;
            selectItemFx.SetActive(true);
        }

        public void CancelSelectPropItem(Vector3 selectOffset, Material[] unselectItemMats)
        {
            // Does nothing when no item is selected.
            if (selectedItem == null)
            {
                return;
            }
            selectedItem.transform.localPosition -= selectOffset;
            selectedItem.box.sharedMaterials     =  unselectItemMats;
            selectItemFx.SetActive(false);
            selectedItem =  null;
        }

        #endregion
        
    }
}
