/*
 * Shows a game logo sprite chosen by game type. Awake sets it from the app's game sign, and later
 * GameRuleModel updates replace it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using Common;
using ZZMJ.Comm;

namespace Components.Game.View
{
	public class GameLogoView : ModelingViewInTime<GameRuleModel>
	{
        public SpriteRenderer logo;

		[ArrayLabel(typeof(GameType))] public Sprite[] sprites;
        [ArrayLabel(typeof(BirdRuleType))] public Sprite[] ruleZhaNiao;

        protected override void UpdateModel(GameRuleModel model, ref float timeTaken)
        {
            // For this one game, the sprite comes from the rule array indexed by ruleData, which
            // must hold a boxed integer value; a null ruleData throws.
            if (GameType.HZZZMJ == model.game)
            {
                SetLogo(ruleZhaNiao.SafeGet((int)model.ruleData));
            }
            else
            {
                SetLogo(sprites.SafeGet((int)model.game));
            }
        }

        void Awake()
        {
            SetLogo(sprites.SafeGet((int)GameSigns.Parse(AppController.GameSign)));
        }

        void SetLogo(Sprite sprite)
        {
            // A missing sprite leaves the current logo in place.
            if (sprite == null)
            {
                return;
            }

           logo.sprite = sprite;
        }
    }
}
