/*
 * Holds the widgets for one player's row in the final summary, plus an audio manager subtype. When
 * Unity calls Reset, the row blanks its texts and hides the bonus and nickname containers; callers
 * can swap the background sprite.
 */
using Components.UI;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace PDK
{
    public class FinalBalanceAudioSourceMgr : AudioSourceMgr
    {
        /// <summary>
        /// Returns the shared AudioSourceMgr instance cast with as, so the result is null when that
        /// instance is not this subtype.
        /// </summary>
        public static new FinalBalanceAudioSourceMgr instance()
        {
            return AudioSourceMgr.instance() as FinalBalanceAudioSourceMgr;
        }
    }
	
    /// <summary>
    /// 总结算中单个玩家的信息
    /// </summary>
    public class FinalBalanceSinglePlayer : MonoBehaviour
    {
        #region 字段

        public int seatIndex;

        private const string PlusValueFormat = "+{0}";
        private const string WinLoseFormat = "{0}赢{1}输";
        private const string BonusFormat = "完成全部牌局并获胜，赠送{0}";

        [SerializeField]
        Common.RoomPlayerInfoSprite playerInfo;
        [SerializeField]
        Text textWeChatNickname;
        [SerializeField]
        Text textBombs;
        [SerializeField]
        Text textWinLose;
        [SerializeField]
        Text textScore;
        [SerializeField]
        Image hostFlag;
        [SerializeField]
        Text textBonus;
        [SerializeField]
        Image imgBackground;

        [SerializeField]
        GameObject winnerFx;
        [SerializeField]
        private MeshRenderer avatarRenderer;
        [SerializeField]
        private Components.UI.FlagView headImage;

        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset, so the serialized
        /// references must already be assigned.
        /// </summary>
        private void Reset()
        {
            textWeChatNickname.text = string.Empty;
            // The nickname was just emptied, so this line always hides the nickname's parent
            // container.
            textWeChatNickname.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(textWeChatNickname.text));
            // Bombs shows "+N/A" until a real count is written.
            textBombs.text = string.Format(PlusValueFormat, "N/A");
            textWinLose.text = string.Empty;
            textScore.text = string.Empty;
            hostFlag.enabled = false;
            textBonus.transform.parent.gameObject.SetActive(false);
            textBonus.text = string.Empty;
        }

        #endregion

        #region 接口

        public void SetBackground(Sprite sp)
        {
            imgBackground.sprite = sp;
        }
        #endregion
    }
}
