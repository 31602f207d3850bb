/*
 * Provides one shared bar of action buttons, placed under a given parent and labeled from a string
 * array. GetInstance creates it from a prefab on first use. Show fills a pool of button objects
 * cloned from the btn template. Hide closes the bar only for the id that opened it and runs the
 * onHide passed to Show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    public class FloatActionBar : MonoBehaviour
    {
        static FloatActionBar instance; //单例

        public GameObject btn;
        public List<GameObject> listBtn;

        public static FloatActionBar GetInstance(GameObject prefab)
        {
            if (instance == null)
            {
                // Created inactive, so it stays hidden until Show. Later calls ignore prefab and
                // return the same instance until it is destroyed.
                instance = UnityEngine.Object.Instantiate(prefab).GetComponent<FloatActionBar>();
                instance.gameObject.SetActive(false);
            }
            return instance;
        }

        FloatActionBar() { }

        public void OnDestroy()
        {
            // Clears the static reference so the next GetInstance builds a new bar instead of
            // returning a destroyed one.
            if (instance == this)
            {
                instance = null;
            }
        }

        public object ShowingId { get; private set; }

        System.Action OnHide;

        public void Show(object id, string[] actions, Transform parent, System.Action<string> onClick, System.Action onHide)
        {
            // Closes the current showing first, which runs its onHide before this caller's state
            // replaces it.
            Hide(ShowingId);
            if (listBtn == null)
            {
                listBtn = new List<GameObject>();
            }
            if (listBtn.Count == 0)
            {
                // The template itself is pool slot 0.
                listBtn.Add(btn);
            }
            ShowingId = id;
            this.gameObject.SetActive(true);
            var rt = this.gameObject.transform as RectTransform;
            rt.SetParent(parent);
            rt.localScale = Vector3.one;
            // Zero offsets make the bar's edges match its anchors inside the new parent.
            rt.offsetMin = Vector2.zero;
            rt.offsetMax = Vector2.zero;
            // Example: with 2 pooled buttons, five actions add three clones under the template's
            // parent; one action hides slot 1. Pooled buttons are never destroyed.
            int incrementCount = actions.Length - listBtn.Count;
            if (incrementCount > 0)
            {
                //不够的自动暂存添加
                for (int i = listBtn.Count; i < actions.Length; i++)
                {
                    GameObject newBtn = UnityEngine.Object.Instantiate(btn);
                    newBtn.transform.SetParent(btn.transform.parent);
                    newBtn.transform.localScale = btn.transform.localScale;
                    listBtn.Add(newBtn);
                }
            }
            else if (incrementCount < 0)
            {
                //剩余的全部隐藏
                for (int i = actions.Length; i < listBtn.Count; i++)
                {
                    listBtn[i].gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < actions.Length; i++)
            {
                var title = actions[i];
                listBtn[i].gameObject.SetActive(true);
                listBtn[i].GetComponentInChildren<Text>().text = title;
                var btnEvent = listBtn[i].GetComponent<Button>().onClick;
                // Replacing listeners keeps callbacks from an earlier Show off reused buttons, and
                // each click sends its own label to onClick.
                btnEvent.RemoveAllListeners();
                btnEvent.AddListener(() => { onClick(title); });
            }

            OnHide = onHide;
        }

        public void Hide(object id)
        {
            // object != compares references, so only the same instance given to Show closes the
            // bar; a separately boxed equal value does not.
            if (id != ShowingId)
            {
                return;
            }
            
            ShowingId = null;
            if (OnHide != null)
            {
                OnHide();
                // Cleared after running so onHide fires once per Show.
                OnHide = null;
            }
            this.gameObject.SetActive(false);
        }

    }
}
