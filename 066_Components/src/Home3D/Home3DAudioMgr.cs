/*
 * Scene-level singleton that plays the serialized consortia-creation success clip once through the
 * app's shared audio player.
 */
using Components;
using UnityEngine;

namespace Home3D
{
    public class Home3DAudioMgr : SingletonSceneMonoBehaviour<Home3DAudioMgr>
    {
        [SerializeField]
        private AudioClip m_createConsortiaSuccClip;

        public void playCreateConsortiaSuccess()
        {
            App.audioPlayer.PlayOneShot(m_createConsortiaSuccClip);
        }
    }
}
