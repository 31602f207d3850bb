/*
 * Turns a Clojure vector of op maps into RecordItemOpConfig objects and draws them in a record
 * list. RecordItemOpConfig.ParseMatched builds the configs, RecordItemOpView.Show renders one
 * config as a button with optional icon, tip and label, and RecordTitleView draws the header. The
 * header holds the sort buttons, the game filter and the op column titles. RecordTitleView.Init
 * must run before the header's sort or filter callbacks can reach the caller, and every Update
 * call rebuilds only its own part of the header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.ClojureTool;
using clojure.lang;
using Components.Attributes;
using Components.UI;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Clojure;
using Nornerio.UI.Unity.Components;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace Home
{
    [Serializable]
    public class RecordItemOpConfig
    {
        public string Id;
        public bool Active;
        public HashSet<RecordManagerHyperlink.ViewId> Scope;
        public string Text, Tip;

        public object Icon;
        public int SortIndex;
        public object OnClick; // 应为一个 Hyperlink

        public RecordItemOpConfig(string id) { Id = id; }
        /// <summary>
        /// Keyword string forms begin with a colon, so Substring(1) drops that first character,
        /// turning ":delete" into "delete". A missing "active?" falls back to true and a missing
        /// "scope" leaves Scope null, while Icon and OnClick stay raw Clojure values for the view
        /// to interpret.
        /// </summary>
        static RecordItemOpConfig Parse(object data)
        {
            var id = ClojureObjectConverter.CastKeyword(data.Get(Clj.Keyword("id"))).ToString();
            var element = new RecordItemOpConfig(id.Substring(1, id.Length - 1))
            {
                Active = ClojureObjectConverter.CastBool(data.Get(Clj.Keyword("active?")), true),
                Scope = data.Get(Clj.Keyword("scope"))?.MapTo<HashSet<RecordManagerHyperlink.ViewId>>(),
                Text = ClojureObjectConverter.CastString(data.Get(Clj.Keyword("text")))
            };

            element.Tip = ClojureObjectConverter.CastString(data.Get(Clj.Keyword("tip")));
            element.Icon = data.Get(Clj.Keyword("icon"));
            element.SortIndex = ClojureObjectConverter.CastInt(data.Get(Clj.Keyword("sort-index")));
            element.OnClick = data.Get(Clj.Keyword("on-click"));
            return element;
        }

        /// <summary>
        /// Every vector element is parsed before the predicate sees it, so a malformed element
        /// throws even if it would be filtered out. A null predicate keeps all elements in vector
        /// order.
        /// </summary>
        public static List<RecordItemOpConfig> ParseMatched(object data, Func<RecordItemOpConfig, bool> predicate = null)
        {
            var vector = ClojureObjectConverter.CastVector(data);
            var list = new List<RecordItemOpConfig>(vector.count());
            for (var i = 0; i < vector.count(); i++)
            {
                var element = Parse(vector.nth(i));

                if (predicate == null || predicate(element))
                {
                    list.Add(element);
                }
            }

            return list;
        }
    }

    public class RecordItemOpView : MonoBehaviour
    {
        [SerializeField, AllowNone] Nornerio.UI.Unity.BasicViews.ImageView icon;
        [SerializeField] Button btn;
        [SerializeField] HoverTip tip;

        [SerializeField, AllowNone] TMP_Text text;

        public string bindId;

        [SerializeField] Vector2 btnDefaultPos;

        /// <summary>
        /// Clicking passes the raw OnClick value to onClickOp; when OnClick is null, no listener is
        /// set here.
        /// </summary>
        public void Show(RecordItemOpConfig config, Action<object> onClickOp, bool showBtnText)
        {
            gameObject.SetActive(true);

            var op = config.OnClick;
            if (op != null) btn.onClick.SetListener(() => onClickOp(op));

            if (tip != null && !string.IsNullOrEmpty(config.Tip))
            {
                tip.tipText = config.Tip;
                tip.enabled = true;
            }
            else tip.enabled = false;

            var iconData = config.Icon;
            if (iconData != null && icon != null)
            {
                // The icon rect is resized from the icon data before the image content is synced
                // into it.
                icon.image.rectTransform.UpdateRectTransform(iconData);
                AppIntegrated.UIContext.SyncerImage.Sync(iconData, icon);
                icon.image.raycastTarget = true;
            }

            if (text != null)
            {
                // With no label, the button is re-centred at zero; with a label but no icon, it
                // moves to btnDefaultPos to leave room for the text.
                if (!showBtnText || string.IsNullOrEmpty(config.Text))
                {
                    text.gameObject.SetActive(false);
                    btn.image.rectTransform.anchoredPosition = Vector2.zero;
                }
                else
                {
                    text.gameObject.SetActive(true);
                    text.text = config.Text;
                    if (icon == null) btn.image.rectTransform.anchoredPosition = btnDefaultPos;
                }
            }
        }
    }

    public class RecordTitleView : MonoBehaviour
    {
        [SerializeField] private Text m_PlayerNameText;
        [SerializeField] private Transform m_titleLineOpsRoot;
        [SerializeField] private FlagView m_WinScoreSortBtn, m_TimeSortBtn, m_GameFilterBtn;
        [SerializeField] private Sprite[] m_sortIconSprites;
        [SerializeField] private Color[] m_sortStatusColors;
        [SerializeField] private FilterView m_GameFilterView;
        [SerializeField] private Text[] opsTitles;
        [SerializeField] private GameObject moreOpsTitle;
        private Action<GameRecordManageView.SortType> m_onSortRequested;
        private Action<HashSet<string>> m_onFilterChanged;

        /// <summary>
        /// Until this runs, the sort callbacks invoke nothing, and UpdateFilter hands a null
        /// callback to the filter view.
        /// </summary>
        public void Init(Action<GameRecordManageView.SortType> onSortRequested, Action<HashSet<string>> onFilterChanged)
        {
            m_onSortRequested = onSortRequested;
            m_onFilterChanged = onFilterChanged;
        }

        /// <summary>
        /// Each lambda captures currentSort, so UpdateSort must be called again after every sort
        /// change, or later clicks request the same order. Example: at ByTimeDesc, clicking time
        /// requests ByTimeAsc and clicking score requests ByScoreDesc.
        /// </summary>
        public void UpdateSort(GameRecordManageView.SortType currentSort, bool enableSort)
        {
            if (!enableSort)
            {
                m_TimeSortBtn.Show(false);
                m_WinScoreSortBtn.Show(false);
                return;
            }

            // 时间排序按钮：点击时自动在升序和降序之间切换
            m_TimeSortBtn
                .SetSingleListener(() => m_onSortRequested?.Invoke(
                    currentSort == GameRecordManageView.SortType.ByTimeDesc ? 
                        GameRecordManageView.SortType.ByTimeAsc : 
                        GameRecordManageView.SortType.ByTimeDesc))
                .Show(true);

            // 胜利积分排序按钮：点击时自动在升序和降序之间切换
            m_WinScoreSortBtn
                .SetSingleListener(() => m_onSortRequested?.Invoke(
                    currentSort == GameRecordManageView.SortType.ByScoreDesc ? 
                        GameRecordManageView.SortType.ByScoreAsc : 
                        GameRecordManageView.SortType.ByScoreDesc))
                .Show(true);

                

            // Index 0 marks the inactive button, icon 1 descending and icon 2 ascending, and
            // colour 1 the active one. This needs at least three sprites and two colours.
            var (timeIconIndex, winScoreIconIndex, timeStatusColorIndex, winScoreStatusColorIndex) = currentSort switch
            {
                GameRecordManageView.SortType.ByTimeDesc => (1, 0, 1, 0),
                GameRecordManageView.SortType.ByTimeAsc => (2, 0, 1, 0),
                GameRecordManageView.SortType.ByScoreDesc => (0, 1, 0, 1),
                GameRecordManageView.SortType.ByScoreAsc => (0, 2, 0, 1),
                _ => (0, 0, 0, 0)
            };

            m_TimeSortBtn
                .Show(m_sortIconSprites[timeIconIndex])
                .Show(m_sortStatusColors[timeStatusColorIndex]);
            m_WinScoreSortBtn
                .Show(m_sortIconSprites[winScoreIconIndex])
                .Show(m_sortStatusColors[winScoreStatusColorIndex]);

        }

        /// <summary>
        /// Example: records from only one game give one distinct name, so the filter button and
        /// panel are hidden. Otherwise the panel is rebuilt with the current selection and starts
        /// closed.
        /// </summary>
        public void UpdateFilter(IList<Components.GameRecord.GameRecordData> data, HashSet<string> filterGames)
        {
            var allGameNames = data.Select(i => i.GameName).ToHashSet();
            var showFilter = allGameNames.Count > 1;

            m_GameFilterBtn.Show(showFilter);
            if (!showFilter)
            {
                m_GameFilterView.HideStatusView();
                m_GameFilterView.Hide();
                return;
            }

            m_GameFilterBtn.SetSingleListener(() => m_GameFilterView.ToggleVisibility());
            m_GameFilterView.Init(allGameNames, filterGames, m_onFilterChanged);
            m_GameFilterView.Hide();
        }

        /// <summary>
        /// Example: showCount 3 with 5 ops gives visibleCount 4 and hasMore true, so 3 titles
        /// appear plus the "more" title. With 4 ops, all 4 titles show, since the spare slot
        /// replaces "more". Null ops hide every title.
        /// </summary>
        public void UpdateTitle(RecordItemOpConfig[] ops, int showCount, bool showPlayerName)
        {
            m_PlayerNameText.transform.parent.gameObject.SetActive(showPlayerName);

            var visibleCount = ops == null ? 0 : Mathf.Min(showCount + 1, ops.Length);
            var hasMore = ops?.Length > visibleCount;
            moreOpsTitle.SetActive(hasMore);

            var opMaxIndex = opsTitles.Length;
            if (visibleCount > 0)
            {
                var texts = ops.Take(hasMore ? showCount : visibleCount).Select(i => i.Text).ToArray();
                for (var i = 0; i < texts.Length; i++)
                {
                    opsTitles[i].text = texts[i];
                    opsTitles[i].gameObject.SetActive(true);
                }
            }

            // Slots past the last written title are switched off. opsTitles must hold at least as
            // many entries as titles written.
            for (var i = hasMore ? showCount : visibleCount; i < opMaxIndex; i++)
            {
                opsTitles[i].gameObject.SetActive(false);
            }
        }
    }
}
