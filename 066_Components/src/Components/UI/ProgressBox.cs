/*
 * A popup with a title, info text, progress bar and two buttons, plus a coroutine that polls a
 * caller's callback at a fixed interval until it returns false. Show creates and fills the box,
 * and StartRefresh begins polling. Close destroys the popup, which also stops the polling.
 */
using Common.UI;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    public class ProgressBox : MonoBehaviour
    {
        public Text txtTitle;

        public ProgressBar progressBar;
        
        public Text txtInfo;

        public ButtonView BtnYes;

        public ButtonView BtnNo;

        public void Close()
        {
            Destroy(gameObject);
        }

        public static ProgressBox Show(string title, string info, string txtYes = "确定", string txtNo = "取消")
        {
            var pb = PopupConfig.Instance.InstantiatePopup<ProgressBox>();
            // Returns null when the popup config yields no instance.
            if (pb == null)
            {
                return null;
            }

            pb.txtTitle.text = title;
            pb.txtInfo.text = info;
            pb.BtnYes.text = txtYes;

            bool hasNo = !string.IsNullOrEmpty(txtNo);
            pb.BtnNo.gameObject.SetActive(hasNo);
            // Old listeners are cleared first, so a visible No button only closes the box; the Yes
            // button's listeners are left to the caller.
            pb.BtnNo.onClick.RemoveAllListeners();
            if (hasNo)
            {
                pb.BtnNo.text = txtNo;
                pb.BtnNo.onClick.AddListener(pb.Close);
            }

            return pb;
        }

        public void StartRefresh(System.Func<ProgressBox, bool> onRefresh, float interval)
        {
            StartCoroutine(Refresh(onRefresh, interval));
        }

        private System.Collections.IEnumerator Refresh(System.Func<ProgressBox, bool> onRefresh, float interval)
        {
            bool go = true;
            bool reported = false;
            while (go)
            {
                try
                {
                    // Called once right away and then after each interval wait.
                    go = onRefresh(this);
                }
                catch (System.Exception e)
                {
                    // Only the first exception is logged. A throwing callback leaves go true, so
                    // polling continues.
                    if (!reported)
                    {
                        reported = true;
                        e.LogExceptionWithExtraMessage("[ProgressBox]Refresh");
                    }
                }

                // WaitForSeconds uses scaled time, so a time scale of 0 stalls the polling.
                yield return new WaitForSeconds(interval);

            }
        }
    }
}
