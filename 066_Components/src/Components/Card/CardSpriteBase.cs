/*
 * Base class for a single card's UI object: it stores the card number, selection and operability,
 * and exposes tap and drag events. Setting Value calls the overridable ResetCardNo, which in this
 * base only raises onCardNoSet, so subclasses redraw the face there. Selection shifts the main
 * graphic by a room-wide offset. Operability toggles the main graphic's raycast target and also
 * decides whether Tap and Drag are raised.
 */
using System;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Card
{
    public abstract class CardSpriteBase: MonoBehaviour, ICard
    {
        private RectTransform _rectTransform;
        public RectTransform rectTransform
        {
            get
            {
                // Looked up once and cached; DragComponent below does the same on the main node.
                return _rectTransform ?? (_rectTransform = GetComponent<RectTransform>());
            }
        }

        private UIDragCapture _dragCapture;
        public UIDragCapture DragComponent
        {
            get
            {
                return _dragCapture ?? (_dragCapture = m_MainNode.GetComponent<UIDragCapture>());
            }
        }

        private MaterialCacheMgr m_matCacheMgr;

        protected MaterialCacheMgr MatCacheMgr
        {
            get
            {
                // One material cache per concrete subclass, keyed by its full type name.
                return m_matCacheMgr ?? (m_matCacheMgr = MaterialCacheMgr.Get(GetType().FullName));
            }
        }

        #region Editor Field

        [SerializeField]
        protected Renderer m_CardRenderer;
        [SerializeField]
        private Graphic m_MainNode;
        [SerializeField]
        protected bool m_IsCanOperation;

        #endregion
        
        #region Instance Field

        protected bool m_IsSelected;

        protected int m_CardNo;

        #endregion

        public Action<CardSpriteBase> onCardNoSet;

        protected virtual void ResetCardNo()
        {
            onCardNoSet?.Invoke(this);
        }

        /// <summary>
        /// 设置卡片的颜色
        /// </summary>
        /// <param name="color"></param>
        public virtual void SetColor(Color color)
        {
            // The cache key combines the material slot and the color text, so each slot and color
            // pair builds its tinted material once and later calls reuse it. The array is assigned
            // back so the renderer uses the replaced materials.
            string key = color.ToString();
            Material[] mats = m_CardRenderer.materials;
            for (int i = 0; i < mats.Length; i++)
            {
                mats[i] = MatCacheMgr.GetCachedMat(mats[i], "index" + i + "_" + key, m =>
                {
                    m.color = color;
                });
            }
            m_CardRenderer.materials = mats;
        }

        public bool IsSelected
        {
            get => m_IsSelected;
            set
            {
                // Only a change of state moves the main node, either by RoomCoord's
                // CardSelectOffset or back to zero.
                if (m_IsSelected != value)
                {
                    m_IsSelected = value;
                    if (m_IsSelected)
                    {
                        m_MainNode.rectTransform.anchoredPosition3D = RoomCoord.Instance.CardSelectOffset;
                    }
                    else
                    {
                        m_MainNode.rectTransform.anchoredPosition3D = Vector3.zero;
                    }
                }
            }
        }

        public bool IsCanOperation
        {
            get => m_IsCanOperation;
            set
            {
                if (m_IsCanOperation != value)
                {
                    m_IsCanOperation = value;
                    m_MainNode.raycastTarget = m_IsCanOperation;
                }
            }
        }
        
        public int Value
        {
            get => m_CardNo;
            set
            {
                // A missing renderer forces ResetCardNo even when the number is unchanged.
                if (m_CardNo != value || m_CardRenderer == null)
                {
                    m_CardNo = value;
                    ResetCardNo();
                }
            }
        }

        public abstract int Point { get; }

        #region Event

        public event EventHandler Tap;
        public void OnTapEvent()
        {
            // Input is ignored while the card is not operable; Drag below follows the same rule.
            if (m_IsCanOperation)
            {
               Tap?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler<DragEventArgs> Drag;

        public void OnDragEvent(DragEventArgs eventArgs)
        {
            if (m_IsCanOperation)
            {
                Drag?.Invoke(this, eventArgs);
            }
        }
        #endregion
    }
}
