/*
 * Deals card sprites round-robin into every seat's hand layer, one card per seat per round, for as
 * many rounds as the local player's card array is long. StartNew stores its inputs and starts the
 * DealCard coroutine. Each new card is either flown into place by CardAnim, with a pause between
 * cards, or snapped there by MoveCardNoAnim. Both paths use CalcMoveArgs and the m_CardIndex
 * field, which holds the current round and so picks each card's slot. After dealing, a marked
 * dealer card is lowered back into line, every layer is rebuilt and sorted, and the callback
 * fires.
 */
using UnityEngine;
using System.Collections;
using Components.Card;
using GameBase;
using ChinesePokerAI;
using Components.Attributes;

namespace PDK
{
	/// <summary>
	/// 通用 发牌管理类
	/// </summary>
	public class DealCardMachine : MonoBehaviour
	{
		/// <summary>
		/// Easing for the card flight: it reaches the target at 0.9 of the normalized time with
		/// steep tangents and then holds there.
		/// </summary>
		public AnimationCurve moveCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(0.9f, 1f, 135f, 45f), new Keyframe(1f, 1f, 0f, 0f));

		[AllowNone]
		public CardSpriteBase CardPrefab;
		/// <summary>
		/// One layer per seat; its length sets how many cards each round deals.
		/// </summary>
		private CardListSprite[] m_handCardLayers;
		private int m_selfIndex;
		private TCardNo[] m_Cards;

		private TDealedCardsCompletionInfo m_dealerInfo;
		public float CardFlyTime = 1f;		//发一张牌动画过程
		public float CardDelyTime = 0.2f;	//发一张牌等待动画播放时间
		public float DealerCardTime = 1f;
		/// <summary>
		/// A local-space distance, not a duration: the dealer marker card flies in this much higher
		/// and ShowDealerCard later lowers it by the same amount.
		/// </summary>
		public float DealerUpDuration = 50f;

		/// <summary>
		/// The current deal round, shared by InstantiateCard, CalcMoveArgs and CardAnim to pick the
		/// card's value, its slot x position and its z depth.
		/// </summary>
		private int m_CardIndex;
		private CardSpriteBase m_dealerCard;

		private bool m_runAnim = true;		//是否有动画 房间发牌没有动画
		public CardInstantiatedEvent onCardInstantiated;

		/// <summary>
		/// 开始发牌
		/// </summary>
		public void StartNew(CardListSprite[] handCardLayers, int selfIndex, TCardNo[] selfCards,  TDealedCardsCompletionInfo dealerInfo, System.Action callback, bool anim)
		{
			m_Cards = selfCards;
			m_selfIndex = selfIndex;		
			m_runAnim = anim;
			m_handCardLayers = handCardLayers;
			m_dealerInfo = dealerInfo;
			// Nothing guards against a second call; calling again before the callback fires starts
			// another coroutine over the same fields.
			StartCoroutine(DealCard(callback));
		}

		/// <summary>
		/// 发牌
		/// </summary>
		private IEnumerator DealCard(System.Action callback)
		{
			m_CardIndex = 0;
			// Example: 13 own cards and 3 layers give 13 rounds of 3 cards, 39 in all. With
			// animation each card waits CardDelyTime, so dealing takes about 39 × 0.2 = 7.8 s
			// before the final flight wait.
			while (m_CardIndex < m_Cards.Length)
			{
				for (int seatIndex = 0; seatIndex < m_handCardLayers.Length; seatIndex++) {
					//将牌的父级实例化 --NGUI的UIGrid组件需要根据预设器的父级
					var cardInstance = InstantiateCard (m_handCardLayers[seatIndex].transform, seatIndex == m_selfIndex);

					//如果发了庄家牌，需要执行一下设置 --在这里先标记好庄家牌标记好
					if (m_runAnim)
					{
						// The marker card is picked only on seat 0, only in the round given by
						// markerCardIndex, and only when a real card rather than crBack is set.
						// Its face value is shown even when seat 0 is not the local player.
						if (m_dealerInfo.markerCard != TCardNo.crBack && seatIndex == 0 && m_CardIndex == m_dealerInfo.markerCardIndex)
						{
							cardInstance.Value = (int)m_dealerInfo.markerCard;
							m_dealerCard = cardInstance;
						}
					}

					// CardAnim is started but not awaited, so several cards are in flight at once,
					// staggered by CardDelyTime.
					if (m_runAnim)
					{
						//牌飞
						StartCoroutine(CardAnim(cardInstance.transform, CardFlyTime, seatIndex == m_selfIndex));

						//牌延时
						yield return new WaitForSeconds(CardDelyTime);
					}
					else
					{
						MoveCardNoAnim(cardInstance.transform, seatIndex == m_selfIndex);
					}
				}

				// Incremented only after every seat has its card for this round, so all cards
				// dealt in one round share the same slot.
				m_CardIndex++;
			}

			// The full flight time is waited so that the last card, started just before, has
			// landed before sorting.
			if (m_runAnim)
			{
				//等待飞牌动画执行完毕
				yield return new WaitForSeconds(CardFlyTime);

				//如果发了庄家牌 这里需要执行一下庄家的动画
				if (m_dealerCard != null)
				{
					// The marker card is only set when animating, so the reveal never runs without
					// animation.
					yield return StartCoroutine(ShowDealerCard());
				}
			}
			
			//将这12派找到然后加入到队列中
			foreach (var cardCombination in m_handCardLayers)
			{
				// Each layer is rebuilt from the children instantiated into it, sorted, then laid
				// out, with animation only when dealing was animated.
				cardCombination.InitWithChildren();
				cardCombination.SortCard();
				cardCombination.UpdateChildrenTransform(m_runAnim);
			}

			//排序动画执行
			if (m_runAnim)
			{
				// Waits for the first layer's sort animation plus a small margin before handing
				// back control.
				yield return new WaitForSeconds(m_handCardLayers[0].CardFlyTime + 0.1f);
			}

			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// 显示庄家动画
		/// </summary>
		private IEnumerator ShowDealerCard()
		{
			// Moves the marker card down by the same DealerUpDuration that CardAnim added to its
			// target, returning it to its slot.
			var p = m_dealerCard.transform.localPosition - Vector3.up * DealerUpDuration;
			CoroutineAnimCreator.PositionToTarget(m_dealerCard, DealerCardTime, p);
			yield return new WaitForSeconds(DealerCardTime + 0.1f);

			// When the local player is not seat 0, the marker card is turned back to value 0 after
			// the reveal; when it is, the face stays shown.
			if (m_selfIndex != 0)
			{
				m_dealerCard.Value = 0;
			}
		}

		/// <summary>
		/// 实例化一个牌
		/// </summary>
		private CardSpriteBase InstantiateCard(Transform parent, bool isSelf = false)
		{
			// The world position is copied from the prefab, so every card starts its flight from
			// the same spot before CardAnim moves it in local space.
			var cardInstance = (CardSpriteBase)Instantiate(CardPrefab);
			cardInstance.transform.SetParent(parent);
			cardInstance.transform.localScale = Vector3.one;
			cardInstance.transform.position = CardPrefab.transform.position;
			onCardInstantiated.Invoke (cardInstance);
			// Only the local player's cards get a face value. They start rotated -180 on x, and
			// both placement paths turn them to zero rotation.
			if (isSelf)
			{
				cardInstance.transform.localRotation = Quaternion.Euler(-180f, 0f, 0f);
				cardInstance.Value = (int)m_Cards[m_CardIndex];
			}
			else
			{
				cardInstance.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			}

			return cardInstance;
		}

		/// <summary>
		/// 被动创建的时候进行移动--ngui的uigrid适应出来正常位置
		/// </summary>
		private void MoveCardNoAnim(Transform from, bool isSelf = false)
		{
			Vector3 toRotate;
			Vector3 toScale;
			Vector3 toPos;
			CalcMoveArgs(isSelf, out toPos, out toScale, out toRotate);

			from.localRotation = Quaternion.Euler(toRotate);
			from.localScale = toScale;
			from.localPosition = toPos;
		}

		private void CalcMoveArgs(bool isSelf, out Vector3 toPos, out Vector3 toScale, out Vector3 toRotate)
		{
			float resultScale;
			float resultMargin;
			if (isSelf)
			{
				resultScale = RoomCoord.Instance.BottomHandCardCoord.Scale;
				resultMargin = RoomCoord.Instance.BottomHandCardCoord.MarginX;
				toRotate = Vector3.zero;
			}
			else
			{
				resultScale = RoomCoord.Instance.HandCardCoord.Scale;
				resultMargin = RoomCoord.Instance.HandCardCoord.MarginX;
				toRotate = Vector3.zero;
			}
			toScale = resultScale * Vector3.one;
			// Centres the slots. With MaxCardCount 16 and margin 40, round 0 sits at x = 40 × (0 −
			// 7.5) = −300. Each later round moves a further 0.01 toward negative z to set the
			// overlap order.
			toPos = new Vector3(resultMargin * (m_CardIndex - (RoomCoord.Instance.MaxCardCount - 1) / 2f), 0f, -0.01f * m_CardIndex);
		}

		/// <summary>
		/// 发牌牌移动
		/// </summary>
		private IEnumerator CardAnim(Transform card, float duration, bool isSelf = false)
		{
			float time = Time.realtimeSinceStartup;
			// Sets z to the round's depth before the flight, so cards overlap correctly from the
			// first frame.
			card.localPosition = new Vector3(card.localPosition.x, card.localPosition.y, -0.01f * m_CardIndex);
			Vector3 fromPos = card.localPosition;
			Vector3 fromScale = card.localScale;
			Vector3 fromRotate = isSelf ? new Vector3(-180f, 0f, 0f) : card.localEulerAngles;

			Vector3 toRotate;
			Vector3 toScale;
			Vector3 toPos;
			CalcMoveArgs(isSelf, out toPos, out toScale, out toRotate);

			// The marker card lands DealerUpDuration higher so that ShowDealerCard can lower it
			// later.
			if (m_dealerCard != null && card.gameObject == m_dealerCard.gameObject)
			{
				toPos += (Vector3.up * DealerUpDuration);
			}

			Vector3 dis = toPos - card.localPosition;
			// Uses realtimeSinceStartup, so the flight ignores Time.timeScale.
			float t = (Time.realtimeSinceStartup - time) / duration;
			do
			{
				yield return null;
				t = (Time.realtimeSinceStartup - time) / duration;
				// Rotation reaches its target at 60% of the flight; after that Vector3.Lerp clamps
				// t, so the rotation stays at the target.
				card.localRotation = Quaternion.Euler(Vector3.Lerp(fromRotate, toRotate, t / 0.6f));
				card.localScale = Vector3.Lerp(fromScale, toScale, t);
				// The loop runs until t first exceeds 1, so the last frame evaluates the curve
				// just past its end.
				card.localPosition = fromPos + dis * moveCurve.Evaluate(t);
			} while (t <= 1);
		}
	}

	/// <summary>
	/// Raised by InstantiateCard for each new card before its rotation and value are set. It is
	/// serializable, so listeners can be wired in the inspector.
	/// </summary>
	[System.Serializable]
	public class CardInstantiatedEvent : UnityEngine.Events.UnityEvent<CardSpriteBase>  {
	}
}
