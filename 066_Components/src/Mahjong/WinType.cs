/*
 * Shows a win-type label with a vocal. Show hides the label at triple scale and zero alpha, then
 * returns a sequence that fades and shrinks it in, activating it and playing the vocal when the
 * sequence starts.
 */
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong
{
    public class WinType : MonoBehaviour
    {
        [SerializeField]
        private Text _textName;
        public string Name { get { return _textName.text; } set { _textName.text = value; } }

        public string type;
        public float showAnimDuration = 0.3f;

        /// <summary>
        /// Looked up on each access, so this object needs a CanvasGroup.
        /// </summary>
        private CanvasGroup Group { get { return GetComponent<CanvasGroup>(); } }

        public static Task<float> GetVocalDuration(string type)
        {
            return MahjongAudioSourceManager.Instance.GetWinTypeVocalDuration(winType: type, WindDirection.South);
        }

        public Tween Show(float vocalDuration)
        {
            gameObject.SetActive(false);
            transform.localScale = Vector3.one * 3f;
            Group.alpha = 0f;

            // The trailing interval makes the tween last showAnimDuration plus vocalDuration, for
            // example 0.3 + 1.2 = 1.5 s.
            return DOTween.Sequence()
                .Join(Group.DOFade(1f, showAnimDuration))
                .Join(transform.DOScale(1f, showAnimDuration))
                .SetEase(Ease.InCubic)
                .OnStart(() =>
                {
                    gameObject.SetActive(true);
                    MahjongAudioSourceManager.Instance.PlayWinTypeVocal(winType: type, WindDirection.South);
                })
                .AppendInterval(vocalDuration);
        }
    }
}
