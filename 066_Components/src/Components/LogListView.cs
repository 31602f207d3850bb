/*
 * Shows log messages as text rows in a scroll view. Each message clones a prefab text row under
 * the scroll view's content, and the view then scrolls to the bottom. When the row count reaches
 * the cap, all rows are cleared first and a notice row is added. Without a scroll view, messages
 * go to the Unity console instead.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components {
    namespace Test {
        public class LogListView : MonoBehaviour {
            [SerializeField] private Text _txtLogItemPrefab;

            [SerializeField] private ScrollRect _logListView;

            [SerializeField] private int maxSize = 1000;

            /// <summary>
            /// 记录日志
            /// </summary>
            /// <param name="msg"></param>
            public void Log(string msg) {
                if (_logListView == null) {
                    Debug.Log(msg);
                    return;
                }

                // With the default cap of 1000, the call that finds 1000 rows leaves two rows: the
                // cleanup notice and the new message.
                if (_logListView.content.childCount >= maxSize) {
                    ClearLog();
                    AppendItem($"---------> 日志过多，已清理 <---------");
                }

                AppendItem(msg);
                StartCoroutine(ScrollToBottom(_logListView));
            }

            private void AppendItem(string msg) {
                var item = Instantiate(_txtLogItemPrefab, _logListView.content);
                item.text = msg;
                // Each clone is activated explicitly, so the prefab itself can stay an inactive
                // template.
                item.gameObject.SetActive(true);
            }

            private System.Collections.IEnumerator ScrollToBottom(ScrollRect scrollRect) {
                // Waiting for the end of the frame lets layout resize the content before
                // scrolling, and a normalized position of 0 is the bottom.
                yield return new WaitForEndOfFrame();
                scrollRect.verticalNormalizedPosition = 0;
            }

            /// <summary>
            /// 清除日志
            /// </summary>
            public void ClearLog() {
                if (_logListView != null) {
                    _logListView.content.DestroyChildren();
                }
            }
        }
    }
}
