using Components.Layout;
using Nornerio.CoreData.Pattern;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;
using System.Threading.Tasks;
using LitJson;
using Editor;

namespace Components
{
    /// <summary>
    /// 3D 建模：视图消费者
    /// 该接口抽象建模组件
    /// </summary>
    public interface IModelingViewController
    {
        /// <summary>
        /// Any view model is accepted as object; each implementation decides which model types it
        /// handles.
        /// </summary>
        Task Dispatch(object viewModel);

        /// <summary>
        /// Init and Dispose bracket the Dispatch calls.
        /// </summary>
        void Init();

        void Dispose();
    }
}
