/*
 * Lays out one raise button per entry of moves in a centred horizontal row, labelling each from
 * its mul and name and choosing its material by mul. Tapping a button sends the advancer map with
 * that move through HyperlinkContext. Buttons are pooled, and _itemMuls records the mul shown in
 * each pool slot so TryGetButtonWorldPosition can find a button's world position by multiplier.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.ServerEvent;
using Components.ServerEvent.View;
using TMPro;
using UnityEngine;
using static Nornerio.ClojureTool.Clj;
using Nornerio.ClojureTool;
using Object = UnityEngine.Object;
using UnityEngine.Assertions;

namespace AppIntegrated.GameObjectBridge {
/// <summary>
/// Per-button references; Idle and Pressed are animator trigger hashes, and Idle is fired on every
/// refresh.
/// </summary>
public class RaiseActItem : MonoBehaviour {
    public static readonly int Idle = Animator.StringToHash("idle");
    public static readonly int Pressed = Animator.StringToHash("pressed");

    public TMP_Text txtName;
    public TapDelegate clickArea;
    public GameObject goActiveFx;
    public MeshRenderer meshRenderer;
    public Animator animator;
    public GameObject goFlyFx;
}

public class RaiseActView : MonoBehaviour, IGameObjectView {
    private static readonly clojure.lang.Keyword KeyActive = Keyword("active");
    private static readonly clojure.lang.Keyword KeyMoves = Keyword("moves");
    private static readonly clojure.lang.Keyword KeyAdvancer = Keyword("advancer");
    private static readonly clojure.lang.Keyword KeyMove = Keyword("move");
    private static readonly clojure.lang.Keyword KeyName = Keyword("name");
    private static readonly clojure.lang.Keyword KeyMul = Keyword("mul");

    public GameObject root;
    public Transform itemRoot;
    public RaiseActItem itemPrefab;
    public Material raiseMat;
    public Material noRaiseMat;
    public float spacing = 0.5f;

    // 池化的 Item 列表，避免频繁实例化
    private readonly List<RaiseActItem> _items = new ();
    /// <summary>
    /// Kept index-aligned with _items: entries are set and added together.
    /// </summary>
    private readonly List<long?> _itemMuls = new ();

    public Task Refresh(object data) {
        var active = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, KeyActive), true);
        root.SetActive(active);
        if (!active) {
            return Task.CompletedTask;
        }

        var moves = ClojureObjectConverter.CastEnumerable(ClojureObjectConverter.Get(data, KeyMoves))!.ToArray();
        var advancer = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(data, KeyAdvancer));
        
        var size = moves.Length;
        // Centres the row on itemRoot: 3 moves with spacing 0.5 give offset -0.5 and positions
        // -0.5, 0 and 0.5.
        var offset = -(size - 1) * spacing / 2;

        for (var i = 0; i < size; ++i) {
            var move = moves[i];
            var mul = ClojureObjectConverter.Get(move, KeyMul) is { } m ? ClojureObjectConverter.CastLong(m) : (long?)null;
            // A mul that is missing or 0 sets hasRaise and selects noRaiseMat.
            var hasRaise = mul is null or 0;
            var name = ClojureObjectConverter.Get(move, KeyName)?.ToString();

            RaiseActItem item;
            if (i < _items.Count) {
                item = _items[i];
                _itemMuls[i] = mul;
            } else {
                item = Object.Instantiate(itemPrefab, itemRoot);
                _items.Add(item);
                _itemMuls.Add(mul);
            }

            item.transform.localPosition = new(offset + (i * spacing), 0, 0);
            item.txtName.text = FormatText(mul, name);

            
            item.meshRenderer.sharedMaterial = hasRaise ? noRaiseMat : raiseMat;
            var moveData = move;
            item.clickArea.SetTapHandler(() => {
                HyperlinkContext.OpenHyperlinks(advancer.assoc(KeyMove, moveData));
            });
            item.gameObject.SetActive(true);
            item.animator.SetTrigger(RaiseActItem.Idle);
        }

        // Hidden slots keep the mul recorded in an earlier refresh.
        for (var i = size; i < _items.Count; ++i) {
            _items[i].gameObject.SetActive(false);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Returns the first slot whose recorded mul matches; the scan covers hidden slots too.
    /// </summary>
    public bool TryGetButtonWorldPosition(long mul, out Vector3 worldPos) {
        for (var i = 0; i < _items.Count && i < _itemMuls.Count; ++i) {
            if (_itemMuls[i] == mul) {
                worldPos = _items[i].transform.position;
                return true;
            }
        }

        worldPos = default;
        return false;
    }

    /// <summary>
    /// With mul missing or 0, returns name or "不加倍". Otherwise it returns name, or "超级加倍" from 4 up
    /// and "加倍" below, followed by x and mul. So mul 4 with no name gives "超级加倍x4", and mul 2 named
    /// A gives "Ax2".
    /// </summary>
    public static string FormatText(long? mul, string name = null) {
        if (mul is null or 0) {
            return name ?? "不加倍";
        }

        var syntax = name ?? (mul >= 4 ? "超级加倍" : "加倍");
        return $"{syntax}x{mul}";
    }
}
}
