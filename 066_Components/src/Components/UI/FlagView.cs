/*
 * Holds optional view references that callers drive through chained Show overloads. Each overload
 * writes only to the references that are set, and every method returns this. Show(bool, time)
 * toggles goActive and can revert it after a delay, using a DOTween sequence keyed to this object.
 * Click handlers for the uGUI Button and the 3D tap view are replaced together, guarded by a
 * priority that only rises.
 */
using DG.Tweening;
using Components;
using UnityEngine;
using Components.Attributes;
using UnityEngine.Events;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;
using UnityEngine.UI;
using TMPro;
using Components.ServerEvent.View;

namespace Components.UI
{
    [System.Serializable]
    public class FlagViewArray : SerializableArray<FlagView> { }

    [AllowNone]
    public class FlagView : MonoBehaviour
    {
        public GameObject goActive;

        public Text txtInfo;
        public TextMesh txtMesh;
        public TMP_Text txtMeshPro;
        [FormerlySerializedAs("imgReplace")] public Image img;
        public UrlImage imgUrl;
        public Button btn;
        public Renderer vRenderer;
        public TapDelegateBaseView btn3D;

        public FlagView Show(bool show, float time = -1)
        {
            if (goActive == null) return this;

            // Killing first lets an earlier timed sequence's onKill revert the object before
            // SetActive applies the new state. With time 2, goActive is set to show, then flipped
            // back when the interval ends or a later call kills the sequence.
            DOTween.Kill(this, false);
            goActive.SetActive(show);

            if (time >= 0)
            {
                DOTween.Sequence()
                    .SetId(this)
                    .AppendInterval(time)
                    .onKill = () => goActive.SetActive(!show);
            }

            return this;
        }

        public FlagView Show(string show, bool autoActive = false)
        {
            if (txtInfo != null && show != null)
                txtInfo.text = show;

            if (txtMesh != null && show != null)
                txtMesh.text = show;
            
            if (txtMeshPro != null && show != null)
                txtMeshPro.text = show;

            // Runs even when show is null, unlike the text fields, which keep their old text on
            // null.
            if (imgUrl != null)
                imgUrl.SetUrl(show);

            // Hides goActive for null or empty text and shows it otherwise, cancelling any pending
            // timed revert.
            if (autoActive)
                Show(!string.IsNullOrEmpty(show), -1);

            return this;
        }

        public FlagView ShowFormat(string show,params object[] objs)
        {
            return Show(string.Format(show,objs));
        }

        public FlagView Show(Sprite show)
        {
            // Unlike the Material overload, a null sprite is still assigned.
            if (img == null) return this;

            img.sprite = show;
            return this;
        }

        public FlagView Show(Material mat)
        {
            if (vRenderer != null && mat != null)
                vRenderer.material = mat;

            return this;
        }

        public FlagView Show(Color color)
        {
            if (img != null)
                img.color = color;

            if (txtInfo != null)
                txtInfo.color = color;

            if (txtMesh != null)
                txtMesh.color = color;

            if (txtMeshPro != null)
                txtMeshPro.color = color;

            return this;
        }

        /// <summary>
        /// 设置可交互性
        /// </summary>
        public FlagView SetInteractable(bool enable)
        {
            if (btn != null)
            {
                btn.interactable = enable;
            }

            return this;
        }


        #region Set/RemoveListener

        /// <summary>
        /// Highest priority accepted so far. It starts at int.MinValue so the first call always
        /// passes, and nothing shown here lowers it.
        /// </summary>
        private int curListenerPriority = int.MinValue;

        private bool HigherPriority(int priority)
        {
            // Equal priority passes, so a caller can replace its own handler: after a call with 5,
            // calls with 5 or more succeed and calls with the default -1 are ignored.
            if (priority < curListenerPriority)
            {
                return false;
            }

            curListenerPriority = priority;
            return true;
        }

        public FlagView SetSingleListener(UnityAction callback, int priority = -1)
        {
            if (!HigherPriority(priority))
            {
                return this;
            }

            if (btn != null)
            {
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(callback);
            }

            if (btn3D != null)
            {
                btn3D.SetTapHandler(() => callback.Invoke());
            }

            return this;
        }

        public FlagView RemoveAllListener(int priority = -1)
        {
            if (!HigherPriority(priority))
            {
                return this;
            }

            if (btn != null)
            {
                btn.onClick.RemoveAllListeners();
            }

            if (btn3D != null)
            {
                // The 3D tap view gets a handler that does nothing rather than none.
                btn3D.SetTapHandler(() => { });
            }

            return this;
        }

        #endregion

        public RectTransform rectTransform => transform as RectTransform;
    }
}
