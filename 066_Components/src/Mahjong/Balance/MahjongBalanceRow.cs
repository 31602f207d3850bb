/*
 * Fills one player's row in the mahjong settlement table from either a room character or an
 * MJPlayerBalance. It shows the win label, the pao flag and an animated base score. Any other
 * non-null context resets the row and shows a score of 0.
 */
using System.Collections;
using System.Collections.Generic;
using Common.GameModel;
using Components;
using Components.Balance;
using Components.Cam;
using Components.PlayerInfo;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Balance
{
	public class MahjongBalanceRow : MonoBehaviour, BalanceRow.IExtension, IComponent
	{
		private const string normalWinName = "胡";
		private const string zimoWinName = "自摸";

		[SerializeField]
		private DigitSprite _score;
		[SerializeField]
		private DigitSprite _changeMoney;
		[SerializeField]
		private Text _winName;
		[SerializeField]
		private GameObject _paoFlag;
		[SerializeField]
		private Color2 _scoreColor;

		private void Initialize ()
		{
            _winName.text = normalWinName;
            _winName.gameObject.SetActive(false);
            _paoFlag.SetActive (false);
            _score.Value = 0;
            _changeMoney.Value = 0;
            _paoFlag.SetActive(false);
        }

		public Tween PlayChanges (PlayerInfoChangesModel changes, bool isWinner, object context)
		{
			// The row has no change animation, so callers receive a null tween.
			return null;
		}

		public void SetInfo (PlayerInfoViewModel playerInfo, object context)
		{
			// A null context leaves the row as it was, without resetting it.
			if (context == null)
			{
				return;
			}
			Initialize ();

			bool isWinner = false;
			bool isPao = false;
			bool isZimo = false;
			int score = 0;

			if (context is MahjongRoomCharacter)
			{
				var character = (MahjongRoomCharacter)context;
				isWinner = character.isWinner;
				isPao = character.IsPao;
				isZimo = character.IsZimo;
				score = character.normalScore;
			}
			else if (context is MJPlayerBalance)
			{
				var balance = (MJPlayerBalance)context;
				isWinner = balance.isWinner;
				isPao = balance.isPao;
				isZimo = balance.isZimo;
				score = balance.baseScore;
			}

			if (isWinner)
			{
                _winName.gameObject.SetActive(true);
                // Self-drawn wins use the zimo label; other wins use the plain label.
                _winName.text = isZimo ? zimoWinName : normalWinName;
            }
			if (isPao)
			{
				// A coroutine turns the flag on one frame later.
				StartCoroutine (ShowPaoFxCo ());
			}
			UpdateGameScore (score);
		}

		protected void UpdateGameScore (int score)
		{
			// Scores above zero use the configured colour; zero and negative scores use the
			// negative colour.
			UIUtility.PlayNumberAnimationByTicks (_score, score, score > 0 ? _scoreColor : UIUtility.NegativeColor, null);
		}

		protected IEnumerator ShowPaoFxCo ()
		{
			yield return null;
			_paoFlag.SetActive (true);
		}
	}
}
