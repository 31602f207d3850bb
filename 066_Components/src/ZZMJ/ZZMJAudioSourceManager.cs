/*
 * Adds three sound effects to the shared mahjong audio manager and supplies it with a CSMJ
 * dialect.
 */
using Cheers;
using Mahjong;
using UnityEngine;
namespace ZZMJ
{

    public class ZZMJAudioSourceManager : MahjongAudioSourceManagerGeneric<ZZMJAudioSourceManager>
    {


        [SerializeField]
        private AudioClip _birdResultClip;

        [SerializeField]
        private AudioClip _birdClickClip;

        [SerializeField]
        private AudioClip _getHZClip;

        protected override MahjongDialect InitDialect()
        {
            return new CSMJ.Room.CSMJDialect();
        }

        public float PlayBirdResultSfx()
        {
            // Each Play method plays its clip once on m_SystemAudio and returns the float that
            // playOneShot gives back.
            return playOneShot(m_SystemAudio, _birdResultClip);
        }

        public float PlayBirdSfx()
        {
            return playOneShot(m_SystemAudio, _birdClickClip);
        }



        [ClickMe]
        public float PlayGetHZSfx()
        {
            return playOneShot(m_SystemAudio, _getHZClip);
        }
    }
}
