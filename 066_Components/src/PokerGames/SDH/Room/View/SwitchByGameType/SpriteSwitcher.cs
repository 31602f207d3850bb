/*
 * Puts the configured sprite on the UI image, the sprite renderer, or both, depending on which of
 * them are assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PokerGames.SDH.Room.View.SwitchByGameType
{
    public class SpriteSwitcher : Switcher<Sprite>
    {
        [SerializeField] private Image targetImage;
        [SerializeField] private SpriteRenderer targetRenderer;

        protected override void Apply(Sprite sprite)
        {
            if (targetImage != null)
            {
                targetImage.sprite = sprite;
            }

            if (targetRenderer != null)
            {
                targetRenderer.sprite = sprite;
            }
        }
    }
}
