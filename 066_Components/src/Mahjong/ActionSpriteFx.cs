/*
 * Effect variant that, on Init, shows either a mapped sprite or plain text, chosen by the "sprite"
 * argument.
 */
using System;
using System.Collections;
using GameBase;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong
{
    public class ActionSpriteFx : ActionFx
    {
        [Serializable]
        public class SpriteInfo
        {
            public string key;
            public Sprite sprite;
        }

        public TMP_Text freeText;
        [SerializeField] Image _variableImage;
        [SerializeField] SpriteInfo[] _spriteMap;

        public override void Init(Hashtable args)
        {
            base.Init(args);


            // Without a "sprite" entry, the image and text keep whatever the previous Init left.
            if (!args.ContainsKey("sprite"))
            {
                return;
            }

            var str = args["sprite"].ToString();

            // Keys match ignoring case and the first match wins. If none matches, the argument's
            // string is shown as text with the image hidden; for example "pass" with no such key
            // is shown as the word itself.
            foreach (var spriteInfo in _spriteMap)
            {
                if (spriteInfo.key.Equals(str, StringComparison.OrdinalIgnoreCase))
                {
                    freeText.gameObject.SetActive(false);
                    _variableImage.enabled = true;
                    _variableImage.sprite = spriteInfo.sprite;
                    return;
                }
            }

            _variableImage.enabled = false;
            freeText.gameObject.SetActive(true);
            freeText.text = str;
        }
    }
}
