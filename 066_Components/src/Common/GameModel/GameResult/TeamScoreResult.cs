/*
 * Round outcome for team games: per-seat scores, each seat's team id, per-team totals and the
 * winning team id. teamId is indexed by seat, and its values are used as indexes into teamScores.
 */
using System;
using System.Net.Mime;
using GameBase;

namespace Common.GameModel.GameResult {
    [Serializable, EventQueueMessage("", "game", Channel = "game")]
    public struct TeamScoreResult {
        public int[] scores;
        public int[] teamId;
        public int[] teamScores;
        public int winnerTeamId;
        public int selfIndex;
        public bool isShuangGuan;

        public TeamScoreResult(int[] scores, int[] teamId, int[] teamScores, int winnerTeamId, int selfIdx = 0) {
            this.scores = scores;
            this.teamId = teamId;
            this.teamScores = teamScores;
            this.winnerTeamId = winnerTeamId;
            this.selfIndex = selfIdx;
            // Starts false, because the constructor has no parameter for it.
            isShuangGuan = false;
        }
        /// <summary>
        /// There is a winner only when winnerTeamId is a valid teamScores index.
        /// </summary>
        public bool hasWinner => winnerTeamId >= 0 && winnerTeamId < teamScores.Length;

        public bool isSelfWin => hasWinner&& teamId[selfIndex]==winnerTeamId;

        /// <summary>
        /// The seat type is cast to int and used as a seat index into teamId, so its numeric values
        /// must follow seat order.
        /// </summary>
        public bool IsPlayerWin(TSeatType seatType) {
            return hasWinner && teamId[(int)seatType] == winnerTeamId;
        }

        public int selfTeamId => teamId[selfIndex];

        public int GetTeamId(TSeatType seatType) {
            return teamId[(int)seatType];
        }

        /// <summary>
        /// Goes from seat to team id to team total. For example, a seat on team 1 returns
        /// teamScores[1].
        /// </summary>
        public int getTeamScores(TSeatType seatType) {
            var fluidTeamId = GetTeamId(seatType);
            return teamScores[fluidTeamId];
        }
    }
}
