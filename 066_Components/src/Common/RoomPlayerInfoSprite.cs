/*
 * Drives one seat's player panel in a room. UpdateInfo copies a TCharacterBase record into the
 * name, region, nickname, grade, money and consortia widgets and mirrors key values into a
 * PlayerInfoViewModel; PlayerOut blanks them again. SetIsBattle switches the panel between money
 * and score presentation and stores the mode in isBattleRoom, which later changes how money,
 * nickname and ready state behave. Most widgets are optional, and writes to them sit behind null
 * checks. Awake puts the panel into an empty, not-ready state before any player data arrives.
 */
using Components.Attributes;
using Components.PlayerInfo;
using Components.UI;
using GameBase;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Common
{
    public class RoomPlayerInfoSprite : MonoBehaviour
    {
        /// <summary>
        /// When true, the nickname's parent object is shown only while a non-empty nickname is
        /// displayed.
        /// </summary>
        public bool autoHideNickNameRoot = true;

        public Text textName;
        [AllowNone]
        public Text textRegion;

        public GameObject goConsortia;
        public Text textConsortiaName;
        public Text textConsortiaLevel;

        [AllowNone]
        public Animator RegionConsortiaSwitchAnimCtrl;

        public DigitSprite textMoney;
        public Image ExpProgerss;
        public Text textGrade;
        public Text AddExpValue;
        public Image moneySign;

        public Sprite spriteMoneyIcon;
        public Sprite spriteScoreIcon;

        [AllowNone]
        public GameObject goBattleHide;

        [AllowNone]
        [SerializeField] protected GameObject goBattleSpliter;
        [AllowNone]
        [SerializeField] protected Text textScoreNum;
        public Text textScore;

        public string scoreName;

        public Text textNickname;
        /// <summary>
        /// Takes effect only when textNickname is missing: in battle mode the nickname then
        /// replaces the name text.
        /// </summary>
        public bool fillNickNameToNameWhenBattle;

        public Image hostFlag;
        [AllowNone]
        public GameObject readyFlag;
        [AllowNone]
        public FlagView vHeadimage;

        /// <summary>
        /// Written only by SetIsBattle; read by UpdateMoney, UpdateInfo and UpdateReadyState.
        /// </summary>
        private bool isBattleRoom = false;
        /// <summary>
        /// Mirror of the displayed player, read by the room manager for the detail panel and
        /// PlayerInfoViewModels; PlayerOut resets only its Name.
        /// </summary>
        public PlayerInfoViewModel model = new PlayerInfoViewModel();

        protected virtual void Awake()
        {
            // isBattleRoom is still false here unless SetIsBattle ran before Awake, so a panel
            // starts in money mode by default and keeps a battle setup applied earlier.
            if (!isBattleRoom)
            {
                SetIsBattle(false);
            }
            UpdateReadyState(false);
            PlayerOut();
        }

        public virtual void UpdateMoney(long money)
        {
            // In battle mode a panel without a score number never receives money, so textMoney
            // keeps its previous value.
            if (isBattleRoom && textScoreNum == null) return;
            if (textMoney != null)
            {
                textMoney.Value = money;
            }
        }

        public void UpdateGrade(TGrade grade)
        {
            if (textGrade != null)
            {
                textGrade.text = grade.grade.ToString();
            }
            if (ExpProgerss != null)
            {
                // The cast makes this a float division, e.g. curExp 30 with upgradeExp 120 fills a
                // quarter of the bar.
                ExpProgerss.fillAmount = (float)grade.curExp * 1.0f / grade.upgradeExp;
            }
        }

        public void UpdateConsortia(TConsortiaInfo info)
        {
            if (goConsortia != null)
            {
                // The consortia group is shown only when the name is non-empty; the animator flag
                // instead follows info.Valid().
                bool valid = !System.String.IsNullOrEmpty(info.Name);
                goConsortia.SetActive(valid);
            }
            if (textConsortiaName != null)
            {
                textConsortiaName.text = info.Name;
            }
            if (textConsortiaLevel != null)
            {
                textConsortiaLevel.text = info.Level.ToString();
            }
            if (RegionConsortiaSwitchAnimCtrl != null)
            {
                RegionConsortiaSwitchAnimCtrl.SetBool("HasConsortia", info.Valid());
            }
        }

        public virtual void UpdateInfo(TCharacterBase playerInfo)
        {
            if (textName != null)
            {
                textName.text = playerInfo.m_Name;
            }
            if (textRegion != null)
            {
                textRegion.text = playerInfo.m_Region.regionName;
            }
            if (textNickname != null)
            {
                textNickname.text = playerInfo.m_Nickname;
                // Hides the nickname's parent when there is no nickname, so the whole nickname row
                // disappears, not just its text.
                if (autoHideNickNameRoot)
                    textNickname.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(playerInfo.m_Nickname));
            }
            else if (fillNickNameToNameWhenBattle && isBattleRoom && textName != null)
            {
                // Reached only without a nickname text: in battle mode with
                // fillNickNameToNameWhenBattle set, the nickname overwrites the name written
                // above.
                textName.text = playerInfo.m_Nickname;
            }
            UpdateGrade(playerInfo.m_Grade);
            UpdateMoney(playerInfo.m_Chip);
            UpdateConsortia(playerInfo.m_Consortia);

            // The view model is refreshed after the widgets from the same record, so a detail
            // panel opened later shows matching values.
            this.model.Name = playerInfo.m_Name;
            this.model.Money = playerInfo.m_Chip;
            this.model.Region = playerInfo.m_Region.regionName;
            this.model.grade = playerInfo.m_Grade.grade;
            this.model.ConsortiaLevel = playerInfo.m_Consortia.Level;
            this.model.ConsortiaName = playerInfo.m_Consortia.Name;
        }

        public virtual void PlayerOut()
        {
            if (textName != null)
            {
                textName.text = "";
            }
            if (textRegion != null)
            {
                textRegion.text = "";
            }
            if (textNickname != null)
            {
                textNickname.text = "";
                if (autoHideNickNameRoot)
                    textNickname.transform.parent.gameObject.SetActive(false);
            }
            if (readyFlag != null)
            {
                readyFlag.SetActive(false);
            }
            if (textMoney != null)
            {
                textMoney.ClearValue();
            }
            // Fresh grade and consortia values reset the bar, level text and consortia group
            // through the normal update methods rather than field by field.
            UpdateGrade(new TGrade());
            UpdateConsortia(new TConsortiaInfo());
            UpdateReadyState(false);

            // Only Name is cleared in the model; money, region, grade and consortia keep the
            // previous player's values.
            this.model.Name = null;
            if(vHeadimage != null)
            {
                vHeadimage.Show(false);
            }
        }

        /// <summary>
        /// Coroutine started per seat by the room manager; the bar and level text keep showing the
        /// old grade until the popup finishes.
        /// </summary>
        public System.Collections.IEnumerator PlayGradeExpAnimation(TGrade oldGrade, TGrade newGrade)
        {
            if (AddExpValue == null)
            {
                yield break;
            }

            AddExpValue.gameObject.SetActive(true);
            
            // A level gain shows a fixed text; at the same level a gain shows the difference, e.g.
            // curExp 40 to 65 shows 25; any other change hides the popup and leaves the bar
            // untouched.
            if (newGrade.grade > oldGrade.grade)
            {
                AddExpValue.text = string.Format("升级了！");
            }
            else if (oldGrade.grade == newGrade.grade && oldGrade.curExp < newGrade.curExp)
            {
                AddExpValue.text = string.Format("经验+{0}", newGrade.curExp - oldGrade.curExp);
            }
            else
            {
                AddExpValue.gameObject.SetActive(false);
                yield break;
            }
            // Requires an Animator on the popup object; the 0.833 second wait lets the popup play
            // before it is hidden and the new grade is applied.
            AddExpValue.GetComponent<Animator>().SetTrigger("Play");
            yield return new WaitForSeconds(0.833f);
            AddExpValue.gameObject.SetActive(false);
            UpdateGrade(newGrade);
        }

        public virtual void SetIsBattle(bool isBattle)
        {
            isBattleRoom = isBattle;
            // These resets happen in both modes: the nickname row and host flag are hidden and the
            // head image is told to hide, whatever isBattle is.
            if (textNickname != null && autoHideNickNameRoot)
            {
                textNickname.transform.parent.gameObject.SetActive(false);
            }
            if (hostFlag != null)
            {
                hostFlag.gameObject.SetActive(false);
            }
            // The icon is swapped only when both sprites are assigned, otherwise the current one
            // stays.
            if (moneySign != null && spriteScoreIcon != null && spriteMoneyIcon != null)
            {
                moneySign.sprite = isBattle ? spriteScoreIcon : spriteMoneyIcon;
            }
            if (textScore != null)
            {
                textScore.text = isBattle ? scoreName : "";
            }
            if (textScoreNum != null)
            {
                textScoreNum.gameObject.SetActive(isBattle);
            }
            if (textScore != null)
            {
                textScore.gameObject.SetActive(isBattle);
            }
            if (goBattleSpliter != null)
            {
                goBattleSpliter.SetActive(isBattle);
            }
            if (goBattleHide != null)
            {
                goBattleHide.SetActive(!isBattle);
            }
            if (vHeadimage != null)
            {
                vHeadimage.Show(false);
            }
        }

        public virtual void UpdateReadyState(bool isReady)
        {
            // Outside battle mode a ready request is ignored but clearing still works: isReady
            // true with isBattleRoom false returns early, while false always hides an assigned
            // flag.
            if (readyFlag == null || (!isBattleRoom & isReady))
            {
                return;
            }
            readyFlag.SetActive(isReady);
        }
    }
}
