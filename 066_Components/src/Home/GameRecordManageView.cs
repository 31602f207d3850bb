/*
 * Drives the game record panel: three tabs of records (recent, collected, shared by others) whose
 * data comes from host callbacks in Model and is shown through a recycled scroll list. UpdateModel
 * decides whether to hide, fully show, or only refresh play permission, and a full show stores the
 * model, builds the scroll list once and selects a tab. Selecting a tab resets filter and sort as
 * configured, asks getDataCallback for records, builds filtered item models, sorts them and
 * numbers each by its position. Item actions call back into the host and, on success, patch the
 * cached lists by that position number. One confirm dialog is rewired for each delete or clear
 * request.
 */
using System;
using System.Collections.Generic;
using Components;
using Components.GameRecord;
using Components.QA;
using Components.UI;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Linq;

namespace Home
{
    public class GameRecordManageView : ModelingViewInTime<GameRecordManageView.Model>
    {
        /// <summary>
        /// Host-supplied callbacks and display settings; the view keeps the last fully shown
        /// instance and writes filterGames and sortType back into it as the user changes them.
        /// </summary>
        public class Model
        {
            public Action<GameRecordType, Action<GameRecordType, List<GameRecordData>>> getDataCallback;
            public Action<GameRecordType, Action<GameRecordType, bool>> deleteAllOfType;
            public Action<GameRecordType, GameRecordData> replayCallback;
            public Action<bool, GameRecordData, Action<bool>> praiseCallback;
            public Action<GameRecordData, Action<string, GameRecordData>> collectCallback;
            public Action<GameRecordData, Action<string, GameRecordData>> shareCallback;
            public Action<GameRecordType, GameRecordData, Action<bool>> deleteCallback;
            public Action<string, Action<bool>> searchCallback;
            public Action OnClickClose;
            public SortType sortType;
            public HashSet<string> filterGames;

            public bool CanPlayRecord;
            public ShowType ShowType = ShowType.Hide;
            public GameRecordType? ShowTab = null;
            public bool showCustomerService;
            public Func<GameRecordType, RecordItemOpConfig[], RecordItemOpConfig[]> mergeOpsConfigCallback;
        }
        
        /// <summary>
        /// Marker that dok looks for in the search box text to unwrap a pasted share code.
        /// </summary>
        const string MRecordCodeBeginStr = "#NORNERIO#home.replay.play#";
        
        public enum GameRecordType
        {
            NotCollected,
            Collected,
            PlayerShare
        }

        public enum ShowType
        {
            Hide,
            Show,
            UnChange
        }

        public enum SortType
        {
            ByTimeDesc,
            ByTimeAsc,
            ByScoreDesc,
            ByScoreAsc
        }

        [SerializeField] private GameObject m_ItemPrefab;
        [SerializeField] private Image[] m_TabBtnImages;
        [SerializeField] private TextVerticalGradientColor[] m_TabBtnTexts;
        [SerializeField] private Sprite[] m_TabBtnSprites;
        [SerializeField] private Color[] m_TabBtnColors;

        [SerializeField] private GameObject m_ClearAllBtnObj;

        [SerializeField] private RecordTitleView m_Title;
        [SerializeField] private ContactCustomerServiceView m_ServiceView;

        [SerializeField] private GameObject m_RecordCodeInputObj;
        [SerializeField] private Button m_SearchAndPlayBtn;

        [SerializeField] private GameObject m_TopMask;
        [SerializeField] private GameObject m_customerServiceEntry;

        [Tooltip("是否跨页面维持筛选状态")]
        [SerializeField] private bool m_KeepFilterStatusAcrossPages;
        [Tooltip("是否跨页面维持排序状态")]
        [SerializeField] private bool m_KeepSortStatusAcrossPages;

        private Model m_Model;
        /// <summary>
        /// Static, so the selected tab survives hiding and reopening and is reused whenever a model
        /// arrives with ShowTab null.
        /// </summary>
        private static GameRecordType m_CurSelectType;
        [SerializeField]  private ScrollRect m_SrollRect;
        [SerializeField] private RectTransform m_GridRectTrans;
        bool m_IsInitScrollView;
        TrickScrollList<GameRecordItemView,GameRecordItemView.Model> m_ItemViewList;

        /// <summary>
        /// Runs once per component; later full shows reuse the same scroll list and listeners, so
        /// listeners added here are never doubled.
        /// </summary>
        void InitScrollView()
        {
            if (m_IsInitScrollView) return;
            m_ItemViewList = new TrickScrollList<GameRecordItemView, GameRecordItemView.Model>();
            m_ItemViewList.Init(m_SrollRect, () => CreateResultItemView(m_ItemPrefab),
                (v, m, i) => 
                {
                    // The bind step stamps each item model with its row index before the item view
                    // redraws from it.
                    m.viewIndex = i;
                    v.Refresh(m);
                },
                new Vector2(m_SrollRect.viewport.rect.width, (m_ItemPrefab.transform as RectTransform).rect.height),
                UpdateContentSize,CacheCount);
            
            // Starts the list empty; real rows arrive once a tab's data callback answers.
            m_ItemViewList.RefreshData(null, true);
            m_ItemPrefab.SetActive(false);
            m_IsInitScrollView = true;
            
            // 筛选
            m_Title.Init(s =>
            {
                // A sort change from the title bar re-sorts whichever tab list is current and
                // redraws it.
                Resort(s, CurrentListModel);
            }, ReFilter);
            m_SearchInput.onValueChanged.AddListener(str =>
            {
                // Restores the normal color once the user edits, after OnClickSearch painted a
                // failed search message red.
                m_SearchInput.textComponent.color = Color.white;
            });
            m_SearchInput.onEndEdit.AddListener(
                str =>
                {
                    // Each finished edit goes through dok, so a pasted wrapped code is reduced to
                    // its inner part before a search.
                    dok(str);
                });
        }

        /// <summary>
        /// Strips the share code wrapper, for example "#NORNERIO#home.replay.play#ABC#" becomes "ABC".
        /// Length is the input length minus the prefix minus one for the trailing '#'.
        /// </summary>
        void dok(string str)
        {
            // If the marker or the trailing '#' is missing, or nothing lies between them, the text
            // is left as typed.
            if (str.Contains(MRecordCodeBeginStr))
            {
                int startIndex = MRecordCodeBeginStr.Length;
                int length = str.Length - MRecordCodeBeginStr.Length - 1;
                if (length > 0)
                {
                    if (str.EndsWith("#"))
                    {
                        m_SearchInput.text = str.Substring(startIndex, length);
                    }
                }
            }
        }

        private void UpdateContentSize(RectTransform rt,Vector2 size)
        {
            rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,size.y);
        }

        GameRecordItemView CreateResultItemView(GameObject prefab)
        {
            return GameObject.Instantiate<GameObject>(prefab).GetComponent<GameRecordItemView>();
        }
        
        /// <summary>
        /// Three modes: Hide closes the panel; UnChange only touches play permission on an already
        /// open panel; Show adopts the new model and rebuilds the current tab.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (model.ShowType == ShowType.Hide)
            {
                Hide();
                return;
            }

            if (model.ShowType == ShowType.UnChange)
            {
                if (!gameObject.activeSelf)
                {
                    return;
                }

                // Also skips UnChange when no full show has stored a model yet, since ShowWhichTab
                // reads m_Model.
                if (m_Model == null)
                {
                    return;
                }

                m_Model.CanPlayRecord = model.CanPlayRecord; // UnChange时仅刷新是否可播放口令码
                // Refetches the current tab so every item model picks up the new play permission.
                ShowWhichTab(m_CurSelectType, model.CanPlayRecord);
                return;
            }
            
            // Stored before any tab work, because ShowWhichTab, UpdateTabData and
            // MakeItemViewModel all read m_Model.
            m_Model = model;
            m_TopMask.SetActive(false);
            m_customerServiceEntry.SetActive(model.showCustomerService);
            
            InitScrollView();
            
            gameObject.SetActive(true);
            // An explicit ShowTab wins; otherwise the previously selected tab is shown again.
            SetTabBtnSelect(model.ShowTab ?? m_CurSelectType, model.CanPlayRecord);
            OnShow.Invoke();
        }

        /// <summary>
        /// Per-tab item operation settings and out counts; UpdateTabData hands the matching pair to
        /// MakeItemViewModel.
        /// </summary>
        [SerializeField] private RecordItemOpConfig[] m_latestOpsConfigs;
        [SerializeField] private int m_latestOpsOutCount;
        [SerializeField] private RecordItemOpConfig[] m_collectedOpsConfigs;
        [SerializeField] private int m_collectedOpsOutCount;
        [SerializeField] private RecordItemOpConfig[] m_sharedOpsConfigs;
        [SerializeField] private int m_sharedOpsOutCount;

        /// <summary>
        /// Cached item models per tab, replaced on each fetch and patched in place by ChangeView;
        /// each item's order field matches its index here.
        /// </summary>
        List<GameRecordItemView.Model> m_NotCollectModelList = new List<GameRecordItemView.Model>();
        List<GameRecordItemView.Model> m_CollectModelList = new List<GameRecordItemView.Model>();
        List<GameRecordItemView.Model> m_PlayerShareModelList = new List<GameRecordItemView.Model>();

        private List<GameRecordItemView.Model> CurrentListModel
        {
            get
            {
                switch (m_CurSelectType)
                {
                    case GameRecordType.NotCollected: return m_NotCollectModelList;
                    case GameRecordType.Collected: return m_CollectModelList;
                    case GameRecordType.PlayerShare: return m_PlayerShareModelList;
                    // Unreachable for the three declared tab values; callers that read Count
                    // assume a list comes back.
                    default: return null;
                }
            }
        }

        /// <summary>
        /// A filter change from the title bar refetches the current tab without rebuilding the
        /// filter choices, so the user's picks stay in place.
        /// </summary>
        private void ReFilter(HashSet<string> gameIDs)
        {
            m_Model.filterGames = gameIDs;
            UpdateTabData(m_CurSelectType, m_Model.CanPlayRecord, false);
        }
        
        void Resort(SortType sortType, List<GameRecordItemView.Model> list)
        {
            m_Model.sortType = sortType;
            m_Title.UpdateSort(sortType, true);
            // With a null list only the stored sort and title state change and the scroll list is
            // left as it is.
            if (list != null)
            {
                ApplySort(list);
                Show(list);
            }
        }
        
        [SerializeField] private UnityEngine.Events.UnityEvent OnShow;
        [SerializeField] private UnityEngine.Events.UnityEvent OnHide ;
        
        private void SetTabBtnSelect(GameRecordType type, bool canPlayRecord)
        {
            m_CurSelectType = type;

            // Tab widgets are indexed by the enum value, so m_TabBtnImages, m_TabBtnTexts and the
            // sprite array follow the order NotCollected, Collected, PlayerShare.
            for (int i = 0; i < m_TabBtnImages.Length; i++)
            {
                // Sprite 0 marks the selected tab and sprite 1 the others; colors 0 and 1 are the
                // selected text gradient, and colors 2 and 3 the unselected one.
                m_TabBtnImages[i].sprite = m_TabBtnSprites[i == (int) type ? 0 : 1];

                if (i == (int) type)
                {
                    m_TabBtnTexts[i].colorTop = m_TabBtnColors[0];
                    m_TabBtnTexts[i].colorBottom = m_TabBtnColors[1];
                    m_TabBtnTexts[i].GetComponent<Shadow>().effectColor = m_TabBtnColors[1];
                }
                else
                {
                    m_TabBtnTexts[i].colorTop = m_TabBtnColors[2];
                    m_TabBtnTexts[i].colorBottom = m_TabBtnColors[3];
                    m_TabBtnTexts[i].GetComponent<Shadow>().effectColor = m_TabBtnColors[2];
                }
            }
            ShowWhichTab(type, canPlayRecord);
        }

        private void ShowWhichTab(GameRecordType type, bool canPlayRecord)
        {
            // The share code input only appears on the PlayerShare tab.
            m_RecordCodeInputObj.SetActive(type == GameRecordType.PlayerShare);
            m_SearchAndPlayBtn.interactable = canPlayRecord;

            // Unless the inspector flags say to keep them, switching tabs drops the game filter
            // (null means show all) and returns to newest first.
            if (!m_KeepFilterStatusAcrossPages) m_Model.filterGames = null;
            if (!m_KeepSortStatusAcrossPages) m_Model.sortType = SortType.ByTimeDesc;
            UpdateTabData(type, canPlayRecord);

            // The count and first item read here reflect what UpdateTabData has stored by this
            // point, which includes the new data only if getDataCallback answers before returning.
            var dataList = CurrentListModel;
            // Sorting is only offered with at least two records; the clear button needs one.
            m_Title.UpdateSort(m_Model.sortType, dataList.Count > 1);

            var showClearBtn = dataList.Count > 0;

            m_ClearAllBtnObj.SetActive(showClearBtn);

            var first = dataList.FirstOrDefault();
            // The title uses the first item's operation settings; an empty tab passes null, 0 and
            // false.
            m_Title.UpdateTitle(first?.opsConfig, first?.outOpsCount ?? 0, first?.showUsername ?? false);
        }

        private void UpdateTabData(GameRecordType type, bool canPlayRecord, bool updateFilterView = true)
        {
            if (m_Model.getDataCallback != null)
            {
                m_Model.getDataCallback.Invoke(type, (recordType, dataList) =>
                {
                    // Answers for a tab the user has since left are dropped, so a slow fetch
                    // cannot overwrite the tab now on screen.
                    if (m_CurSelectType == recordType)
                    {
                        List<GameRecordItemView.Model> itemModelList = null;
                        // && binds tighter than ||: shared records always show names, collected
                        // ones only when more than one user appears; for example users A, A, B
                        // form two groups, so names are shown.
                        bool showUsername = recordType == GameRecordType.PlayerShare ||
                                            recordType == GameRecordType.Collected &&
                                            dataList.GroupBy(i => i.Header.UserName).Count() > 1;
                        switch (type)
                        {
                            case GameRecordType.NotCollected:
                                itemModelList = MakeItemViewModel(type, ref m_NotCollectModelList,m_latestOpsConfigs, m_latestOpsOutCount, dataList, canPlayRecord, showUsername);
                                break;
                            case GameRecordType.Collected:
                                itemModelList = MakeItemViewModel(type, ref m_CollectModelList, m_collectedOpsConfigs, m_collectedOpsOutCount, dataList, canPlayRecord, showUsername);
                                break;
                            case GameRecordType.PlayerShare:
                                itemModelList = MakeItemViewModel(type, ref m_PlayerShareModelList, m_sharedOpsConfigs, m_sharedOpsOutCount, dataList, canPlayRecord, showUsername);
                                break;
                        }

                        if (updateFilterView)
                        {
                            // Filter choices are rebuilt from the full unfiltered data, while the
                            // list below holds only items that passed the filter.
                            m_Title.UpdateFilter(dataList, m_Model.filterGames);
                        }
                        // Sorting also assigns each item's order, which ChangeView later uses as
                        // its index for removal.
                        Resort(m_Model.sortType, itemModelList);
                    }
                });
            }

        }

        /// <summary>
        /// Clears and refills the given tab cache so the field itself stays the cached list, and
        /// returns it; mergeOpsConfigCallback is called for each kept record without a null check,
        /// so it must be set whenever records arrive.
        /// </summary>
        private List<GameRecordItemView.Model> MakeItemViewModel(GameRecordType type, ref List<GameRecordItemView.Model> itemModelList, RecordItemOpConfig[] opsConfigs, int outOpsCount, List<GameRecordData> dataList, bool canPlayRecord, bool showUsername)
        {
            if (itemModelList == null)
            {
                itemModelList = new List<GameRecordItemView.Model>();
            }
            else
            {
                itemModelList.Clear();
            }

            var filter = m_Model.filterGames;
            for (int i = 0; i < dataList.Count; i++)
            {
                // A null or empty filter keeps every record; otherwise only records whose GameName
                // is in the set are kept.
                if (filter != null && filter.Count > 0 && !filter.Contains(dataList[i].GameName))
                {
                    continue;
                }

                var model = new GameRecordItemView.Model
                {
                    collectCallback = m_Model.collectCallback,
                    shareCallback = m_Model.shareCallback,
                    praiseCallback = Praise,
                    deleteCallback = DeleteGameRecord,
                    recordInfo = dataList[i],
                    recordType = type,
                    replayCallback = OnReplay,
                    changeAction = ChangeView,
                    IsPlayBtnEnabled = canPlayRecord,
                    opsConfig = m_Model.mergeOpsConfigCallback(type, opsConfigs),
                    outOpsCount = outOpsCount,
                    showUsername = showUsername
                };
                itemModelList.Add(model);
            }

            return itemModelList;
        }

        void OnReplay(GameRecordType type, GameRecordData recordInfo)
        {
            m_Model.replayCallback(type, recordInfo);
        }

        /// <summary>
        /// Only a successful answer changes state; on failure the item is left as it was.
        /// </summary>
        void Praise(GameRecordType recordType, bool isCancel, GameRecordData record )
        {
            if (m_Model.praiseCallback != null)
            {
                m_Model.praiseCallback(isCancel,record,  isSuccess =>
                {
                    if (!isSuccess) return;
                    
                    ChangePraiseState(recordType, record.ID);
                });
            }
        }

        void ChangePraiseState(GameRecordType recordType, string recordId)
        {
            // Only the Collected and PlayerShare caches are redrawn after a praise; NotCollected
            // items are left unchanged.
            if (recordType == GameRecordType.Collected)
            {
                UpdatePraiseDataAndShow(ref m_CollectModelList, recordId);
            }
            else if (recordType == GameRecordType.PlayerShare)
            {
                UpdatePraiseDataAndShow(ref m_PlayerShareModelList, recordId);
            }
        }

        void UpdatePraiseDataAndShow(ref List<GameRecordItemView.Model> itemModelList, string recordId)
        {
            for (int i = 0; i < itemModelList.Count; i++)
            {
                // A match redraws the whole cached list from the item models it already holds.
                if (itemModelList[i].recordInfo.ID.Equals(recordId))
                {
                    m_ItemViewList.RefreshData(itemModelList, true);
                }
            }
        }

        /// <summary>
        /// Anchored Y that Show restores on the grid after every redraw.
        /// </summary>
        [SerializeField] private float m_GridInitPosY = 372.2f;
        
        void ApplySort(List<GameRecordItemView.Model> itemModelList)
        {
            itemModelList.Sort(
                (x, y) =>
                {
                    // The sort type is read from the model on each comparison; negating CompareTo
                    // turns ascending into descending, and ByTimeDesc falls to the default case.
                    switch (m_Model.sortType)
                    {
                        case SortType.ByScoreAsc:
                            return x.recordInfo.Score.CompareTo(y.recordInfo.Score);
                        case SortType.ByScoreDesc:
                            return -x.recordInfo.Score.CompareTo(y.recordInfo.Score);
                        case SortType.ByTimeAsc:
                            return x.recordInfo.SaveTime.CompareTo(y.recordInfo.SaveTime);
                        default:
                            return -x.recordInfo.SaveTime.CompareTo(y.recordInfo.SaveTime);
                    }
                });

            // After sorting, order equals the list index, the invariant ChangeView depends on.
            for (int i = 0; i < itemModelList.Count; i++)
            {
                itemModelList[i].order = i;
            }
        }

        void Show(List<GameRecordItemView.Model> itemModelList)
        {
            m_ItemViewList.RefreshData(itemModelList, true);
            var trans = m_GridRectTrans;
            Vector2 pos = trans.anchoredPosition;
            // Resetting the grid's Y brings each freshly sorted or filtered list back to its
            // starting scroll position.
            trans.anchoredPosition = new Vector2(pos.x, m_GridInitPosY);
        }

        void ChangeView(GameRecordType type, GameRecordItemView.GameRecordAction actionType,
            GameRecordItemView.Model itemModel)
        {
            // For recent records only Collect removes the row; for the other two tabs only Delete
            // does, and any other action leaves the list as is.
            if (type == GameRecordType.NotCollected)
            {
                if (actionType == GameRecordItemView.GameRecordAction.Collect)
                {
                    // Removes by the item's order, then shifts later items down by one to keep
                    // order equal to index; for example removing order 2 from five items turns the
                    // old orders 3 and 4 into 2 and 3.
                    m_NotCollectModelList.RemoveAt(itemModel.order);
                    if (m_NotCollectModelList.Count > itemModel.order)
                    {
                        for (int i = itemModel.order; i < m_NotCollectModelList.Count; i++)
                        {
                            m_NotCollectModelList[i].order -= 1;
                        }
                    }

                    m_ItemViewList.RefreshData(m_NotCollectModelList, true);
                }
            }
            else if (type == GameRecordType.Collected)
            {
                if (actionType == GameRecordItemView.GameRecordAction.Delete)
                {
                    m_CollectModelList.RemoveAt(itemModel.order);
                    if (m_CollectModelList.Count > itemModel.order)
                    {
                        for (int i = itemModel.order; i < m_CollectModelList.Count; i++)
                        {
                            m_CollectModelList[i].order -= 1;
                        }
                    }

                    m_ItemViewList.RefreshData(m_CollectModelList, true);
                }
            }
            else
            {
                if (actionType == GameRecordItemView.GameRecordAction.Delete)
                {
                    m_PlayerShareModelList.RemoveAt(itemModel.order);
                    if (m_PlayerShareModelList.Count > itemModel.order)
                    {
                        for (int i = itemModel.order; i < m_PlayerShareModelList.Count; i++)
                        {
                            m_PlayerShareModelList[i].order -= 1;
                        }
                    }

                    m_ItemViewList.RefreshData(m_PlayerShareModelList, true);
                }
            }
        }

        [SerializeField] private InputField m_SearchInput;

        /// <summary>
        /// An empty box sends nothing; a failed search replaces the text with an error message in
        /// red, which the onValueChanged listener turns white again once edited.
        /// </summary>
        public void OnClickSearch()
        {
            GA.Report(GADesigns.GameRecord_ClickSearch);
            if (string.IsNullOrEmpty(m_SearchInput.text)) return;

            if (m_Model.searchCallback != null)
            {
                m_Model.searchCallback(m_SearchInput.text, isSuccess =>
                {
                    if (!isSuccess)
                    {
                        m_SearchInput.text = "口令码有误，请输入正确的口令码";
                        m_SearchInput.textComponent.color = Color.red;
                    }
                });
            }
        }

        public void OnClickNotCollectedTab()
        {
            SetTabBtnSelect(GameRecordType.NotCollected, m_Model.CanPlayRecord);
        }

        public void OnClickCollectedTab()
        {
            SetTabBtnSelect(GameRecordType.Collected, m_Model.CanPlayRecord);
        }

        public void OnClickPlayerShareTab()
        {
            SetTabBtnSelect(GameRecordType.PlayerShare, m_Model.CanPlayRecord);
        }

        /// <summary>
        /// Has no body, so a button wired here does nothing.
        /// </summary>
        public void OnClickGetPlayerRecord()
        {
        }

        public void OnClickReturn()
        {
            Hide();
        }

        /// <summary>
        /// Closes the dialog parts first, then raises OnHide and finally the host's close callback;
        /// the null-conditional lets this run before any model was stored.
        /// </summary>
        void Hide()
        {
            m_TopMask.SetActive(false);
            m_ServiceView.Close();
            this.gameObject.SetActive(false);
            OnHide.Invoke();
            m_Model?.OnClickClose?.Invoke();
        }

        const string MChatGuideUrl = "http://pay.support-chat.example/?platform=mobile";
        
        /// <summary>
        /// Asks for a chat address and opens it; a failure shows a server error tip and logs the
        /// exception, and AddTo ties the subscription to this component's lifetime.
        /// </summary>
        public void OnClickContactCustomerService()
        {
            GA.Report(GADesigns.GameRecord_ContactCustomerService);
            QAWebComm.GetChatUrl(MChatGuideUrl)
               .Subscribe(Application.OpenURL, (err) =>
                {
                    MessageBox.BadServerRespTips();
                    DebugWrapper.LogExceptionWithExtraMessage(err, "获取联系客服url失败");
                })
                .AddTo(this);
        }

        [SerializeField] private GameObject m_DeleteAskDlgObj;
        [SerializeField] private Button m_DeleteAskDlgCancelBtn;
        [SerializeField] private Button m_DeleteAskDlgConfirmBtn;
        [SerializeField] private Text m_DeleteAskDlgTipsText;

        /// <summary>
        /// Delete flow: dialog, then Delete_Confirm on confirm, then the host's deleteCallback,
        /// then ChangeView on success.
        /// </summary>
        void DeleteGameRecord(GameRecordItemView.Model itemModel)
        {
            ShowDeleteAskDlgDeleteCollete("确定删除该局录像？", Delete_Confirm, itemModel);
        }

        void ShowDeleteAskDlgDeleteCollete(string tips, Action<GameRecordItemView.Model> confirmCallback,
            GameRecordItemView.Model itemModel)
        {
            // Must run before the AddListener below, because ShowDeleteAskDlg clears the confirm
            // button's old listeners.
            ShowDeleteAskDlg(tips);
            m_DeleteAskDlgConfirmBtn.onClick.AddListener(() =>
            {
                if (confirmCallback != null)
                {
                    confirmCallback(itemModel);
                }
            });
        }

        void Delete_Confirm(GameRecordItemView.Model itemModel)
        {
            GA.Report(GADesigns.GameRecord_ConfirmDeleteCollect);
            if (m_Model.deleteCallback != null)
            {
                m_Model.deleteCallback(itemModel.recordType, itemModel.recordInfo, isSuccess =>
                {
                    // The dialog closes only on success; on failure it stays open behind the error
                    // message so the user can retry or cancel.
                    if (isSuccess)
                    {
                        m_DeleteAskDlgObj.SetActive(false);
                        ChangeView(itemModel.recordType, GameRecordItemView.GameRecordAction.Delete, itemModel);
                    }
                    else
                    {
                        MessageBox.ShowMessage("删除异常");
                    }
                });
            }
        }

        /// <summary>
        /// Clears whichever tab is selected, not only recent records; an empty tab opens no dialog.
        /// </summary>
        public void OnClickClearAllNotCollect()
        {
            if (CurrentListModel.Count < 1)
            {
                return;
            }
            GA.Report(GADesigns.GameRecord_ClickClearBtn);
            
            // Any value outside the three tabs throws instead of showing a dialog with no title.
            var title = m_CurSelectType switch
            {
                GameRecordType.NotCollected => "最近牌局记录",
                GameRecordType.Collected => "收藏录像列表",
                GameRecordType.PlayerShare => "他人分享录像",
                _ => throw new ArgumentException($"未处理的牌局类型 {m_CurSelectType}")
            };
            ShowDeleteAskDlgDeleteAll("确定要清空" + title + "吗？", ConfirmDeleteAllCurrentList);
        }
        
        void ConfirmDeleteAllCurrentList()
        {
            GA.Report(GADesigns.GameRecord_ConfirmClear);
            // The dialog closes before the host answers, so a failure is shown as a separate
            // message.
            m_DeleteAskDlgObj.SetActive(false);

            if (m_Model.deleteAllOfType != null)
            {
                m_Model.deleteAllOfType.Invoke(m_CurSelectType, (type, succ) =>
                {
                    if (succ)
                    {
                        // Refreshes only if the cleared tab is still on screen; ShowWhichTab
                        // refetches its data and updates the clear button and title.
                        if (type == m_CurSelectType)
                        {
                            // 下面方法会重新获取数据，并且显示在界面上  该方法已经处理好 正在查看的标签页
                            ShowWhichTab(type, m_Model.CanPlayRecord);
                        }
                    }
                    else
                    {
                        MessageBox.ShowMessage("清空所有记录失败");
                    }
                });
            }
        }
        
        void ShowDeleteAskDlgDeleteAll(string tips, Action confirmCallback)
        {
            ShowDeleteAskDlg(tips);
            m_DeleteAskDlgConfirmBtn.onClick.AddListener(() =>
            {
                if (confirmCallback != null)
                {
                    confirmCallback();
                }
            });
        }

        /// <summary>
        /// Rewires both buttons each time so handlers from an earlier request never fire; callers
        /// add their confirm handler after this returns.
        /// </summary>
        void ShowDeleteAskDlg(string tips)
        {
            m_DeleteAskDlgObj.SetActive(true);
            m_DeleteAskDlgTipsText.text = tips;
            m_DeleteAskDlgCancelBtn.onClick.RemoveAllListeners();
            m_DeleteAskDlgCancelBtn.onClick.AddListener(() => { m_DeleteAskDlgObj.SetActive(false); });
            m_DeleteAskDlgConfirmBtn.onClick.RemoveAllListeners();
        }
        
        /// <summary>
        /// Passed to the scroll list's Init in InitScrollView.
        /// </summary>
        [SerializeField]
        private int CacheCount = 8;
    }
}
