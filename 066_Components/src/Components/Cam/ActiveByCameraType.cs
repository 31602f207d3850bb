/*
 * Shows or hides its GameObject from a CameraStatus model. The object takes defaultActiveStatus
 * normally, and the opposite state when the preset's type is in the list.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Components.EditorExtension;

namespace Components.Cam
{
    public class ActiveByCameraType : ModelingView<CameraStatus>
    {
        [SerializeField][ShowAs("默认的开关状态")] private bool defaultActiveStatus = true;
        
        [SerializeField][ShowAs("需要改变开关状态的镜头类型")] private CameraPresetType[] cameraTypeToChangeActive;
        
        public override Task UpdateView(CameraStatus model)
        {
            // An empty list or an unlisted type falls to the else branch, which restores the
            // default state.
            if (cameraTypeToChangeActive.Any(t => model.Preset.type == t))
            {
                gameObject.SetActive(!defaultActiveStatus);
            }
            else
            {
                gameObject.SetActive(defaultActiveStatus);
            }
            return Task.CompletedTask;
        }
    }
}
