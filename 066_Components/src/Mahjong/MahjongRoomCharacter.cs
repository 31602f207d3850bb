/*
 * Extends the room's per-player record with mahjong round state: melded groups, hand tile codes,
 * win entries, win and lose flags, scores and dealer status. This state is kept across assign and
 * deepCopy and cleared by reset.
 */
using Components;
using Components.PlayerInfo;
using GameBase;

using System.Collections.Generic;

namespace Mahjong
{
    public class MahjongRoomCharacter : TGameRoomCharacter
    {
        public List<HandGroupInfo> handGroups = new List<HandGroupInfo>();
        public int[] handTileCodes;
        public WinInfo[] winInfos;
        public bool isWinner;
        public bool isLoser;
        public int totalScore;
        public int normalScore;
        public bool isDealer;

        /// <summary>
        /// IsZimo needs both flags, while IsPao needs isLoser without isWinner, so the two are
        /// never true together.
        /// </summary>
        public bool IsZimo => isWinner && isLoser;
        public bool IsPao => isLoser && !isWinner;

        public override void assign(TCharacterBase src)
        {
            MahjongRoomCharacter mahjongUser = null;

            if (src != null && src != this)
            {
                // When src is not a mahjong character, this object's own mahjong fields are
                // snapshotted before base.assign, and restoreInfo then puts them back.
                if (src is MahjongRoomCharacter)
                    mahjongUser = (MahjongRoomCharacter)src;
                else
                    mahjongUser = (MahjongRoomCharacter)deepCopy();

                base.assign(src);

                restoreInfo(mahjongUser);
            }
        }

        public override void reset()
        {
            base.reset();
            restartGame();
        }

        public virtual void restartGame()
        {
            handGroups.Clear();
            handTileCodes = null;
            winInfos = null;
            isWinner = false;
            isLoser = false;
            totalScore = 0;
            normalScore = 0;
            isDealer = false;
        }

        //拷贝对象数据
        public override TCharacterBase deepCopy()
        {
            var src = new MahjongRoomCharacter();
            // Because this is a MahjongRoomCharacter, assign takes the direct branch and does not
            // call deepCopy again.
            src.assign(this);
            return src;
        }

        private void restoreInfo(MahjongRoomCharacter src)
        {
            // AddRange appends to the current list instead of replacing it, and the HandGroupInfo
            // objects are shared with src rather than copied.
            handGroups.AddRange(src.handGroups);
            handTileCodes = Utils.CopyArray(src.handTileCodes);
            winInfos = Utils.CopyArray(src.winInfos);
            isWinner = src.isWinner;
            isLoser = src.isLoser;
            totalScore = src.totalScore;
            normalScore = src.normalScore;
            isDealer = src.isDealer;
        }

        /// <summary>
        /// 制作玩家信息面板的实体，需要自动会话UI显示时调用
        /// </summary>
        /// <returns>构造完成的实体</returns>
        public override PlayerInfoViewModel MakeInfoViewModel()
        {
            var info = base.MakeInfoViewModel();

            // Adds the dealer flag on top of the base panel data.
            info.IsDealer = isDealer;
            return info;
        }
    }
}
