/*
 * Implements a small rule evaluator and the scoring helpers built on it, and publishes each as a
 * root-bound var in the nornerio.eqw.core namespace through the Register methods. eval-form
 * interprets keyword and vector forms against a summary map, dispatching vector forms through the
 * form-ops table. match-game-styles picks a rule list using game-result's outcome and returns the
 * first rule whose evaluated styles are non-empty. score-style feeds it a summary built from a bid
 * and a score. The function bound to declare-score-possible-moves combines card points into a
 * one-element result vector. These classes mostly call one another through var roots read at call
 * time, so the Register that binds a var must run before any function reading it is invoked.
 */
using System;
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Keyword = clojure.lang.Keyword;

namespace nornerio.eqw {

  /// <summary>
  /// Publishes the operator table that eval-form dispatches vector forms through.
  /// </summary>
  public static class core_expr_21{
     public static void Register(){
      // RT.var interns the var if it does not exist yet, so this runs regardless of whether
      // anything has referred to form-ops before.
      Var __v = RT.var("nornerio.eqw.core", "form-ops");
      // Position metadata for the :if and :cond operator objects; they are the only two table
      // entries that carry any.
      global::clojure.lang.IPersistentMap ifMeta = RT.mapUniqueKeys(
          Keyword.intern(null, "line"), 222,
          Keyword.intern(null, "column"), 9,
          Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
              Keyword.intern(null, "start-line"), 222,
              Keyword.intern(null, "start-column"), 9,
              Keyword.intern(null, "end-line"), 222,
              Keyword.intern(null, "end-column"), 31));
      global::clojure.lang.IPersistentMap condMeta = RT.mapUniqueKeys(
          Keyword.intern(null, "line"), 223,
          Keyword.intern(null, "column"), 11,
          Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
              Keyword.intern(null, "start-line"), 223,
              Keyword.intern(null, "start-column"), 11,
              Keyword.intern(null, "end-line"), 225,
              Keyword.intern(null, "end-column"), 39));
      // Each arithmetic and comparison entry is the clojure.core function object read from its
      // var's root at registration, so a later rebinding of those clojure.core roots does not
      // reach this table. Keys are the keywords that head DSL vectors, e.g. [:+ :a [:quote 2]]
      // finds :+ here. The :if and :cond entries are instances of the classes named here with the
      // position maps above attached through withMeta.
      __v.bindRoot(((global::clojure.lang.APersistentMap)RT.mapUniqueKeys(
          Keyword.intern(null, "<="), RT.var("clojure.core", "<=").getRawRoot(),
          Keyword.intern(null, "*"), RT.var("clojure.core", "*").getRawRoot(),
          Keyword.intern(null, "not="), RT.var("clojure.core", "not=").getRawRoot(),
          Keyword.intern(null, ">"), RT.var("clojure.core", ">").getRawRoot(),
          Keyword.intern(null, "if"), ((global::clojure.lang.IObj)new SelectIfTruthy()).withMeta(ifMeta),
          Keyword.intern(null, "-"), RT.var("clojure.core", "-").getRawRoot(),
          Keyword.intern(null, "/"), RT.var("clojure.core", "/").getRawRoot(),
          Keyword.intern(null, ">="), RT.var("clojure.core", ">=").getRawRoot(),
          Keyword.intern(null, "cond"), ((global::clojure.lang.IObj)new AnySpanMatches()).withMeta(condMeta),
          Keyword.intern(null, "+"), RT.var("clojure.core", "+").getRawRoot(),
          Keyword.intern(null, "="), RT.var("clojure.core", "=").getRawRoot(),
          Keyword.intern(null, "<"), RT.var("clojure.core", "<").getRawRoot())));
      // :private true marks the var private to its namespace; the doc and position entries are
      // descriptive and play no part in dispatch.
      __v.setMeta(((global::clojure.lang.APersistentMap)RT.mapUniqueKeys(
          Keyword.intern(null, "private"), true,
          Keyword.intern(null, "doc"), "规则 DSL 算子查表：keyword → Clojure fn。\n   替代 clojure.core/eval + clojure.core/symbol 以兼容 ClojureCLR-on-IL2CPP\n   （Unity 客户端会剥离反射，导致 (symbol :kw) 调用 Keyword.Symbol 失败）。\n   注意：所有参数已被 eval-form 预先求值，下面的 :if/:cond 不具备短路求值；\n   这对 DSL 里值为常量/无副作用的规则无影响。\n   新增规则需要新算子时在此处扩充。",
          Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
              Keyword.intern(null, "start-line"), 215,
              Keyword.intern(null, "start-column"), 2,
              Keyword.intern(null, "end-line"), 235,
              Keyword.intern(null, "end-column"), 10),
          Keyword.intern(null, "column"), 2,
          Keyword.intern(null, "line"), 215,
          Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
     }

  }

}

/// <summary>
/// One-argument closure that evaluates a single form against a fixed summary by calling EvalForm
/// with (form, summary). EvalFormFunction builds one per vector form and maps it over the
/// arguments, which is how nested forms are evaluated recursively.
/// </summary>
public class EvalFormPartial : global::clojure.lang.AFunction {

/// <summary>
/// The two-argument evaluator to call back into; it must be set before invoke, because the cast and
/// call act on whatever this holds.
/// </summary>
internal object EvalForm;
/// <summary>
/// Summary passed unchanged to every nested evaluation.
/// </summary>
internal object summary;

public override object invoke(object form)
{
    return ((global::clojure.lang.IFn)EvalForm).invoke(form, summary);
}

/// <summary>
/// Reports arity 1 only, matching the single invoke override.
/// </summary>
public override bool HasArity(int arity){
 if (arity!=1) return false; return true;}
}

namespace nornerio.eqw {

  /// <summary>
  /// Binds eval-form to the interpreter; form-ops must also be bound before the first vector form
  /// is evaluated, because the interpreter reads that var's root on each call.
  /// </summary>
  public static class core_expr_22{
     public static void Register(){
      Var vv = RT.var("nornerio.eqw.core", "eval-form");
      vv.bindRoot(new EvalFormFunction());
      vv.setMeta(((global::clojure.lang.APersistentMap)RT.mapUniqueKeys(
          Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] {
              RT.vector(global::clojure.lang.Symbol.intern(null, "form"), global::clojure.lang.Symbol.intern(null, "summary"))}),
          Keyword.intern(null, "doc"), "执行 form，行为取决于 form 的类型\n   * 简单 keyword，从 summary 中取对应的值\n   * vector\n     * 第一个元素是 :quote，返回后面的第 1 个值\n     * 第一个元素是其他 keyword，查 `form-ops` 并 apply\n   * 其他情况原样返回\n\n   兼容 ClojureCLR-on-IL2CPP：不再使用 clojure.core/eval + clojure.core/symbol\n   （IL2CPP AOT 会剥离反射，导致动态分派失败）。",
          Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
              Keyword.intern(null, "start-line"), 237,
              Keyword.intern(null, "start-column"), 2,
              Keyword.intern(null, "end-line"), 266,
              Keyword.intern(null, "end-column"), 11),
          Keyword.intern(null, "column"), 2,
          Keyword.intern(null, "line"), 237,
          Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
     }

  }

  /// <summary>
  /// Register has an empty body and binds nothing.
  /// </summary>
  public static class core_expr_23{
     public static void Register(){
     }

  }

}

/// <summary>
/// Two-argument interpreter: a keyword is looked up in summary, a non-vector is returned unchanged,
/// and a vector is a call whose head selects an entry in form-ops.
/// </summary>
public class EvalFormFunction : global::clojure.lang.AFunction {

/// <summary>
/// Together with ErrorClassKeyword, tags the ex-info data thrown for a head missing from form-ops.
/// </summary>
internal static readonly Keyword UnknownOpKeyword = Keyword.intern("eval-form", "unknown-op");
internal static readonly Keyword ElseKeyword = Keyword.intern(null, "else");
internal static readonly Keyword OpKeyword = Keyword.intern(null, "op");
internal static readonly Keyword ErrorClassKeyword = Keyword.intern("error", "class");
internal static readonly Keyword QuoteKeyword = Keyword.intern(null, "quote");
internal static readonly Keyword FormKeyword = Keyword.intern(null, "form");
/// <summary>
/// clojure.core functions are reached through their vars and called via getRawRoot at each use, so
/// the current root binding is the one called.
/// </summary>
internal static readonly Var FirstVar = RT.var("clojure.core", "first");
internal static readonly Var ApplyVar = RT.var("clojure.core", "apply");
internal static readonly Var NextVar = RT.var("clojure.core", "next");
internal static readonly Var IsVectorVar = RT.var("clojure.core", "vector?");
internal static readonly Var ExInfoVar = RT.var("clojure.core", "ex-info");
internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
/// <summary>
/// Read afresh on every call, so entries bound into form-ops after this class loads are seen.
/// </summary>
internal static readonly Var FormOpsVar = RT.var("nornerio.eqw.core", "form-ops");
internal static readonly Var MapVar = RT.var("clojure.core", "map");
internal static readonly Var EqualsVar = RT.var("clojure.core", "=");
internal static readonly Var IsKeywordVar = RT.var("clojure.core", "keyword?");

/// <summary>
/// Example: with summary {:score 30}, [:&gt; :score [:quote 20]] evaluates :score to 30 and [:quote
/// 20] to 20, then applies clojure.core/&gt; to get true.
/// </summary>
public override object invoke(object form, object summary)
{
    // A bare keyword is a summary lookup, so a missing key yields nil; a keyword meant as a
    // literal value has to be written [:quote :kw].
    if (RT.booleanCast(((global::clojure.lang.IFn)IsKeywordVar.getRawRoot()).invoke(form)))
        return RT.get(summary, form);
    // Numbers, strings, nil, maps and lists evaluate to themselves; only vectors are treated as
    // calls.
    if (!RT.booleanCast(((global::clojure.lang.IFn)IsVectorVar.getRawRoot()).invoke(form)))
        return form;

    // For an empty vector seq is nil, so op and args are nil and the lookup below fails with the
    // unknown-operator error.
    global::clojure.lang.ISeq items = (global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(form);
    object op = ((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(items);
    global::clojure.lang.ISeq args = (global::clojure.lang.ISeq)((global::clojure.lang.IFn)NextVar.getRawRoot()).invoke(items);

    // [:quote x ...] returns x unevaluated and ignores further elements, and [:quote] yields nil.
    // This check runs before the table lookup, so :quote needs no form-ops entry.
    if (RT.booleanCast(((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(QuoteKeyword, op)))
        return ((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(args);

    // A fresh closure per call carries this evaluator and the summary into map.
    EvalFormPartial evalArg = new EvalFormPartial();
    evalArg.EvalForm = this;
    evalArg.summary = summary;
    // clojure.core/map is lazy, so no argument is evaluated yet; the unknown-operator check below
    // therefore fires before any error inside an argument, and evaluation happens as apply
    // consumes the sequence. The operator receives evaluated values, never the raw forms.
    object evaluatedArgs = ((global::clojure.lang.IFn)MapVar.getRawRoot()).invoke(evalArg, args);
    // The head is looked up as it is, so a non-keyword head such as a number or string is simply
    // not found.
    object opFn = RT.get(FormOpsVar.getRawRoot(), op);
    // A nil or false entry counts as missing; the ex-info data carries :error/class
    // :eval-form/unknown-op together with the offending :op and the whole :form for the caller to
    // inspect.
    if (!RT.booleanCast(opFn))
        throw (Exception)((global::clojure.lang.IFn)ExInfoVar.getRawRoot()).invoke("未登记的 eval-form 算子", RT.mapUniqueKeys(ErrorClassKeyword, UnknownOpKeyword, OpKeyword, op, FormKeyword, form));
    // apply spreads the evaluated arguments, e.g. [:+ 1 2 3] becomes (+ 1 2 3), which is 6.
    return ((global::clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(opFn, evaluatedArgs);
}

public override bool HasArity(int arity){
 if (arity!=2) return false; return true;}
}

namespace nornerio.eqw {

  /// <summary>
  /// Binds game-result, which match-game-styles reads through its var on every call.
  /// </summary>
  public static class core_expr_24{
     public static void Register(){
      Var vx = RT.var("nornerio.eqw.core", "game-result");
      vx.bindRoot(new GameResultFunction());
      vx.setMeta(((global::clojure.lang.APersistentMap)RT.mapUniqueKeys(
          Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] {
              RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(
                  global::clojure.lang.Symbol.intern(null, "dealer-give-up?"),
                  global::clojure.lang.Symbol.intern(null, "total-challenger-score"),
                  global::clojure.lang.Symbol.intern(null, "dealer-bid"))))}),
          Keyword.intern(null, "doc"), "计算游戏结果，返回如下 keyword\n   * :give-up - 庄家投降\n   * :challenger-win - 闲家赢\n   * :boss-win - 庄家赢",
          Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
              Keyword.intern(null, "start-line"), 321,
              Keyword.intern(null, "start-column"), 2,
              Keyword.intern(null, "end-line"), 333,
              Keyword.intern(null, "end-column"), 19),
          Keyword.intern(null, "column"), 2,
          Keyword.intern(null, "line"), 321,
          Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
     }

  }

  /// <summary>
  /// Register has an empty body and binds nothing.
  /// </summary>
  public static class core_expr_25{
     public static void Register(){
     }

  }

}
/// <summary>
/// Classifies a summary into :give-up, :challenger-win or :boss-win; score-style reaches it
/// indirectly through match-game-styles.
/// </summary>
public class GameResultFunction : global::clojure.lang.AFunction {

internal static readonly Keyword DealerGiveUpKeyword = Keyword.intern(null, "dealer-give-up?");
internal static readonly Keyword DealerBidKeyword = Keyword.intern(null, "dealer-bid");
internal static readonly Keyword ChallengerWinKeyword = Keyword.intern(null, "challenger-win");
internal static readonly Keyword GiveUpKeyword = Keyword.intern(null, "give-up");
internal static readonly Keyword TotalChallengerScoreKeyword = Keyword.intern(null, "total-challenger-score");
internal static readonly Keyword BossWinKeyword = Keyword.intern(null, "boss-win");
internal static readonly Var GreaterThanVar = RT.var("clojure.core", ">");
internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
internal static readonly Var EqualsVar = RT.var("clojure.core", "=");
internal static readonly Var IsSeqVar = RT.var("clojure.core", "seq?");
internal static readonly Var NotEqualsVar = RT.var("clojure.core", "not=");

/// <summary>
/// Example: total 80 against bid 80 is a tie with a non-zero bid, so :challenger-win; total 0
/// against bid 0 ties with a zero bid, so :boss-win; total 60 against bid 80 gives :boss-win.
/// </summary>
public  virtual Keyword invokeTyped(object summary)
{
    // Accepts either a map or a seq of alternating keys and values, as keyword-argument calls
    // produce, turning the latter into a hash map before lookup.
    object summaryMap = RT.booleanCast(((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(summary))
        ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(summary))
        : summary;
    object dealerGiveUp = RT.get(summaryMap, DealerGiveUpKeyword);
    object totalChallengerScore = RT.get(summaryMap, TotalChallengerScoreKeyword);
    object dealerBid = RT.get(summaryMap, DealerBidKeyword);

    // Surrender takes precedence, so in that case the scores are never compared.
    if (RT.booleanCast(dealerGiveUp))
        return GiveUpKeyword;

    // With give-up falsey, both values go to clojure.core >, so both must be numbers.
    object challengerWins = ((global::clojure.lang.IFn)GreaterThanVar.getRawRoot()).invoke(totalChallengerScore, dealerBid);
    if (!RT.booleanCast(challengerWins))
    {
        // Reached only when the total does not exceed the bid: an exact tie counts as a challenger
        // win unless the bid is 0, and a lower total stays falsey.
        object tie = ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(totalChallengerScore, dealerBid);
        challengerWins = RT.booleanCast(tie)
            ? (object)RT.booleanCast(((global::clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(0L, dealerBid))
            : tie;
    }
    // Any truthy value selects :challenger-win; false or nil selects :boss-win.
    return RT.booleanCast(challengerWins) ? ChallengerWinKeyword : BossWinKeyword;
}


/// <summary>
/// Untyped IFn entry point; it delegates so both paths share one implementation.
/// </summary>
public override object invoke(object summary)
{
    return invokeTyped(summary);
}

public override bool HasArity(int arity){
 if (arity!=1) return false; return true;}
}

namespace nornerio.eqw {

  /// <summary>
  /// Binds match-game-styles; ScoreStyleFunction calls it through this var.
  /// </summary>
  public static class core_expr_26{
     public static void Register(){
      Var vcc = RT.var("nornerio.eqw.core", "match-game-styles");
      vcc.bindRoot(new MatchGameStylesFunction());
      vcc.setMeta(((global::clojure.lang.APersistentMap)RT.mapUniqueKeys(
          Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] {
              RT.vector(global::clojure.lang.Symbol.intern(null, "styles"), global::clojure.lang.Symbol.intern(null, "summary"))}),
          Keyword.intern(null, "doc"), "根据 styles 规则集和 summary 数据匹配游戏名堂。\n   先通过 game-result 选择规则集（:boss-win/:challenger-win/:give-up），\n   再逐条匹配规则，返回第一个命中的 styles set（如 #{:boss-small-slam}）。",
          Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
              Keyword.intern(null, "start-line"), 345,
              Keyword.intern(null, "start-column"), 2,
              Keyword.intern(null, "end-line"), 357,
              Keyword.intern(null, "end-column"), 16),
          Keyword.intern(null, "column"), 2,
          Keyword.intern(null, "line"), 345,
          Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
     }

  }

  /// <summary>
  /// Register has an empty body and binds nothing.
  /// </summary>
  public static class core_expr_27{
     public static void Register(){
     }

  }

}
/// <summary>
/// One-argument matcher used with clojure.core/some: it asks styles-by-rule-type for a form for one
/// rule, evaluates that form with eval-form against the captured summary, and turns an empty result
/// into nil so that some moves on to the next rule.
/// </summary>
public class StylesForRuleFunction : global::clojure.lang.AFunction {

internal static readonly Var EvalFormVar = RT.var("nornerio.eqw.core", "eval-form");
internal static readonly Var StylesByRuleTypeVar = RT.var("nornerio.eqw.core", "styles-by-rule-type");
internal static readonly Var IsEmptyVar = RT.var("clojure.core", "empty?");
/// <summary>
/// Set by MatchGameStylesFunction before the matcher is used, and shared by every rule tried in
/// that pass.
/// </summary>
internal object summary;

public override object invoke(object rule)
{
    object styles = ((global::clojure.lang.IFn)EvalFormVar.getRawRoot()).invoke(((global::clojure.lang.IFn)StylesByRuleTypeVar.getRawRoot()).invoke(rule, summary), summary);
    // empty? is true for nil as well as for an empty collection, so both yield nil; a non-empty
    // result is returned as it is and stops the search.
    return RT.booleanCast(((global::clojure.lang.IFn)IsEmptyVar.getRawRoot()).invoke(styles)) ? null : styles;
}

public override bool HasArity(int arity){
 if (arity!=1) return false; return true;}
}
/// <summary>
/// Two-argument matcher: styles is looked up by the keyword game-result returns, and the rules
/// under that key are tried in order.
/// </summary>
public class MatchGameStylesFunction : global::clojure.lang.AFunction {

internal static readonly Keyword StartLineKeyword = Keyword.intern(null, "start-line");
internal static readonly Keyword SourceSpanKeyword = Keyword.intern(null, "source-span");
internal static readonly Keyword EndColumnKeyword = Keyword.intern(null, "end-column");
internal static readonly Keyword ColumnKeyword = Keyword.intern(null, "column");
internal static readonly Keyword LineKeyword = Keyword.intern(null, "line");
internal static readonly Keyword EndLineKeyword = Keyword.intern(null, "end-line");
internal static readonly Keyword StartColumnKeyword = Keyword.intern(null, "start-column");
internal static readonly Var SetVar = RT.var("clojure.core", "set");
internal static readonly Var GameResultVar = RT.var("nornerio.eqw.core", "game-result");
internal static readonly Var SomeVar = RT.var("clojure.core", "some");
internal static readonly Var EvalFormVar = RT.var("nornerio.eqw.core", "eval-form");
internal static readonly Var StylesByRuleTypeVar = RT.var("nornerio.eqw.core", "styles-by-rule-type");
internal static readonly Var IsEmptyVar = RT.var("clojure.core", "empty?");

public override object invoke(object styles, object summary)
{
    // The outcome keyword (:give-up, :challenger-win or :boss-win) selects which rule list in
    // styles is searched.
    object gameResult = ((global::clojure.lang.IFn)GameResultVar.getRawRoot()).invoke(summary);
    // A fresh matcher per call captures this summary.
    StylesForRuleFunction stylesForRule = new StylesForRuleFunction();
    stylesForRule.summary = summary;
    // Attaches position metadata to the matcher before some receives it.
    object matcher = ((global::clojure.lang.IObj)stylesForRule).withMeta(RT.mapUniqueKeys(
        LineKeyword, 352,
        ColumnKeyword, 17,
        SourceSpanKeyword, RT.mapUniqueKeys(StartLineKeyword, 352, StartColumnKeyword, 17, EndLineKeyword, 356, EndColumnKeyword, 39)));
    // some returns the first non-nil matcher result, or nil when no rule matches or styles has no
    // entry for this outcome.
    object firstMatch = ((global::clojure.lang.IFn)SomeVar.getRawRoot()).invoke(matcher, RT.get(styles, gameResult));
    // clojure.core/set turns the match into a set, and nil becomes the empty set, so callers
    // receive a set even when nothing matched.
    return ((global::clojure.lang.IFn)SetVar.getRawRoot()).invoke(firstMatch);
}

public override bool HasArity(int arity){
 if (arity!=2) return false; return true;}
}

namespace nornerio.eqw {

  /// <summary>
  /// Binds score-style, which the function bound to declare-score-possible-moves calls through its
  /// var.
  /// </summary>
  public static class core_expr_28{
     public static void Register(){
      Var vcc = RT.var("nornerio.eqw.core", "score-style");
      vcc.bindRoot(new ScoreStyleFunction());
      vcc.setMeta(((global::clojure.lang.APersistentMap)RT.mapUniqueKeys(
          Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create(new object[] {
              RT.vector(
                  RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(
                      global::clojure.lang.Symbol.intern(null, "boss-bid"),
                      global::clojure.lang.Symbol.intern(null, "styles"))),
                  global::clojure.lang.Symbol.intern(null, "challenger-score"))}),
          Keyword.intern(null, "doc"), "根据当前分数和规则配置计算得分风格 keyword。\n   构造模拟 summary，通过 match-game-styles 匹配规则，\n   从结果 set 中取出单个 keyword（如 :boss-small-slam）。\n   challenger-score 在 play 阶段是闲家累积得分，在 end 阶段是 total-challenger-score。",
          Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
              Keyword.intern(null, "start-line"), 378,
              Keyword.intern(null, "start-column"), 2,
              Keyword.intern(null, "end-line"), 389,
              Keyword.intern(null, "end-column"), 14),
          Keyword.intern(null, "column"), 2,
          Keyword.intern(null, "line"), 378,
          Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
     }

  }

  /// <summary>
  /// Register has an empty body and binds nothing.
  /// </summary>
  public static class core_expr_29{
     public static void Register(){
     }

  }

}
/// <summary>
/// Maps a bid and a challenger score to a single style keyword by running match-game-styles on a
/// summary built from them.
/// </summary>
public class ScoreStyleFunction : global::clojure.lang.AFunction {

internal static readonly Keyword DealerGiveUpKeyword = Keyword.intern(null, "dealer-give-up?");
internal static readonly Keyword DealerBidKeyword = Keyword.intern(null, "dealer-bid");
internal static readonly Keyword BossBidKeyword = Keyword.intern(null, "boss-bid");
internal static readonly Keyword TotalChallengerScoreKeyword = Keyword.intern(null, "total-challenger-score");
internal static readonly Keyword ChallengerScoreDiffKeyword = Keyword.intern(null, "challenger-score-diff");
internal static readonly Keyword StylesKeyword = Keyword.intern(null, "styles");
internal static readonly Var MatchGameStylesVar = RT.var("nornerio.eqw.core", "match-game-styles");
internal static readonly Var FirstVar = RT.var("clojure.core", "first");
internal static readonly Var MinusVar = RT.var("clojure.core", "-");
internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
internal static readonly Var IsSeqVar = RT.var("clojure.core", "seq?");

public override object invoke(object rules, object challenger_score)
{
    // Like game-result, accepts a map or a seq of alternating keys and values.
    object rulesMap = RT.booleanCast(((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(rules))
        ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(rules))
        : rules;
    object bossBid = RT.get(rulesMap, BossBidKeyword);
    object styles = RT.get(rulesMap, StylesKeyword);
    // The boss bid is passed as :dealer-bid and give-up is fixed to false, so game-result here
    // yields only :challenger-win or :boss-win. The difference is computed eagerly, so :boss-bid
    // must be a number. Example: score 70 and bid 80 give :challenger-score-diff -10 and
    // :boss-win.
    object summary = RT.mapUniqueKeys(
        TotalChallengerScoreKeyword, challenger_score,
        DealerBidKeyword, bossBid,
        DealerGiveUpKeyword, false,
        ChallengerScoreDiffKeyword, ((global::clojure.lang.IFn)MinusVar.getRawRoot()).invoke(challenger_score, bossBid));
    // first takes one keyword from the matched set, or nil when the set is empty; if a set held
    // several keywords, the one taken follows the set's own ordering.
    return ((global::clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((global::clojure.lang.IFn)MatchGameStylesVar.getRawRoot()).invoke(styles, summary));
}

public override bool HasArity(int arity){
 if (arity!=2) return false; return true;}
}
/// <summary>
/// Two-argument function bound to declare-score-possible-moves. It totals this round's points and
/// the challenger's running score, attaches a style, and returns them as a one-element vector.
/// </summary>
public class ScoreFunction : global::clojure.lang.AFunction {

internal static readonly Keyword ChallengerScorecardsKeyword = Keyword.intern(null, "challenger-scorecards");
internal static readonly Keyword RoundScoreKeyword = Keyword.intern(null, "round-score");
internal static readonly Keyword DigMultiplierKeyword = Keyword.intern(null, "dig-multiplier");
internal static readonly Keyword RoundWinnerPosKeyword = Keyword.intern(null, "round-winner-pos");
internal static readonly Keyword RoundScoreCardsKeyword = Keyword.intern(null, "round-score-cards");
internal static readonly Keyword StyleKeyword = Keyword.intern(null, "style");
internal static readonly Keyword ChallengerScoreKeyword = Keyword.intern(null, "challenger-score");
internal static readonly Keyword TurnWinnerKeyword = Keyword.intern(null, "turn-winner");
internal static readonly Keyword CardsScoreKeyword = Keyword.intern(null, "cards-score");
/// <summary>
/// The nornerio.eqw.core/score var, which is distinct from this class; its results are multiplied
/// and added below, so it must return numbers.
/// </summary>
internal static readonly Var ScoreVar = RT.var("nornerio.eqw.core", "score");
internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");
internal static readonly Var ScoreStyleVar = RT.var("nornerio.eqw.core", "score-style");
internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
internal static readonly Var PlusVar = RT.var("clojure.core", "+");
internal static readonly Var IsSeqVar = RT.var("clojure.core", "seq?");
internal static readonly Var TimesVar = RT.var("clojure.core", "*");

public  virtual global::clojure.lang.APersistentVector invokeTyped(object rules, object _pos)
{
    // Accepts a map or a seq of alternating keys and values, as in game-result.
    object rulesMap = RT.booleanCast(((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(rules))
        ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(rules))
        : rules;
    object cardsScore = RT.get(rulesMap, CardsScoreKeyword);
    object challengerScorecards = RT.get(rulesMap, ChallengerScorecardsKeyword);
    object roundScoreCards = RT.get(rulesMap, RoundScoreCardsKeyword);
    object digMultiplier = RT.get(rulesMap, DigMultiplierKeyword);
    object roundWinnerPos = RT.get(rulesMap, RoundWinnerPosKeyword);

    // The round score is (score cards-score round-score-cards) times dig-multiplier, with 1 used
    // when the multiplier is nil or false. 0 is truthy in Clojure, so a multiplier of 0 gives a
    // round score of 0. Example: card points of 15 with multiplier 2 give 30.
    object roundScore = ((global::clojure.lang.IFn)TimesVar.getRawRoot()).invoke(
        ((global::clojure.lang.IFn)ScoreVar.getRawRoot()).invoke(cardsScore, roundScoreCards),
        RT.booleanCast(digMultiplier) ? digMultiplier : (object)1L);
    // The challenger total adds the round score to the points of the scorecards already held.
    // Example: 40 earlier plus 30 gives 70.
    object challengerScore = ((global::clojure.lang.IFn)PlusVar.getRawRoot()).invoke(
        ((global::clojure.lang.IFn)ScoreVar.getRawRoot()).invoke(cardsScore, challengerScorecards),
        roundScore);

    // The style is computed from the updated total, so it includes this round; rulesMap supplies
    // :boss-bid and :styles to score-style.
    object result = RT.mapUniqueKeys(
        ChallengerScoreKeyword, challengerScore,
        RoundScoreCardsKeyword, roundScoreCards,
        RoundScoreKeyword, roundScore,
        StyleKeyword, ((global::clojure.lang.IFn)ScoreStyleVar.getRawRoot()).invoke(rulesMap, challengerScore));
    // Only nil or false leave out :turn-winner; seat 0 is truthy and is kept.
    if (RT.booleanCast(roundWinnerPos))
        result = ((global::clojure.lang.IFn)AssocVar.getRawRoot()).invoke(result, TurnWinnerKeyword, roundWinnerPos);
    // Wrapped in a single-element vector.
    return (global::clojure.lang.APersistentVector)RT.vector(result);
}

public override object invoke(object rules, object _pos)
{
    return invokeTyped(rules, _pos);
}

public override bool HasArity(int arity){
 if (arity!=2) return false; return true;}
}
