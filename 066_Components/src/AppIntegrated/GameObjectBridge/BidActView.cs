/*
 * Builds a grid of bid buttons, plus a separate pass button, from a Clojure map. Each
 * bid-multipliers entry maps a point to a multiplier and becomes a button, ordered by point with
 * the highest first. A button is enabled only when moves contains a move with that point, and
 * moves without a point belong to the pass button. Text colours come from itemCfgs, chosen by the
 * rank of the button's multiplier among the distinct multipliers. Tapping an enabled button sends
 * the advancer map with the chosen move through HyperlinkContext and plays that config's sound.
 * Buttons are pooled and reused across refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components;
using Components.CountDown;
using Components.ServerEvent;
using Components.ServerEvent.View;
using TMPro;
using UnityEngine;
using static Nornerio.ClojureTool.Clj;
using Nornerio.ClojureTool;
using Object = UnityEngine.Object;
using UnityEngine.Assertions;
using Components.Audio;

namespace AppIntegrated.GameObjectBridge {
/// <summary>
/// References for one button: its label, the mesh whose material marks it enabled or disabled, the
/// transform that is shifted when disabled, and its tap target.
/// </summary>
public class BidActItem : MonoBehaviour {
    public TMP_Text txtName;
    public MeshRenderer meshRender;
    public Transform btnTrans;
    public TapDelegate clickArea;
}

public class BidActView : MonoBehaviour, IGameObjectView {
    private static readonly clojure.lang.Keyword KeyActive = Keyword("active");
    private static readonly clojure.lang.Keyword KeyMoves = Keyword("moves");
    private static readonly clojure.lang.Keyword KeyAdvancer = Keyword("advancer");
    private static readonly clojure.lang.Keyword KeyBidMultipliers = Keyword("bid-multipliers");

    private static readonly clojure.lang.Keyword KeyPoint = Keyword("point");
    private static readonly clojure.lang.Keyword KeyMove = Keyword("move");
    public GameObject root;
    public Transform itemRoot;
    public BidActItem itemPrefab;
    public BidActItem itemPass;

    /// <summary>
    /// Looked up on every access and may be null, hence the null-conditional calls.
    /// </summary>
    private CountDownLayoutChanger _countdownLayout => CountDownLayoutChanger.CurrentInstance;

    [Serializable]
    public class ItemConfig {
        public TMP_ColorGradient color;
        public AudioClip audioClip;
    }

    public ItemConfig[] itemCfgs; // 0: default, 1~n: by multiplier rank

    public int column = 7;
    public Vector2 spacing;
    public Material normalMat;
    public Material darkMat;
    public Vector3 normalPos = Vector3.zero;
    public Vector3 darkPos = new (0, -0.002f, 0);

    // 池化的 BidActItem 列表，避免频繁实例化
    private readonly List<BidActItem> _items = new ();

    public Task Refresh(object data) {
        var active = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, KeyActive), true);
        root.SetActive(active);
        if (!active) {
            _countdownLayout?.Reset("bid-act");
            return Task.CompletedTask;
        }

        _countdownLayout?.ApplyAskScoreLayout("bid-act");

        // Keyed by point, with -1 for moves that lack one; two moves sharing a key make
        // ToDictionary throw.
        var moves = ClojureObjectConverter.CastEnumerable(ClojureObjectConverter.Get(data, KeyMoves))!.ToDictionary(
            m => ClojureObjectConverter.Get(m, KeyPoint) is { } p ? ClojureObjectConverter.CastLong(p) : -1L);
        var bg = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(data, KeyBidMultipliers))!.Cast<clojure.lang.IMapEntry>()
            .Select(e => (ClojureObjectConverter.CastLong(e.key()), ClojureObjectConverter.CastLong(e.val())))
            .OrderByDescending(e => e.Item1)
            .ToArray();
        // Distinct multipliers in ascending order; a multiplier's position here plus one selects
        // its itemCfgs entry.
        var muls = bg
            .Select(e => e.Item2)
            .Distinct()
            .OrderBy(i => i)
            .ToArray();
        var advancer = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(data, KeyAdvancer));
        
        RefreshItem(itemPass,
            moves.TryGetValue(-1, out var passMove),
            "不 叫",
            itemCfgs[1],
            passMove,
            advancer
        );

        var index = 0;
        var totalCount = bg.Length + 2;
        // Columns needed to fit four rows, counting two extra slots. For example, 6 bids give (8 +
        // 3) / 4 = 2 columns, and with column 7 the column spacing becomes spacing.x * 6 / 1, so
        // the columns span the same width as a full seven-column row.
        var column_num = (totalCount + 3) / 4;
        var columnSpacing = column_num > 1 ? spacing.x * (column - 1) / (column_num - 1) : spacing.x;
        foreach (var (bg_point, mul) in bg) {
            var x = index % column_num;
            var y = index / column_num;
            BidActItem item;
            if (index < _items.Count) {
                item = _items[index];
            } else {
                item = Object.Instantiate(itemPrefab, itemRoot);
                _items.Add(item);
            }

            item.transform.localPosition = new Vector3(x * columnSpacing, 0, -y * spacing.y);
            var itemCanMove = moves.TryGetValue(bg_point, out var move);
            // For muls [1, 2, 4], a multiplier of 2 gives index 2; when itemCfgs has three
            // entries, 4 gives index 3 and falls back to the last entry.
            var muls_index = Array.FindIndex(muls, m => m == mul) + 1;
            ItemConfig cfg;
            if (muls_index >= itemCfgs.Length) {
                cfg = itemCfgs[^1];
            } else {
                cfg = itemCfgs[muls_index];
            }

            RefreshItem(item, itemCanMove, $"{bg_point}", cfg, move, advancer);
            item.gameObject.SetActive(true);
            index++;
        }

        // Pooled buttons beyond this refresh's bids are hidden rather than destroyed.
        for (; index < _items.Count; index++) {
            _items[index].gameObject.SetActive(false);
        }

        return Task.CompletedTask;
    }

    private void RefreshItem(BidActItem item, bool canMove, string text, ItemConfig cfg, object move,
        clojure.lang.IPersistentMap advancer) {
        var isDark = !canMove;
        item.txtName.text = text;
        item.meshRender.sharedMaterial = isDark ? darkMat : normalMat;
        item.btnTrans.localPosition = isDark ? darkPos : normalPos;
        // Disabled buttons always use the colour of itemCfgs[0], whatever their multiplier.
        item.txtName.colorGradientPreset = isDark ? itemCfgs[0].color : cfg.color;

        item.clickArea.SetTapHandler(() => {
            // canMove is captured per call, so a disabled button's handler does nothing.
            if (!canMove) {
                return;
            }

            HyperlinkContext.OpenHyperlinks(advancer.assoc(KeyMove, move));

            App.audioPlayer.PlayOneShot(cfg.audioClip);
        });
    }
}
}
