/*
 * Holds a plain diagnosis task record and a Unity view that draws one task's status. The view
 * turns on the icon for the task's status, applies that status's text colour to the message, and
 * then sets the message text.
 */
using UnityEngine;
using Components.UI;

namespace Components.NetworkDiagnosis
{
    public class DiagnoseTask
    {
        public string Name;
        public DiagnoseType Type;
        public string Target;
        public int? Port;
    }

    public class DiagnoseTaskView : MonoBehaviour
    {
        [SerializeField]
        [ArrayLabel(typeof(NetworkDiagnoseView.Model.Task.Status))]
        StatusConfig[] statusConfig;

        [System.Serializable]
        class StatusConfig
        {
            public GameObject icon;
            public Color txtColor;
        }

        [SerializeField]
        FlagView message;

        public void Show(NetworkDiagnoseView.Model.Task task)
        {
            gameObject.SetActive(true);
            // The status enum is cast to int and used as an index into statusConfig. Entries must
            // follow the enum's numeric order. A status past the array's end shows no icon and
            // leaves the colour unchanged.
            int curStatus = (int)task.status;
            for (int i = 0; i < statusConfig.Length; ++i)
            {
                var active = i == curStatus;
                if (statusConfig[i].icon != null)
                {
                    statusConfig[i].icon.SetActive(active);
                }
                if (active)
                {
                    message.Show(statusConfig[i].txtColor);
                }
            }
            message.Show(task.content, autoActive: false);
        }
    }
}
