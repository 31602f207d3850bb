using System.Linq;
using Common;
using Common.GameModel;
using Common.MetaEvent;
using Components.Attributes;
using Components.Avatar;
using Components.DataCenter;
using Components.GetPropGuides;
using Components.Honor;
using Components.HonorLevel;
using Components.HonorLevel.LivingRoom;
using Components.Login;
using Components.Topic;
using Components.UI.PlayerInfo;
using Components.UI.VersusScreen;
using Components.User;
using Components.UserStoreInfo;
using GameBase;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Simulator;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extension;
using Nornerio.CoreData.User;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;
using Image = UnityEngine.UI.Image;
using Button = UnityEngine.UI.Button;
using Common.UI.SelectAccountDrop;
using Nornerio.UI;
using Text = UnityEngine.UI.Text;
using Random = UnityEngine.Random;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.UI
{
    [System.Serializable]
    public class PlayerPanelViewArray : SerializableArray<PlayerPanelView>
    {
    }    
    
    [AllowNone]
    public class PlayerPanelView : MonoBehaviour
    {
        [SerializeField]
        private GameObject goActive;

        [ArrayLabel(typeof(PlayerModel.Status))]
        [SerializeField]
        private bool[] needActive;

        public PlayerPanelReceiveEffect receiveEffect;
        
        // ---------- base info ----------
        [Header("用户名&别名")]
        [SerializeField]
        private Text txtUsername;

        [SerializeField]
        private UserAndAliasNameView vAliasName;

        [SerializeField]
        private GameObject goAlias;

        [SerializeField]
        private UserAndAliasNameView vUserAndAliasName;

        [SerializeField]
        private Image imgNameBackground;

        [SerializeField]
        private UserFrameView nameFrame;
        
        [Header("用户名")]
        [SerializeField]
        private Text txtName;
        
        [Header("昵称")]
        [SerializeField]
        private Text txtNickname;

        [SerializeField]
        private GameObject goHideIsNoNickname;

        // ---------- money ----------
        [Header("悟性")]       
        [SerializeField]
        private GameObject goWuXing;

        [SerializeField]
        private NumberView nvWuXing;

        [SerializeField]
        private Button btnPropStore;

        public Text txtWuXing;

        private bool _hideMoney;

        // ---------- gem ----------
        [Header("宝石")]       
        [SerializeField]
        private NumberView nvGem;

        [SerializeField]
        private Text txGem;

        [SerializeField]
        private GameObject GOGem;

        // ---------- coin ----------
        [Header("金币")]       
        [SerializeField]
        private Text txtCoin;

        [SerializeField]
        private GameObject goHideIfNoCoin;

        // ---------- region ----------
        [Header("地区")]       
        [SerializeField]
        private Text txtRegion;
        
        // ---------- level ----------
        [Header("等级")]       
        [SerializeField]
        private FlagView vLevel;

        [SerializeField]
        private GameObject goLevel;

        [SerializeField]
        private Text txtLevel;
        
        [SerializeField]
        private Image imgProgress;
        
        [SerializeField]
        private Text txtProgress;
        
        [SerializeField]
        private Text txtExpDelta;

        private ulong curExp;

        // ---------- consortia ----------
        [Header("工会")]
        [SerializeField]
        private GameObject goConsortia;

        [SerializeField]
        private Text txtConsortia;

        [SerializeField]
        private Text txtConsortiaLevel;

        [FormerlySerializedAs("honorEntryListView")]
        [Header("荣誉称号")]
        [SerializeField]
        private HonorEntryGroupView honorEntryGroupView;

        // ---------- avatar ----------
        [Header("形象")]
        public RoomPlayerAvatar avatarMgr;

        [SerializeField]
        private VersusPiece avatarImg;        

        private int indexForAvatar;

        private Coroutine cAvatar;

        // ---------- honor ----------
        [Header("荣誉等级")]
        public HonorLevelPanelView honorPanelView;
        
        // ---------- score ----------
        [Header("玩家分数")]
        public FlagView playerScore;
        
        [SerializeField]
        private TextVerticalGradientColor playerScoreText;
        
        [SerializeField]
        private Color cScoreDeltaWin;
        
        [SerializeField]
        private Color cScoreDeltaLose;
        
        #region API
        /// <summary>
        /// Every field is optional. Each Show step skips any reference that is not assigned, so one
        /// prefab can show only part of the info.
        /// </summary>
        public void Show(PlayerModel player)
        {
            PlayerModel.Status playerStatus = player.status;

            if (goActive != null)
            {
                // A status beyond the needActive array leaves goActive in its current state.
                if ((int)playerStatus < needActive.Length)
                {
                    goActive.SetActive(needActive[((int)playerStatus)]);
                }
            }

            UserData d = player.info;
            UserPropInfo info = d.UserInfo;
            
            ShowUserAndAliasName(info.userName, info.nickName, player.nameMode);
            ShowUserFrame(info.honorLevel);
            ShowName(info.userName);
            ShowNickname(info.nickName);
            // The force values replace the server values when they are set.
            ShowMoney(player.forceWuxing ?? info.wuxing);
            ShowGem(player.forceGem ?? info.userGem);
            ShowCoin(info.coin);
            ShowRegion(info.region);

            GameBase.TGrade? grade = ExtUserData.GetGrade(info.levels, player.gameType);


            // 斗地主在已经升级完毕的情况下，需要隐藏经验条
            if (player.gameType == GameType.GD && grade != null && grade.Value.grade == 0 && grade.Value.curExp == 0)
            {
                grade = null;
            }

            ShowLevel(grade);

            ShowConsortia(d.ConsortiaInfo);
            ShowHonor(info);
            ShowAvatar(player.index, info, playerStatus, player.showPlayerName, player.hideJoinedEffect);
            ShowHonorLevel(HonorLevelController.GetHonorLevelModel(info));
            ShowScore(player.score);
        }

        public void Hide()
        {
            if (goActive != null)
            {
                goActive.SetActive(false);                
            }
        }

        public Image ImgNameBackground
        {
            get
            {
                // This falls back to the Image on the name text's parent, so a name text must be
                // assigned when no background is set.
                if (imgNameBackground == null)
                {
                    return txtName.transform.parent.GetComponent<Image>();
                }
                return imgNameBackground;
            }
        }
        
        public void EmphasizeUserName()
        {
            // This replays every tween whose id is the background GameObject.
            DOTween.Restart(ImgNameBackground.gameObject);
        }        
        #endregion

        #region Private
        #region ShowUserAndAliasName
        private void ShowUserAndAliasName(string username, string aliasName, UserAndAliasNameView.Mode mode)
        {
            if (txtUsername != null)
            {
                txtUsername.text = username;
            }
            if (vAliasName != null)
            {
                vAliasName.Show(null, aliasName);
            }
            if (goAlias != null)
            {
                goAlias.SetActive(!string.IsNullOrEmpty(aliasName));
            }
            if (vUserAndAliasName != null)
            {
                vUserAndAliasName.Show(username, aliasName, mode);
            }
        }
        #endregion
        
        #region ShowUserFrame
        private void ShowUserFrame(long honorLevel)
        {
            if (nameFrame != null)
            {
                nameFrame.UpdateModel(new UserFrameView.Model {honorLevel = honorLevel});
            }
        }
        #endregion

        #region ShowName
        private void ShowName(string name)
        {
            if (txtName != null)
            {
                txtName.text = name;
            }
        }
        #endregion

        #region ShowNickname
        private void ShowNickname(string name)
        {
            if (goHideIsNoNickname != null)
            {
                goHideIsNoNickname.SetActive(!string.IsNullOrEmpty(name));
            }
            if (txtNickname != null)
            {
                txtNickname.text = name;
            }
        }
        #endregion

        #region ShowMoney

        /// <summary>
        /// After a score has been shown, money stays hidden for the rest of this panel's life, and
        /// later calls do nothing.
        /// </summary>
        public void ShowMoney(long money)
        {
            if (_hideMoney)
            {
                return;
            }
            
            if (goWuXing != null)
            {
                goWuXing.SetActive(true);
            }

            if (nvWuXing != null)
            {
                nvWuXing.Show(money);
            }

            if (txtWuXing != null)
            {
                txtWuXing.text = money.ToString();
            }
        }

        public void HideMoney()
        {
            if (goWuXing != null)
            {
                goWuXing.SetActive(false);
            }
        }

        #endregion

        #region ShowGem

        /// <summary>
        /// A null gem hides the gem block and leaves the old text unchanged.
        /// </summary>
        private void ShowGem(long? gem)
        {
            if (GOGem != null)
            {
                GOGem.SetActive(gem!=null);
            }
            
            if (gem != null)
            {
                if (nvGem != null)
                {
                    nvGem.Show(gem.Value);
                }

                if (txGem != null)
                {
                    txGem.text = gem.Value.ToString();
                }
            }
        }

        public void HideGem()
        {
            if (GOGem != null)
            {
                GOGem.SetActive(false);
            }
        }

        #endregion

        #region ShowCoin

        private void ShowCoin(long coin)
        {
            if (txtCoin != null)
            {
                txtCoin.text = coin.ToString();
            }
            if (goHideIfNoCoin != null)
            {
                // A coin value of zero or less hides the coin block.
                goHideIfNoCoin.SetActive(coin > 0);
            }
        }

        #endregion

        #region ShowRegion

        private void ShowRegion(UserRegion region)
        {
            if (txtRegion != null)
            {
                txtRegion.text = region?.Name ?? string.Empty;
            }
        }

        #endregion

        #region ShowLevel

        public void ShowLevel(GameBase.TGrade? g)
        {
            if (g == null)
            {
                if (goLevel != null)
                {
                    goLevel.SetActive(false);                
                }
                
                if (vLevel != null)
                {
                    vLevel.Show(false);
                }
                return;
            }

            GameBase.TGrade grade = g.Value;

            if (goLevel != null)
            {
                goLevel.SetActive(true);                
            }

            if (txtLevel != null)
            {
                txtLevel.text = grade.grade.ToString();
            }

            if (imgProgress != null)
            {
                imgProgress.fillAmount = grade.GetProgress();
            }

            if (txtProgress != null)
            {
                txtProgress.text = string.Format("{0} / {1}", grade.curExp, grade.upgradeExp);
            }

            // The last shown exp is stored only when a delta text exists, because only ShowUpgrade
            // reads it.
            if (txtExpDelta != null)
            {
                curExp = grade.curExp;
            }
            
            if (vLevel != null)
            {
                vLevel.Show(grade.grade.ToString(), false);
            }
        }        
        
        public void HideLevel()
        {
            if (goLevel != null)
            {
                goLevel.SetActive(false);                
            }
        }

        /// <summary>
        /// curExp is unsigned, so when the new exp is not larger the delta text is cleared. In that
        /// case the level is not refreshed either, because the method returns before ShowLevel.
        /// With no delta text, the level is always refreshed.
        /// </summary>
        public void ShowUpgrade(GameBase.TGrade newGrade)
        {
            if (txtExpDelta != null)
            {
                if (newGrade.curExp <= curExp)
                {
                    txtExpDelta.text = string.Empty;
                    return;
                }

                // For example, a stored 40 and a new 65 gives a shown gain of 25.
                var expDelta = newGrade.curExp - curExp;
                txtExpDelta.text = $"经验+{expDelta}";
            }
            ShowLevel(newGrade);
        }
        #endregion

        #region ShowConsortia
        private void ShowConsortia(TConsortiaInfo consortia)
        {
            if (goConsortia != null)
            {
                bool show = !string.IsNullOrEmpty(consortia.Name);
                goConsortia.SetActive(show);
            }
            if (txtConsortia != null)
            {
                txtConsortia.text = consortia.Name;            
            }
            if (txtConsortiaLevel != null)
            {
                txtConsortiaLevel.text = consortia.Level.ToString();
            }            
        }    
        
        public void HideConsortia()
        {
            if (goConsortia != null)
            {
                goConsortia.SetActive(false);
            }
        }
        #endregion

        #region ShowHonor

        private void ShowHonor(UserPropInfo info)
        {
            if (honorEntryGroupView != null)
            {
                honorEntryGroupView.ShowHonors(info.GetValidHonorItems(App.database).ToArray(),
                    statisticId => { App.Topics.Publish(App.database.BuildActionClickTopic(ActionTopic.ClickId.ClickHonorItem2D, statisticId, info.userName)); },
                    (statisticId, title) =>
                    {
                        App.Topics.Publish(App.database.BuildActionClickTopic(ActionTopic.ClickId.ClickHonorItemDetailButton, statisticId, info.userName, title));
                    }
                );
            }
        }
        
        #endregion

        #region ShowAvatar

        private void ShowAvatar(int index, UserPropInfo info, PlayerModel.Status playerStatus, bool showPlayerName, bool hideJoinedEffect)
        {
            if (avatarMgr != null)
            {
                // index is used both as the seat type and as the index into RenderedTextures, so
                // it must be valid for both.
                indexForAvatar = index;
                var avatarSet = info.GetAvatarItemSet(App.database);
                var sex = info.GetSex();
                // A player who has quit has the avatar cleared at that seat instead of redrawn.
                if (playerStatus == PlayerModel.Status.Quitted)
                {
                    avatarMgr.Clear((TSeatType)index);
                }
                else
                {
                    avatarMgr.UpdatePlayerAvatar(
                        (TSeatType)index,
                        avatarSet, 
                        sex,
                        playerStatus == PlayerModel.Status.Joined,
                        info,
                        showPlayerName,
                        hideJoinedEffect);
                }

                if (avatarImg != null)
                {
                    avatarImg.AvatarTexture = avatarMgr.RenderedTextures[index];
                }
            }
        }

        #endregion
        
        private void ShowHonorLevel(HonorLevelModel model)
        {
            if (honorPanelView)
            {
                honorPanelView.UpdateModel(model);
            }
        }

        #region FX

        public void ShowWithItem(bool withBG, bool withShafa)
        {
            if (avatarImg != null)
            {
                VersusDecorations deco = VersusDecorations.None;
                if (withBG)
                {
                    deco = (withShafa)
                        ? (VersusDecorations.DECO_ACT_WND | VersusDecorations.DECO_BG_LIGHT_BLUE)
                        : (VersusDecorations.DECO_BG_LIGHT_BLUE);
                }
                else
                {
                    deco = (withShafa)
                        ? (VersusDecorations.DECO_ACT_WND)
                        : (VersusDecorations.None);                    
                }
                avatarImg.SetDecorations(deco);
            }
        }
        
        #endregion

        #region PlayerScore

        /// <summary>
        /// A null score leaves the score display as it was. Only a score above zero gets the win
        /// colour, so zero counts as a loss.
        /// </summary>
        public void ShowScore(long? score)
        {
            if (playerScore == null || playerScoreText == null)
                return;

            if (score != null)
            {
                playerScore.Show(score.ToString(), true);
                playerScoreText.colorBottom = (score > 0)
                    ? cScoreDeltaWin
                    : cScoreDeltaLose;
                // Showing a score permanently hides money on this panel.
                HideMoney();
                _hideMoney = true;
            }
        }
        
        #endregion
        #endregion
    }
}
