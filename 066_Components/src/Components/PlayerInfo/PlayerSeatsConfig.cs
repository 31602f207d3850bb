/*
 * A ScriptableObject asset that turns a seat layout into per-panel UI settings. GetAngleSeats
 * picks a GameSeatType from the layout's direction and player count, and returns that entry's
 * array of angle seat keys. Get looks up the PlayerUIConfig for one key, giving its anchors,
 * per-view positions and prefab. GetPlayerViewIndexConfig finds the table that maps a TSeatType to
 * a view index for a given layout.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Components.PlayerInfo
{
    [CreateAssetMenu(fileName = "PlayerSeatsConfig.asset")]
    public class PlayerSeatsConfig : ScriptableObject
    {
        [ArrayLabel(typeof(GameSeatType))]
        [SerializeField]
        IntArray[] gameSeatConfig;
        [SerializeField]
        PlayerUIConfig[] playerUICfgs;
        [SerializeField]
        PlayerViewIndexConfig[] playerViewIndxCfgs;

        public int[] GetAngleSeats(PlayerSeatModel model)
        {
            // Mahjong is the fallback for anticlockwise layouts other than 3 players. It also
            // covers clockwise counts outside 3–5, after an error is logged; for example, 6
            // clockwise players logs and returns the Mahjong seats.
            GameSeatType seatType = GameSeatType.Mahjong;
            if (model.seatType == PlayerSeatType.Clockwis)
            {
                switch (model.playerCount)
                {
                    case 3: seatType = GameSeatType.Poker3; break;
                    case 4: seatType = GameSeatType.Poker4; break;
                    case 5: seatType = GameSeatType.Poker5; break;
                    default:
                        Debug.LogError(string.Format(
                            "Not supported PlayerSeatModel! seatType={0}, playerCount={1}", model.seatType, model.playerCount
                        ));
                        break;
                }
            }
            else
            {
                if (model.playerCount == 3) seatType = GameSeatType.Anticlockwise3;
            }
            // The enum's integer value indexes gameSeatConfig, so the array's order must follow
            // GameSeatType.
            return gameSeatConfig[(int)seatType].array;
        }

        public PlayerUIConfig Get(int angleSeat)
        {
            // Array.Find returns the first match, or null when no entry has that key.
            return Array.Find(playerUICfgs, cfg=>cfg.angleSeat==angleSeat);
        }

        public PlayerViewIndexConfig GetPlayerViewIndexConfig(PlayerSeatModel playerSeatModel)
        {
            // First throws InvalidOperationException when no entry matches the layout, and Equals
            // compares both seatType and playerCount.
            return playerViewIndxCfgs.First(cfg => cfg.seatModel.Equals(playerSeatModel));
        }
    }

    [Serializable]
    public class PlayerUIConfig
    {
        public int angleSeat;
        public Vector4 anchorType;
        [ArrayLabel(typeof(ViewType))]
        public Vector3[] anchorPosList;
        public UI.PlayerPanelView prefab;

        public Vector3 GetAnchorPos(ViewType viewType)
        {
            // The ViewType's integer value is the index, so anchorPosList must be ordered like
            // ViewType.
            return anchorPosList.SafeGet((int)viewType);
        }
    }

    [Serializable]
    public class PlayerViewIndexConfig
    {
        public PlayerSeatModel seatModel;

        public IntArray gameSeatTypeToViewIdxConfig;

        public int GetViewIdx(GameBase.TSeatType seat)
        {
            // Indexed by the TSeatType's integer value, so the array must be ordered like
            // TSeatType.
            return gameSeatTypeToViewIdxConfig[(int)seat];
        }
    }
}
