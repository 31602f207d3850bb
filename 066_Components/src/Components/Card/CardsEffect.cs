/*
 * Plays the visual effects configured for a newly played card combination on the card area.
 * PlayCardsEffect matches newCards.cardsInfo against every EffectConfig and spawns each matching
 * prefab at the first card's area plus its offset. It lets every ICardEffectPlayer on the prefab
 * play, raises an OnCardSfx request, and destroys the instance after a coroutine delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Components.Card
{
    /// <summary>
    /// 挂在牌型区上，用于播放牌局特效
    /// </summary>
    public class CardsEffect : MonoBehaviour
    {
        [SerializeField] private EffectConfig[] effectConfigs;
    
        [Serializable]
        public struct EffectConfig
        {
            public int cardsInfo;
            public GameObject prefab;
            public float duration;
            public Vector3 offset;
            public bool maxDurationOfAllFxPlayers;
            public float sfxDelay;
        }

        [SerializeField] private OnCardSfx onCardSfx;

        public void PlayCardsEffect(CardListObject cards, CardListObject newCards, ICardsLayout layout)
        {
            // Nothing plays for an empty list, since the position comes from its first card.
            if (cards.IsEmpty)
            {
                return;
            }
            int newCardsInfo = newCards.cardsInfo;
            var cfgs = effectConfigs.Where(cfg => cfg.cardsInfo == newCardsInfo);
            Transform cardArea = cards[0].cardArea.transform;
            foreach (EffectConfig cfg in cfgs)
            {
                GameObject fx = Instantiate(cfg.prefab);
                fx.transform.position = cardArea.position + cfg.offset;
                fx.SetActive(true);
            
                // The configured duration is the floor, and any player reporting longer raises it.
                // For example, 1.5 s configured with players returning 1 and 2.2 gives 2.2.
                float maxDuration = cfg.duration;
                var playerCandidates = fx.GetComponents<ICardEffectPlayer>();
                if (playerCandidates != null)
                {
                    foreach (ICardEffectPlayer player in playerCandidates)
                    {
                        float d = player.Play(cards, newCards, layout);
                        if (d > maxDuration)
                        {
                            maxDuration = d;
                        }
                    }
                }

                onCardSfx.Invoke(new CardSfxRequest()
                {
                    cardsInfo = cfg.cardsInfo,
                    delay = cfg.sfxDelay,
                });

                // The longest player time is used only when maxDurationOfAllFxPlayers is set;
                // otherwise the prefab lives exactly cfg.duration.
                StartCoroutine(WaitForDying(fx, cfg.maxDurationOfAllFxPlayers ? maxDuration : cfg.duration));
            }
        }

        private IEnumerator WaitForDying(GameObject fxGo, float duration)
        {
            yield return new WaitForSeconds(duration);
            Destroy(fxGo);
        }
    }

    [Serializable]
    public class OnCardSfx : UnityEvent<CardSfxRequest>
    {
    }
}
