/*
 * Mutes the Unity AudioListener using a static nesting count. The first Enter saves the current
 * volume and sets it to 0, and later Enters only raise the count. The Exit that brings the count
 * back to 0 restores the saved volume.
 */
using UnityEngine;

namespace Components.H5MiniGame
{
    /// <summary>
    /// H5 小游戏运行期间静音 Unity 主场景音频监听器。
    /// 该监听器静音后会影响场景里的所有音频输出。
    /// </summary>
    internal static class H5MiniGameMainAudioMute
    {
        private static int _muteDepth;
        private static float _previousListenerVolume;
        private static bool _hasPreviousListenerVolume;

        public static void Enter()
        {
            if (_muteDepth++ > 0)
            {
                return;
            }

            _previousListenerVolume = AudioListener.volume;
            _hasPreviousListenerVolume = true;
            AudioListener.volume = 0f;
        }

        public static void Exit()
        {
            // An Exit with no matching Enter is ignored, so the count never drops below zero.
            if (_muteDepth <= 0)
            {
                return;
            }

            _muteDepth--;
            if (_muteDepth > 0)
            {
                return;
            }

            if (_hasPreviousListenerVolume)
            {
                AudioListener.volume = _previousListenerVolume;
            }

            _hasPreviousListenerVolume = false;
            _previousListenerVolume = 1f;
        }
    }
}
