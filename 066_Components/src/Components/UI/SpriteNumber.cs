using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    /// <summary>
    /// Shows a whole number with one digit sprite per place, left to right.
    /// </summary>
    public class SpriteNumber : MonoBehaviour
    {
        [Tooltip("Sprites of the digits 0 to 9, in order")]
        [SerializeField] private Sprite[] digitSprites = new Sprite[10];
        [SerializeField] private Image digitTemplate;

        private readonly List<Image> _digits = new List<Image>();

        public void SetNumber(long number)
        {
            var text = number.ToString();
            while (_digits.Count < text.Length)
            {
                _digits.Add(Instantiate(digitTemplate, transform));
            }

            for (var i = 0; i < _digits.Count; i++)
            {
                var shown = i < text.Length;
                _digits[i].gameObject.SetActive(shown);
                // A minus sign has no sprite and stays empty.
                if (shown)
                    _digits[i].sprite = char.IsDigit(text[i]) ? digitSprites[text[i] - '0'] : null;
            }
        }
    }
}
