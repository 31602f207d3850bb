/*
 * A poker room seat that also holds NCGZ per-round PlayerGameData. Score messages are merged in
 * through UpdateGameData. Readers take a snapshot through gameData, which also hands out and then
 * clears the pending change values. reset and correctInfo both return counters, grade and scores
 * to zero.
 */
using UnityEngine;
using GameBase;
using Common;

namespace NCGZ
{
    public class NCGZRoomCharacter : PokerRoomCharacter
    {
        /// <summary>回合游戏数据，与回合的清除动画耦合</summary>
        private PlayerGameData _gameData;

        /// <summary>
        /// Reading has side effects. handCardCount is refreshed from remainCards, and the changes
        /// are cleared after the copy is taken, so only the first read after an update returns
        /// non-zero changes.
        /// </summary>
        public PlayerGameData gameData
        {
            get
            {
                _gameData.handCardCount = remainCards.Length;
                PlayerGameData result = _gameData;
                _gameData.ClearChanges ();
                return result;
            }
        }

        public override void reset ()
        {
            base.reset ();
            ResetGameData ();
        }

        protected override void restoreInfo (PokerRoomCharacter chr)
        {
            base.restoreInfo (chr);

            if (chr is NCGZRoomCharacter)
            {
                NCGZRoomCharacter src = (NCGZRoomCharacter)chr;
                // Reading src.gameData also clears the source character's pending changes.
                _gameData = new PlayerGameData (src.gameData);
            }
        }

        public override void correctInfo ()
        {
            base.correctInfo ();

            ResetGameData ();
        }

        private void ResetGameData()
        {
            _gameData.dunCount = 0;
            _gameData.jokerCount = 0;
            _gameData.grade = WinGrade.Invalid;
            _gameData.baseScore = 0;
            _gameData.gotScore = 0;
            _gameData.givenScore = 0;
            _gameData.dunScore = 0;
            _gameData.jokerScore = 0;
            _gameData.gradeScore = 0;
            _gameData.changes = PlayerGameData.Changes.Empty;
        }

        /// <summary>
        /// By default only fields not at their Empty sentinel are merged, and change values are
        /// recorded. With isDeltaUpdate false the whole struct, changes included, replaces the
        /// current one.
        /// </summary>
        public void UpdateGameData (PlayerGameData gameData, bool isDeltaUpdate = true)
        {
            if (isDeltaUpdate) 
            {
                _gameData.AssignChangesOnly (gameData);
            } 
            else 
            {
                _gameData = gameData;
            }
        }
    }
}
