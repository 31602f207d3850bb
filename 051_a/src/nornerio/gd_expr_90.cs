/*
 * Installs the implementation of the Clojure var nornerio.gd/advance-new-version-move, together
 * with its metadata, when eval runs. eval binds a new VerifyAndApplyAct as the var's root value.
 * It then replaces the var's metadata with a map holding the argument list, a doc string, the
 * source span and the source position. Tools that read the var's metadata see these entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using clojure.lang;
using Array = System.Array;

namespace nornerio
{
    /// <summary>
    /// Static holder for a single eval step; it keeps no fields or state of its own.
    /// </summary>
    public static class gd_expr_90
    {
        /// <summary>
        /// The var gets its root from this code only when eval runs, so callers reaching the var
        /// through this code rely on eval having run first.
        /// </summary>
        public static void eval()
        {
            // The var is looked up by namespace and name, so other code calling
            // nornerio.gd/advance-new-version-move reaches whatever root is bound here.
            Var advanceNewVersionMove = RT.var("nornerio.gd", "advance-new-version-move");
            // bindRoot sets the value seen by threads that have no dynamic binding of the var.
            // Each call to eval installs a fresh VerifyAndApplyAct and replaces any earlier root.
            advanceNewVersionMove.bindRoot((object)new VerifyAndApplyAct());
            // setMeta replaces the whole metadata map instead of merging into it. mapUniqueKeys
            // builds the map from alternating key and value entries without checking for
            // duplicates, so every key here must stay distinct. The arglists entry records one
            // arity that takes two maps: a state destructured for rules, and a move destructured
            // for act, pos and compatible-effects.
            advanceNewVersionMove.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern((String)null, "arglists"),
                PersistentList.create((IList)(object)new object[]
                {
                    (APersistentVector)(object)RT.vector(new object[]
                    {
                        (APersistentMap)(object)RT.mapUniqueKeys(new object[]
                        {
                            Keyword.intern((String)null, "keys"),
                            (APersistentVector)(object)RT.vector(new object[]
                            {
                                Symbol.intern((String)null, "rules")
                            }),
                            Keyword.intern((String)null, "as"),
                            Symbol.intern((String)null, "state")
                        }),
                        (APersistentMap)(object)RT.mapUniqueKeys(new object[]
                        {
                            Keyword.intern((String)null, "keys"),
                            (APersistentVector)(object)RT.vector(new object[]
                            {
                                Symbol.intern((String)null, "act"),
                                Symbol.intern((String)null, "pos"),
                                Symbol.intern((String)null, "compatible-effects")
                            }),
                            Keyword.intern((String)null, "as"),
                            Symbol.intern((String)null, "_move")
                        })
                    })
                }),
                Keyword.intern((String)null, "doc"), "使用新版本的move去推进游戏\n  这是一种版本升级的支持，允许旧版本的代码（如未及时更新的客户端上）执行新版本（如服务器上）生成的一些move\n  旧版本代码（包括客户端）不可能完全支持到新的move，但这里做了支持以后，能允许该旧版本代码可以推进游戏而不卡死，允许用户继续体验原有的那部分流程\n  允许的新版本move的 :act 必须在服务器生成的state中带着的rules中:allow-acts字段里声明为允许的动作。\n  这样的新move应该带有兼容的 :compatible-effects 字段，至少要让旧逻辑知道该动作执行之后下一步轮到的位置及动作\n  :compatible-effects 的结构为：\n    {:next-acts     {0 [:play]}             ; 必选，表示这个动作之后下一步轮到的位置及动作\n     :new-turn?     false                   ; 可选，表示是否要清空 on-turn ，不提供则默认不是新的一圈的动作\n     :end?          false                   ; 可选，表示这局是否结束\n     :merge-players {pos1 player1-data ..}} ; 可选，指定位置的用户数据，可以merge进state中的用户数据里（并覆盖同名key下的值）",
                Keyword.intern((String)null, "source-span"),
                (APersistentMap)(object)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern((String)null, "start-line"), 1137, 
                    Keyword.intern((String)null, "start-column"), 2, 
                    Keyword.intern((String)null, "end-line"), 1151, 
                    Keyword.intern((String)null, "end-column"), 48
                }),
                Keyword.intern((String)null, "column"), 2, 
                                Keyword.intern((String)null, "line"), 1137, 
                Keyword.intern((String)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"
            }));
        }
    }
}
