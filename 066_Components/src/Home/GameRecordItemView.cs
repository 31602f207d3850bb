/*
 * Renders one saved game record as a list row and forwards the row's button actions to callbacks
 * supplied by the owner. Refresh takes a Model and stores it before the Show helpers run, because
 * they read the stored model rather than their arguments. The row fills in the logo, name, score,
 * time, like count, style flags and the ops strip. The click handlers hand the record to the
 * Model's callbacks. Share and collect also receive an updated record back through a completion
 * callback. One static field is shared across all rows so that at most one "all styles" popup
 * stays open.
 */
using System.Linq;
using BestHTTP.Decompression.Zlib;
using BestHTTP.WebSocket;
using Components.GameRecord;
using Components.User;
using Components.UI;
using System;
using UnityEngine;
using UnityEngine.UI;
using Components;
using DG.Tweening;
using DG.Tweening.Core.Easing;
using Nornerio.Protocol;
using LitJson;
using UnityEngine.Assertions;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;
using ViewComponents.Runtime.Script.Ext;
using AppIntegrated;
using clojure.lang;
using Nornerio.ClojureTool;
using TMPro;
using UnityEngine.U2D;
/// <summary>
/// 历史记录/收藏管理界面中的一条记录项。
/// </summary>
namespace Home
{
    public class GameRecordItemView : MonoBehaviour
    {
        [SerializeField]
        private Image m_GameLogoImage = default;
        [SerializeField]
        private SpriteAtlas m_LogoAtlas = default;
        [SerializeField]
        private TMP_Text m_GameNameText = default;
        [SerializeField]
        private Text m_PlayerNameText = default;
        [SerializeField]
        private Text m_WinValueText = default;
        [SerializeField]
        private Color[] m_WinValueColors = default;
        [SerializeField]
        private int[] m_WinValueSizes = default;
        [SerializeField]
        private Text m_TimeText = default;
        [SerializeField]
        private Image m_PraiseImage = default;
        [SerializeField]
        private Sprite[] m_PraiseSprites = default;
        [SerializeField]
        private Text m_PraiseCountText = default;
        [SerializeField]
        private Button m_PlayBtn = default;
        [SerializeField]
        private RectTransform m_StarTrans = default;
        [SerializeField]
        private Image m_StarImage = default;
        [SerializeField]
        private RectTransform m_StarSourceParentTrans = default;
        [SerializeField]
        private RectTransform m_StarTargetParentTrans = default;
        [SerializeField]
        private GameObject m_TopMask = default;
        [SerializeField]
        private GameObject m_StylesRoot = default;
        [SerializeField]
        private FlagView[] m_StyleFlags = default;
        [SerializeField]
        private UIHoverCapture m_MoreStylesBtn = default;
        [SerializeField]
        private GameObject m_MoreStylesTips = default;
        [SerializeField]
        private GameObject m_AllStylesRoot = default;
        [SerializeField]
        private FlagView[] m_AllStyleFlags = default;
        [SerializeField]
        private GameObject m_bigWinFlag = default;
        
        [SerializeField]
        private GameRecordItemOps m_ops = default;

        /// <summary>
        /// Set on each Refresh; every click handler reads it, so they assume Refresh has run at
        /// least once.
        /// </summary>
        private Model m_Model;
        /// <summary>
        /// Holds the pending alias lookup for the shown username, so a reused row can cancel it
        /// before showing another record's name.
        /// </summary>
        private IDisposable _updateAliasTask;

        private float m_IconFlyTime = 0.6f;
        private float m_ShowIconTime = 0.3f;
        
        //全部属性的容器，所有条目共用一个
        private static GameObject s_ShowingAllStylesRoot = null;
        
        /// <summary>
        /// m_Model must be assigned first, because ShowPlayerName, ShowWinValue and ShowPraiseCount
        /// read the stored model and not the parameter.
        /// </summary>
        public void Refresh(Model model)
        {
            m_Model = model;
            ShowGameAndServer(model);
            ShowPlayerName();
            var isBigWin = model.recordInfo.IsBigWin;
            ShowWinValue(isBigWin);
            m_bigWinFlag.SetActive(isBigWin);
            m_TimeText.text = model.recordInfo.SaveTime.ToString("yyyy/MM/dd HH:mm");
            ShowPraiseCount();
            m_PlayBtn.interactable = model.IsPlayBtnEnabled;
            ShowStyles(model);

            // OpenHyperlink is passed as the ops handler, so every link opened from this row
            // carries this row's record code and game id.
            m_ops.Init(model.opsConfig, OpenHyperlink, model.outOpsCount);
        }
        
        void OpenHyperlink(object hyperlink)
        {
            var raw = HyperlinkContext.MapHyperlink(hyperlink, AttachRecordInfo);
            
            HyperlinkContext.OpenHyperlinks(raw);
        }
        
        /// <summary>
        /// assoc on a persistent map returns a new map, so each result is reassigned. The input map
        /// is left as it was. Both keys use the "record" namespace.
        /// </summary>
        IPersistentMap AttachRecordInfo(IPersistentMap raw)
        {
            var recordCodeKeyword = Clj.Keyword("record", "record-code");
            var gameIdKeyword = Clj.Keyword("record", "game-id");
            
            var m = raw.assoc(recordCodeKeyword, m_Model.recordInfo.ID);
            m = m.assoc(gameIdKeyword, m_Model.recordInfo.NewGameId);

            return m;
        }
        
        /// <summary>
        /// The "all styles" popup is hidden on every refresh, so a reused row never shows a popup
        /// left over from its previous record.
        /// </summary>
        private void ShowStyles(Model model)
        {
            var styles = model.recordInfo.StylesExceptBigWin;
            if (styles != null && styles.Length > 0)
            {
                ShowLimitedStyles(styles, m_StylesRoot, m_StyleFlags);

                //风格条目超过限制时，检查是否出现全部风格按钮
                var showMoreStyles = styles.Length > m_StyleFlags.Length;
                m_MoreStylesBtn.gameObject.SetActive(showMoreStyles);
                if (showMoreStyles)
                {
                    // The popup opens on hover enter, not on click. SetListener is used so that
                    // refreshing the row with other styles does not stack handlers.
                    m_MoreStylesBtn.EnterEvent.SetListener(() => OnShowAllStyles(styles));
                }
                m_MoreStylesTips.SetActive(showMoreStyles);
            }
            else
            {
                m_StylesRoot.SetActive(false);
                m_MoreStylesBtn.gameObject.SetActive(false);
            }
            m_AllStylesRoot.SetActive(false);
        }

        /// <summary>
        /// Fills the first views with style texts and hides the rest. For example, with 5 styles
        /// and 3 views, views 0–2 show styles 0–2. With 2 styles and 3 views, view 2 is hidden.
        /// </summary>
        private void ShowLimitedStyles(RecordStyle[] styles, GameObject root, FlagView[] styleViews)
        {
            root.SetActive(true);
            var count = Math.Min(styles.Length, styleViews.Length);
            for (int i = 0; i < count; ++i)
            {
                styleViews[i].Show(styles[i].Text, true);
            }

            for (int i = count; i < styleViews.Length; ++i)
            {
                styleViews[i].Show(false);
            }
        }

        private void ShowGameAndServer(Model model)
        {
            m_GameLogoImage.sprite = m_LogoAtlas.GetSprite(model.recordInfo.GameSign);
            var serverName = model.recordInfo.ServerName;
            // A null or empty server name falls back to the header's Multiply value followed by
            // "场".
            if (serverName is { Length: > 0 })
            {
                m_GameNameText.text = serverName;
            }
            else
            {
                m_GameNameText.text = $"{model.recordInfo.Header.Multiply}场";
            }
        }

        private void ShowPlayerName()
        {
            // The previous lookup is disposed first, so a late result for an earlier record cannot
            // overwrite this row's name.
            _updateAliasTask?.Dispose();
            
            if (m_Model.showUsername)
            {
                m_PlayerNameText.transform.parent.gameObject.SetActive(true);
                
                var username = m_Model.recordInfo.UserName;
                // The raw username is shown at once. UpdateAsAliasAndUsername may later call
                // SetNameText again with the replacement text.
                SetNameText(username);
                _updateAliasTask = UserCtrler.UpdateAsAliasAndUsername(username, SetNameText);
            }
            else
            {
                m_PlayerNameText.transform.parent.gameObject.SetActive(false);
            }
        }

        private void SetNameText(string userName)
        {
            m_PlayerNameText.text = userName;
        }
        
        /// <summary>
        /// A score of 0 counts as positive. For example, a non-big-win score of -20 shows "-20"
        /// with colour index 2 and size index 1. A score of 0 shows "+0" with colour index 1. A big
        /// win always uses index 0 for both, so the arrays need at least 3 colours and 2 sizes.
        /// </summary>
        private void ShowWinValue(bool isBigWin)
        {
            var isPositive = m_Model.recordInfo.Score >= 0;
            var prefix = isPositive ? "+" : "";
            m_WinValueText.text = prefix + m_Model.recordInfo.Score.ToString();
            var colorIndex = isBigWin ? 0 : (isPositive ? 1 : 2);
            m_WinValueText.color = m_WinValueColors[colorIndex];
            var sizeIndex = isBigWin ? 0 : 1;
            m_WinValueText.resizeTextMaxSize = m_WinValueSizes[sizeIndex];
        }

        private void ShowPraiseCount()
        {
            if (m_Model.recordType == GameRecordManageView.GameRecordType.NotCollected)
            {
                //历史对局没有点赞操作
                m_PraiseCountText.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                m_PraiseCountText.transform.parent.gameObject.SetActive(true);
                m_PraiseCountText.text = m_Model.recordInfo.LikeCount.ToString();
                // Sprite index 1 is the liked state and index 0 the unliked state.
                m_PraiseImage.sprite = m_PraiseSprites[m_Model.recordInfo.ILoveIt ? 1 : 0];
            }
        }

        public void OnClickPraise()
        {
            GA.Report(GADesigns.GameRecord_Praise);
            // The current like state is passed along, so the receiver can decide whether to like
            // or unlike.
            m_Model.praiseCallback?.Invoke(m_Model.recordType, m_Model.recordInfo.ILoveIt, m_Model.recordInfo);
        }

        public void OnClickShare()
        {
            GA.Report(GADesigns.GameRecord_Share);
            m_Model.shareCallback?.Invoke(m_Model.recordInfo, (err, newRecordInfo) =>
            {
                if (err == null)
                {
                    // On success only the stored record is replaced. The row is not redrawn until
                    // the next Refresh.
                    m_Model.recordInfo = newRecordInfo;
                }
                else
                {
                    MessageBox.ShowMessage("分享失败。" + err);
                }
            });
        }

        public void OnClickPlay()
        {
            GA.Report(GADesigns.GameRecord_Play);
            m_Model.replayCallback?.Invoke(m_Model.recordType, m_Model.recordInfo);
        }

        public void OnClickCollect()
        {
            GA.Report(GADesigns.GameRecord_ClickCollectBtn);
            if (m_Model.collectCallback != null)
            {
                // The mask stays up for the whole request and, on success, for the star animation.
                // It comes down only in the final animation callback or on error.
                m_TopMask.SetActive(true);
                m_Model.collectCallback(m_Model.recordInfo, (err, newRecordInfo) =>
                {
                    if (err == null)
                    {
                        ShowStarFly(() =>
                        {
                            // The new record is stored and reported only when a changeAction
                            // exists. In both cases the mask is removed.
                            if (m_Model.changeAction != null)
                            {
                                m_Model.recordInfo = newRecordInfo;
                                m_Model.changeAction(m_Model.recordType, GameRecordAction.Collect, m_Model);
                            }

                            m_TopMask.SetActive(false);
                        });
                    }
                    else
                    {
                        MessageBox.ShowMessage("收藏失败。" + err);
                        m_TopMask.SetActive(false);
                    }
                });
            }
        }

        /// <summary>
        /// The star starts under the source parent at 0.1 scale and zero alpha. It grows to full
        /// size and fades in over m_ShowIconTime (0.3s), then holds for 0.1s with a same-scale
        /// tween. It then moves to the target parent's anchor while shrinking to 0.7 over
        /// m_IconFlyTime (0.6s), about 1.0s in total, before hiding and invoking the callback.
        /// </summary>
        void ShowStarFly(Action callback)
        {
            m_StarImage.gameObject.SetActive(true);
            m_StarTrans.SetParent(m_StarSourceParentTrans);
            m_StarTrans.anchoredPosition = Vector2.zero;
            m_StarTrans.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            var imageColor = m_StarImage.color;
            m_StarImage.color = new Color(imageColor.r, imageColor.g, imageColor.b, 0f);
        
            var showScale = Vector3.one;
            m_StarTrans.DOScale(showScale, m_ShowIconTime).OnComplete(
                () =>
                {
                    m_StarTrans.DOScale(showScale, 0.1f).OnComplete(
                        () =>
                        {
                            // SetParent without a second argument keeps the world position. The
                            // star therefore starts its flight where it was shown, and DOAnchorPos
                            // then moves it to the target's anchor (snapping to whole pixels).
                            m_StarTrans.SetParent(m_StarTargetParentTrans);
                            m_StarTrans.localScale = Vector3.one;
                            m_StarTrans.DOAnchorPos(Vector2.zero, m_IconFlyTime, true);
                            var endScale = new Vector3(0.7f, 0.7f, 0);
                            m_StarTrans.DOScale(endScale, m_IconFlyTime).OnComplete(
                                () =>
                                {
                                    m_StarImage.gameObject.SetActive(false);
                                    callback?.Invoke();
                                }).SetAutoKill();
                        }).SetAutoKill();
                }).SetAutoKill();

     
            // Runs alongside the first scale tween, so the fade-in and the grow-in take the same
            // m_ShowIconTime.
            m_StarImage.DOFade(1f, m_ShowIconTime).SetAutoKill();
        }



        public void OnClickDelete()
        {
            GA.Report(GADesigns.GameRecord_ClickDeleteCollectBtn);
            m_Model.deleteCallback?.Invoke(m_Model);
        }

        public void OnShowAllStyles(RecordStyle[] styles)
        {
            GA.Report(GADesigns.GameRecord_ClickStyles);
            // The root is static, so a popup opened by any row counts. If one is open, this call
            // only closes it and returns, even when it belongs to another row; a further call is
            // needed to open this row's popup.
            if (s_ShowingAllStylesRoot != null && s_ShowingAllStylesRoot.activeSelf)
            {
                //重复点击时，隐藏已弹起的全部风格
                s_ShowingAllStylesRoot.SetActive(false);
                s_ShowingAllStylesRoot = null;
                return;
            }

            s_ShowingAllStylesRoot = m_AllStylesRoot;
            ShowLimitedStyles(styles, m_AllStylesRoot, m_AllStyleFlags);
           
            //限制风格展示区位置
            //靠近上方的前3条或风格少于2条时向下弹出，其它向上弹出
            var goesDown = m_Model.viewIndex < 3 || styles.Length < 2;
            var root = m_AllStylesRoot.transform as RectTransform;
            // Going down, the popup's top-left corner is pinned to the parent's top-right corner.
            // Going up, its bottom-left corner is pinned to the parent's bottom-right corner.
            root.pivot = new Vector2(0f, goesDown ? 1 : 0);
            root.anchorMin = root.anchorMax = new Vector2(1f, goesDown ? 1 : 0);
        }

        /// <summary>
        /// Per-row data and callbacks built by the owner. A null callback makes the matching click
        /// do nothing, apart from the GA.Report call.
        /// </summary>
        public class Model
        {
            public GameRecordData recordInfo;
            public GameRecordManageView.GameRecordType recordType;
            public int order;
            /// <summary>
            /// Row position used only to choose whether the all-styles popup opens up or down.
            /// </summary>
            public int viewIndex;
            public Action<GameRecordManageView.GameRecordType, bool, GameRecordData> praiseCallback;
            public Action<GameRecordManageView.GameRecordType, GameRecordData> replayCallback;
            /// <summary>
            /// The inner action receives an error text (null on success) and the updated record.
            /// </summary>
            public Action<GameRecordData, Action<string, GameRecordData>> collectCallback; //string 错误提示
            public Action<GameRecordData, Action<string, GameRecordData>> shareCallback;
            public Action<Model> deleteCallback;
            public Action<GameRecordManageView.GameRecordType, GameRecordAction, Model> changeAction;
            public RecordItemOpConfig[] opsConfig;
            /// <summary>
            /// Passed unchanged to m_ops.Init together with opsConfig.
            /// </summary>
            public int outOpsCount;
            public bool showUsername;
            internal bool IsPlayBtnEnabled;
        }

        /// <summary>
        /// OnClickCollect reports Collect to changeAction.
        /// </summary>
        public enum GameRecordAction
        {
            None,
            Share,
            Collect,
            Delete,
        }
    }
}
