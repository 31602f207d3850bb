/*
 * Adds bird and piao sound effects to the shared mahjong audio manager, with clips assigned in the
 * inspector. Each sound plays as a one-shot on the system audio source and returns playOneShot's
 * float result. It also supplies CSMJDialect as the dialect.
 */
using Mahjong;
using UnityEngine;

namespace CSMJ.Room
{
    public class CSMJAudioSourceManager : MahjongAudioSourceManagerGeneric<CSMJAudioSourceManager>
    {
        [SerializeField] AudioClip _birdClip = null;
        [SerializeField] AudioClip _birdTurnClip = null;
        [SerializeField] AudioClip _birdFlyClip = null;

        [SerializeField] AudioClip _piaoClip = null;

        protected override MahjongDialect InitDialect()
        {
            return new CSMJDialect();
        }

        public float PlayBirdSfx()
        {
            // Plays the bird clip on the system audio source and returns playOneShot's float
            // result.
            return playOneShot(m_SystemAudio, _birdClip);
        }

        public float PlayTurnBirdSfx()
        {
            return playOneShot(m_SystemAudio, _birdTurnClip);
        }

        public float PlayFlyBirdSfx()
        {
            return playOneShot(m_SystemAudio, _birdFlyClip);
        }

        public float PlayPiaoSfx()
        {
            return playOneShot(m_SystemAudio, _piaoClip);
        }
    }
}
