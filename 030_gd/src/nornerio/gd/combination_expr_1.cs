/*
 * in-ns creates the namespace if it is absent and makes it current, and each later step depends on
 * that. Namespace.find needs the namespace to exist, and the refer and require run by
 * NamespaceInitializer act on whichever namespace is current. The lib is registered last, after
 * its aliases are in place.
 */
using System;
using clojure.lang;
using Symbol = clojure.lang.Symbol;
using Keyword = clojure.lang.Keyword;
using RT = clojure.lang.RT;
namespace nornerio.gd{
/// <summary>
/// Switches the current namespace to nornerio.gd.combination.strength, attaches its doc metadata,
/// and records it as loaded.
/// </summary>
public static class combination_expr_1{
/// <summary>
/// Namespace.find returns the namespace that in-ns just switched to. resetMeta then replaces that
/// namespace's whole metadata map with one holding only :doc, whose text is the same as the
/// symbol's.
/// </summary>
public static void InitNamespace() {
((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((Symbol)Symbol.intern(null, "nornerio.gd.combination.strength").withMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "doc"), "牌组合的大小强度\n  设计强度数据为map结构，包括类型:type、等级:level、点数:point三个字段。\n    类型 :type ，包括：\n       散牌、未知牌,是不可打出的 :unplayable\n       只能同类型比较的牌型类型: 单张:single、对子:pair、三张:triple、三连对:connected-pairs、钢板:connected-triples、三带对:full-house、顺子:straight\n       能压所有牌型的炸弹类型 :bomb 。特别地：将同花顺视为五张半的炸弹。\n    等级 :level ，散牌、未知牌为-1，只能同类型比较的牌型等级为 1 ，炸弹等级为炸弹张数。特别的：天王炸为11，同花顺为 5.5 。\n    点数 :point ，牌型中最大的牌点。其中：\n       不可一把打出的散牌、未知牌牌点为 -1\n       A为14，级牌为15，小王为16，大王为17\n       三连对、三同连张、顺子、同花顺中有A时：如果连着K则牌型牌点为14，如果连着2则A按1点去算牌型的牌点\n  两个强度比较大小时，炸弹类型可以和其他任意类型比较出大小，非炸弹类型只能在同类型中比较出大小。\n  优先比较等级:level，如果等级相等再比较点数:point。" })));
((AReference)Namespace.find((Symbol)Symbol.intern(null, "nornerio.gd.combination.strength").withMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "doc"), "牌组合的大小强度\n  设计强度数据为map结构，包括类型:type、等级:level、点数:point三个字段。\n    类型 :type ，包括：\n       散牌、未知牌,是不可打出的 :unplayable\n       只能同类型比较的牌型类型: 单张:single、对子:pair、三张:triple、三连对:connected-pairs、钢板:connected-triples、三带对:full-house、顺子:straight\n       能压所有牌型的炸弹类型 :bomb 。特别地：将同花顺视为五张半的炸弹。\n    等级 :level ，散牌、未知牌为-1，只能同类型比较的牌型等级为 1 ，炸弹等级为炸弹张数。特别的：天王炸为11，同花顺为 5.5 。\n    点数 :point ，牌型中最大的牌点。其中：\n       不可一把打出的散牌、未知牌牌点为 -1\n       A为14，级牌为15，小王为16，大王为17\n       三连对、三同连张、顺子、同花顺中有A时：如果连着K则牌型牌点为14，如果连着2则A按1点去算牌型的牌点\n  两个强度比较大小时，炸弹类型可以和其他任意类型比较出大小，非炸弹类型只能在同类型中比较出大小。\n  优先比较等级:level，如果等级相等再比较点数:point。" })))).resetMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "doc"), "牌组合的大小强度\n  设计强度数据为map结构，包括类型:type、等级:level、点数:point三个字段。\n    类型 :type ，包括：\n       散牌、未知牌,是不可打出的 :unplayable\n       只能同类型比较的牌型类型: 单张:single、对子:pair、三张:triple、三连对:connected-pairs、钢板:connected-triples、三带对:full-house、顺子:straight\n       能压所有牌型的炸弹类型 :bomb 。特别地：将同花顺视为五张半的炸弹。\n    等级 :level ，散牌、未知牌为-1，只能同类型比较的牌型等级为 1 ，炸弹等级为炸弹张数。特别的：天王炸为11，同花顺为 5.5 。\n    点数 :point ，牌型中最大的牌点。其中：\n       不可一把打出的散牌、未知牌牌点为 -1\n       A为14，级牌为15，小王为16，大王为17\n       三连对、三同连张、顺子、同花顺中有A时：如果连着K则牌型牌点为14，如果连着2则A按1点去算牌型的牌点\n  两个强度比较大小时，炸弹类型可以和其他任意类型比较出大小，非炸弹类型只能在同类型中比较出大小。\n  优先比较等级:level，如果等级相等再比较点数:point。" }));
((IFn)new NamespaceInitializer()).invoke();
// Symbol equality compares namespace and name but not metadata. These names differ, so the
// registration branch always runs here.
if(!((Symbol)Symbol.intern(null, "nornerio.gd.combination.strength").withMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] { Keyword.intern(null, "doc"), "牌组合的大小强度\n  设计强度数据为map结构，包括类型:type、等级:level、点数:point三个字段。\n    类型 :type ，包括：\n       散牌、未知牌,是不可打出的 :unplayable\n       只能同类型比较的牌型类型: 单张:single、对子:pair、三张:triple、三连对:connected-pairs、钢板:connected-triples、三带对:full-house、顺子:straight\n       能压所有牌型的炸弹类型 :bomb 。特别地：将同花顺视为五张半的炸弹。\n    等级 :level ，散牌、未知牌为-1，只能同类型比较的牌型等级为 1 ，炸弹等级为炸弹张数。特别的：天王炸为11，同花顺为 5.5 。\n    点数 :point ，牌型中最大的牌点。其中：\n       不可一把打出的散牌、未知牌牌点为 -1\n       A为14，级牌为15，小王为16，大王为17\n       三连对、三同连张、顺子、同花顺中有A时：如果连着K则牌型牌点为14，如果连着2则A按1点去算牌型的牌点\n  两个强度比较大小时，炸弹类型可以和其他任意类型比较出大小，非炸弹类型只能在同类型中比较出大小。\n  优先比较等级:level，如果等级相等再比较点数:point。" }))).Equals(Symbol.intern(null, "clojure.core")))	{
// runInTransaction supplies the transaction that commute in LoadedLibsRegistrar requires, and it
// commits the conj so that *loaded-libs* afterwards holds the namespace symbol.
LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
}
}
}
}
