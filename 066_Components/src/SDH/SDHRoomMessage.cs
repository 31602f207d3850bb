/*
 * Defines the serializable data that SDH views exchange or configure in the Inspector. PlayerScore
 * pairs a called score with voice info. RankAnim and RankModel pick configured entries for a score
 * rank and level using the same matching rules. RankTextStyle turns a rank's font size and three
 * colors into a string and back, where the string is the rank as an int, '$', the size, ':', and
 * three RGBA hex colors separated by commas.
 */
using System;

namespace SDH
{
    [Serializable]
    public struct PlayerScore
    {
        public int score;
        public GameBase.PlayerVoiceInfo voice;

        public PlayerScore(int score, GameBase.PlayerVoiceInfo voice)
        {
            this.score = score;
            this.voice = voice;
        }

        /// <summary>
        /// -999 differs from the -1 that SDHRoomData stores for a seat that has not called.
        /// </summary>
        public static PlayerScore Empty = new PlayerScore(-999, default(GameBase.PlayerVoiceInfo));
    }

    [Serializable]
    public struct RankAnim
    {
        public ScoreRank Rank;
        public int Level;
        public UnityEngine.GameObject AnimRoot;

        public bool IsMatch(ScoreRank rank, int level)
        {
            // An entry whose Rank is Invalid ignores the incoming rank and matches on level alone.
            if (Rank == ScoreRank.Invalid)
            {
                return level == Level;
            }

            // For ranks below PlayerWin3, or a level of zero or less, only the rank is compared.
            // Otherwise both must match: PlayerWin3 at level 2 matches only an entry with that
            // Rank and Level 2.
            if (rank < ScoreRank.PlayerWin3 || level <= 0)
            {
                return rank == Rank;
            }

            return rank == Rank && level == Level;
        }
    }

    [Serializable]
    public struct RankModel
    {
        public ScoreRank Rank;
        public int Level;
        public UnityEngine.GameObject[] NameModels;

        public bool IsMatch(ScoreRank rank, int level)
        {
            if (Rank == ScoreRank.Invalid)
            {
                return level == Level;
            }

            // These are the same matching rules as RankAnim.IsMatch: an Invalid entry matches by
            // level, low ranks or non-positive levels match by rank only, and the rest need both.
            if (rank < ScoreRank.PlayerWin3 || level <= 0)
            {
                return rank == Rank;
            }

            return rank == Rank && level == Level;
        }
    }

    [Serializable]
    public class RankTextStyle
    {
        public ScoreRank rank;
        public int fontSize = 84;
        public UnityEngine.Color color1 = UnityEngine.Color.white;
        public UnityEngine.Color color2 = UnityEngine.Color.white;
        public UnityEngine.Color color3 = UnityEngine.Color.white;
        
        public string Serialize()
        {
            // ToHtmlStringRGBA writes hex without a '#'. Rank 3, size 84 and three white colors
            // give "3$84:FFFFFFFF,FFFFFFFF,FFFFFFFF".
            return $"{(int) rank}${fontSize}:{UnityEngine.ColorUtility.ToHtmlStringRGBA(color1)},{UnityEngine.ColorUtility.ToHtmlStringRGBA(color2)},{UnityEngine.ColorUtility.ToHtmlStringRGBA(color3)}";
        }

        /// <summary>
        /// A missing font size keeps the default of 84. A
        /// string without ':' throws IndexOutOfRange at splits[1].
        /// </summary>
        public static RankTextStyle Deserialize(string data)
        {
            // The split stops at the first ':', so any later colons stay inside the color part.
            var splits = data.Split(new []{':'}, 2);
            var rankStr = splits[0].Split('$');
            if (!Int32.TryParse(rankStr[0], out var rankInt))
            {
                throw new System.InvalidCastException($"Invalid rank value: {rankStr[0]}");
            }


            var fontSize = 84;
            // If a '$' part is present it must parse, or this throws. Segments after a second '$'
            // are ignored.
            if (rankStr.Length > 1 && !Int32.TryParse(rankStr[1], out fontSize))
            {
                throw new System.InvalidCastException($"Invalid font size: {rankStr[1]}");
            }
            
            var colorStrs = splits[1].Split(',');
            // Colors beyond the third are ignored.
            if (colorStrs.Length < 3)
            {
                throw new System.InvalidCastException($"Not enough colors: {splits[1]}");
            }

            var color1 = ParseColor(colorStrs, 0);
            var color2 = ParseColor(colorStrs, 1);
            var color3 = ParseColor(colorStrs, 2);

            return new RankTextStyle
            {
                rank = (ScoreRank) rankInt,
                fontSize = fontSize,
                color1 = color1,
                color2 = color2,
                color3 = color3,
            };
        }

        private static UnityEngine.Color ParseColor(string[] colorStrs, int index)
        {
            // The '#' is added back because Serialize writes the hex without it.
            if (!UnityEngine.ColorUtility.TryParseHtmlString($"#{colorStrs[index]}", out var color))
            {
                throw new System.InvalidCastException($"Invalid color{index}: {colorStrs[index]}");
            }

            return color;
        }
    }
    
}
