using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;

namespace Components.GlobalScene
{
    /// <summary>
    /// Entry button that starts a chat letter to a friend. Each placed entry serves one location;
    /// a hide model hides all of them.
    /// </summary>
    public class FriendChatEntryView : ModelingView<FriendChatEntryView.Model>
    {
        public enum Location
        {
            Generic,
            WELBENO,
            InGame,
        }

        [Serializable]
        public class Model
        {
            public bool isShow;
            public Location locationType;
            public Action onClick;
            public Action onCancel;
            /// <summary>
            /// Shows the tip for tipDuration seconds, e.g. right after the chat right was used.
            /// </summary>
            public bool isPlayAnim;
            public float tipDuration;
        }

        [SerializeField] private Location location;
        [SerializeField] private Button entryButton;
        [SerializeField] private Button cancelButton;
        [SerializeField] private GameObject tip;

        private Model _model;

        private void Awake()
        {
            entryButton.onClick.AddListener(() => _model?.onClick?.Invoke());
            cancelButton.onClick.AddListener(() => _model?.onCancel?.Invoke());
        }

        public override async Task UpdateView(Model model)
        {
            if (model.isShow && model.locationType != location) return;
            _model = model;
            gameObject.SetActive(model.isShow);
            tip.SetActive(model.isShow && model.isPlayAnim);
            if (!tip.activeSelf) return;
            await new WaitForSeconds(model.tipDuration);
            tip.SetActive(false);
        }
    }
}
