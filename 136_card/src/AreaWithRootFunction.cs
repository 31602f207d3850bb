/*
 * Resolves a card area's root layout: it finds the game type's area-root table, then the area type
 * within it, then the seat, and returns the card-area map with the result under :root. The lookup
 * tables are read from their vars on each call, so rebinding them changes later results.
 */
using clojure.lang;

/// <summary>
/// 根据区域 ID、座位号和游戏类型查找区域根配置，并以 :root 键关联到卡牌区域映射中。
/// </summary>
public class AreaWithRootFunction : AFunction
{
    internal static readonly Keyword AreaIdKeyword = Keyword.intern(null, "area-id");
    internal static readonly Keyword GameTypeKeyword = Keyword.intern(null, "game-type");
    internal static readonly Keyword RootKeyword = Keyword.intern(null, "root");
    internal static readonly Keyword SeatKeyword = Keyword.intern(null, "seat");
    internal static readonly Var NthVar = RT.var("clojure.core", "nth");
    internal static readonly Var GameTypeToAreaRootVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "game-type->area-root");
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
    internal static readonly Var DefaultAreaRootVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "default-area-root");
    internal static readonly Var IsSeqVar = RT.var("clojure.core", "seq?");

    public AreaWithRootFunction()
    {
    }

    /// <summary>
    /// The first two arguments are ignored. Example: area-id [:card-area-type/out :bottom], seat
    /// :top and game-type :gd select gd-area-root's :top entry, which has position [0 0 0.47] and
    /// rotation [0 180 0].
    /// </summary>
    public override object invoke(object arg1, object arg2, object cardArea)
    {
        // 解构 {:keys [area-id seat game-type] :as card-area}
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(cardArea);
        // A seq argument, such as keyword arguments, is first turned into a hash map. Clojure
        // truthiness applies here, so only null and false count as false.
        object options = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)cardArea))
            : cardArea;
        object areaId = RT.get(options, AreaIdKeyword);
        object seat = RT.get(options, SeatKeyword);
        object gameType = RT.get(options, GameTypeKeyword);

        // area-id is indexed. Element 0 names the area type and element 1 is the fallback key.
        // Missing elements become null.
        object areaType = ((IFn)NthVar.getRawRoot()).invoke(areaId, 0L, null);
        object fallbackKey = ((IFn)NthVar.getRawRoot()).invoke(areaId, 1L, null);

        // 按游戏类型取区域根配置，缺省时使用 default-area-root
        object areaRoot = RT.get(GameTypeToAreaRootVar.getRawRoot(), gameType, DefaultAreaRootVar.getRawRoot());
        object typeRoot = RT.get(areaRoot, areaType);
        object seatRoot = RT.get(typeRoot, seat);
        // A null or false seat entry falls back to the entry under area-id's second element. For
        // example, :bottom is used when :top has no entry.
        object root = (seatRoot is bool ? (bool)seatRoot : seatRoot != null)
            ? seatRoot
            : RT.get(typeRoot, fallbackKey);

        // :root is added even when nothing matched, in which case its value is null.
        return ((IFn)AssocVar.getRawRoot()).invoke(options, RootKeyword, root);
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
