using System.Threading.Tasks;
using UnityEngine;

namespace Components.Transfer.Scripts
{
    public class AppLoadingView : MonoBehaviour
    {
        // ReSharper disable once ClassNeverInstantiated.Global
        public class Model
        {
            // ReSharper disable once MemberCanBePrivate.Global
            public bool ShowLoading;
        }

        [SerializeField]
        private GameObject root;

        // ReSharper disable once MemberCanBePrivate.Global
        /// <summary>
        /// 不想做组件状态切换，但设计层面又要求 loading 以组件的方式替换
        /// </summary>
        public Task UpdateView(Model model)
        {
            root.SetActive(model.ShowLoading);
            return Task.CompletedTask;
        }
    }
}
