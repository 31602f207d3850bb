using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;

namespace Components.CharacterMovement
{
    /// <summary>
    /// 这个移动接口其实是“角色移动”
    /// </summary>
    public interface IMovement
    {
        /// <summary>
        /// 最终会调用到 ICharacterMover里面，根据请求传入模型不同的移动方式：从而达成不同表现的角色移动  
        /// </summary>
        /// <param name="movementModel"></param>
        Task RequireMove(MovementModel movementModel);
        
        /// <summary>
        /// Takes the same model as RequireMove, to stop the move started with it.
        /// </summary>
        void RequireStop(MovementModel movementModel);
    }
}
