/*
 * Shows a status badge. A null or empty status hides goActive; any other status shows it and
 * activates only the child matching "offline", "managed" or "timeout". An unrecognised status
 * shows the badge with all three children off.
 */
using UnityEngine;

namespace Common.GameModel.Flag.View
{
    public class PlayerStatusFlagViewItem : MonoBehaviour
    {
        [SerializeField] GameObject goActive;
        [SerializeField] GameObject offline;
        [SerializeField] GameObject managed;
        [SerializeField] GameObject timeout;

        public void Show(string status)
        {
            // Without goActive, nothing is changed.
            if (goActive == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(status))
            {
                goActive.SetActive(false);
                return;
            }

            goActive.SetActive(true);

            if (offline != null)
            {
                offline.SetActive(status == "offline");
            }
            if (managed != null)
            {
                managed.SetActive(status == "managed");
            }
            if (timeout != null)
            {
                timeout.SetActive(status == "timeout");
            }
        }
    }
}
