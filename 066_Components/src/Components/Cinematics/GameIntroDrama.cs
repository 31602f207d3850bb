/*
 * Abstract base for a match-specific intro sequence. It supplies the animator controller that
 * GameIntroCam plays and keeps the latest player info view models for subclasses. Each subclass
 * implements Play, which takes a completion callback and returns a float.
 */
using System;

namespace Components.Cinematics
{
    using PlayerInfo;
    using UnityEngine;

    public abstract class GameIntroDrama : MonoBehaviour
    {
        [SerializeField]
        protected RuntimeAnimatorController _introCamAnim;
        public RuntimeAnimatorController IntroCamAnim => _introCamAnim;
        protected PlayerInfoViewModel[] _infos;

        /// <summary>
        /// gameIntroCam 进入到播放状态的时候就会调用到这里，以便让对应的对局实现可以接管它的流程。
        /// </summary>
        public abstract float Play(Action afterPlay);

        public virtual void UpdatePlayerInfos(PlayerInfoViewModel[] infos)
        {
            _infos = infos;
        }
    }
}
