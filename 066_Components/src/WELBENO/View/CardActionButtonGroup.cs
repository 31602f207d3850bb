/*
 * Wraps an optional confirm and cancel button pair and their labels, and reports clicks through
 * one bool event. Awake hooks each assigned button so that confirm raises OnClickEvent with true
 * and cancel raises it with false. The Update methods change visibility, interactivity and text,
 * and each of them skips any reference left empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace WELBENO.View
{
    public partial class CardActionButtonGroup : MonoBehaviour
    {
        [SerializeField]
        UnityEngine.UI.Button BtnConfirm;
        /// <summary>
        /// 如果没有，置空即可
        /// </summary>
        [Tooltip("如果没有，置空即可")]
        [SerializeField]
        UnityEngine.UI.Button BtnCancel;
        /// <summary>
        /// 如果没有，置空即可
        /// </summary>
        [Tooltip("如果没有，置空即可")]
        [SerializeField]
        UnityEngine.UI.Text textConfirm;
        /// <summary>
        /// 如果没有，置空即可
        /// </summary>
        [Tooltip("如果没有，置空即可")]
        [SerializeField]
        UnityEngine.UI.Text textCancel;

        [Serializable]
        public class Event : UnityEngine.Events.UnityEvent<bool> { }
        /// <summary>
        /// Listeners receive true for confirm and false for cancel.
        /// </summary>
        public Event OnClickEvent;

        void Awake()
        {
            // Listeners are added only once, here in Awake.
            if (BtnConfirm != null)
                BtnConfirm.onClick.AddListener(() => OnClick(true));

            if (BtnCancel != null)
                BtnCancel.onClick.AddListener(() => OnClick(false));
        }

        public void UpdateVisible(bool showConfirm, bool showCancel)
        {
            if (BtnConfirm != null)
                BtnConfirm.gameObject.SetActive(showConfirm);

            if (BtnCancel != null)
                BtnCancel.gameObject.SetActive(showCancel);
        }

        public void UpdateInteractable(bool canConfirm, bool canCancel)
        {
            if (BtnConfirm != null)
                BtnConfirm.interactable = canConfirm;

            if (BtnCancel != null)
                BtnCancel.interactable = canCancel;
        }

        public void UpdateTextContent(string confirmTxt, string cancelTxt)
        {
            if (textConfirm != null)
                textConfirm.text = confirmTxt;

            if (textCancel != null)
                textCancel.text = cancelTxt;
        }

        void OnClick(bool isConfirm)
        {
            OnClickEvent?.Invoke(isConfirm);
        }
    }
}
