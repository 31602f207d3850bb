/*
 * Displays the chosen host suit as an image that ends up filling HostToRoot. Play clones a hidden
 * template, gives the clone the sprite indexed by the host type, and then either snaps it into
 * place or runs an optional pop-and-fly followed by an optional flash. It returns the summed
 * effect durations so callers can wait. Placing a new image destroys the one placed before, so
 * only the latest flag remains under HostToRoot.
 */
using ChinesePokerAI.SDH;
using Components.Effects;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SDH.View
{
    public class HostResultFx : MonoBehaviour
    {
        [SerializeField] private Image HostImagePrefab;
        [SerializeField] private RectTransform HostToRoot;
        [SerializeField] private Sprite[] HostSprites;

        private Image _currentHostImage;

        private void Awake()
        {
            // The template stays hidden, and only its clones are ever shown.
            HostImagePrefab.gameObject.SetActive(false);
        }

        public float Play(TCardHostType hostType, bool playAnim)
        {
            var img = MakeHostImage(hostType);
            
            // This stays 0 when no animation runs or when the clone has neither effect component.
            // For example, a 0.8 s pop plus a 0.3 s flash returns 1.1.
            var totalAnimDuration = 0f;
        
            if (!playAnim)
            {
                SetFinalPosAndSize(img);
                img.gameObject.SetActive(true);
            }
            else
            {
                var popEffect    = img.GetComponent<PopAndFlyEffect>();
                var popFlashEffect = img.GetComponent<GraphicFlashEffect>();
                
                var seq = DOTween.Sequence();
                if (popEffect != null)
                {
                    popEffect.flyTo = HostToRoot;
                    // The clone starts inactive because its template is inactive, so it appears
                    // only when the effect invokes this callback.
                    seq.Append(popEffect.Play(() =>
                    {
                        img.gameObject.SetActive(true);
                    }, null));
                    totalAnimDuration += popEffect.TotalDuration;
                }
                
                // Runs after the pop: it reparents the image into HostToRoot and destroys the
                // previous flag before the flash plays.
                seq.AppendCallback(() =>
                {
                    SetFinalPosAndSize(img);
                });

                if (popFlashEffect != null)
                {
                    seq.Append(popFlashEffect.Flash());
                    totalAnimDuration += popFlashEffect.duration;
                }
            }
            
            return totalAnimDuration;
        }

        private void SetFinalPosAndSize(Image img)
        {
            // Centres the image in HostToRoot and sets sizeDelta to HostToRoot's size. With
            // centred anchors the image becomes exactly the target's size, so a 64x64 target gives
            // a 64x64 image.
            var rtSize = HostToRoot.rect.size;
            var imgRt = img.rectTransform;
            imgRt.SetParent(HostToRoot, false);
            imgRt.pivot = Vector2.one * 0.5f;
            imgRt.anchorMin = Vector2.one * 0.5f;
            imgRt.anchorMax = Vector2.one * 0.5f;
            imgRt.anchoredPosition = Vector2.zero;
            imgRt.sizeDelta = rtSize;
            
            ClearHostFlag();
            _currentHostImage = img;
        }
        
        public void ClearHostFlag()
        {
            if (_currentHostImage != null)
                Destroy(_currentHostImage.gameObject);
        }

        private Sprite GetHostSprite(TCardHostType hostType)
        {
            // Sprites are indexed by the enum's integer value, so HostSprites must follow
            // TCardHostType's order.
            return HostSprites[(int) hostType];
        }
    
        private Image MakeHostImage(TCardHostType hostType)
        {
            var newImg = Instantiate(HostImagePrefab);
            newImg.sprite = GetHostSprite(hostType);
            newImg.transform.SetParent(HostImagePrefab.transform.parent, false);
            // The clone starts at the template's anchored position under the template's parent.
            newImg.rectTransform.anchoredPosition = HostImagePrefab.rectTransform.anchoredPosition;
            return newImg;
        }
    }
}
