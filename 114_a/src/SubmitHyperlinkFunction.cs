/*
 * Handles open-hyperlink events for submit hyperlinks and turns them into either a report effect
 * or a legacy-open effect. The context's `:db-kv` function reads stored form data, and the
 * hyperlink's `:kvs` are added on top. A fresh `KeyPresenceCheck` per call then holds that data
 * while `every?` checks the required keys. The static constructor interns keywords and resolves
 * core vars once. Each call reads the vars' current roots.
 */
using System;

public class SubmitHyperlinkFunction : clojure.lang.AFunction {
  internal static clojure.lang.Keyword ReportOpIdKeyword;
  internal static clojure.lang.Keyword DbKvKeyword;
  internal static clojure.lang.Keyword KvsKeyword;
  internal static clojure.lang.Keyword DataPathKeyword;
  internal static clojure.lang.Keyword FTokenKeyword;
  internal static clojure.lang.Keyword RequiredKeysKeyword;
  internal static clojure.lang.Keyword UsernameKeyword;
  internal static clojure.lang.Keyword TypeKeyword;
  internal static clojure.lang.Keyword EventContentKeyword;
  internal static clojure.lang.Keyword ActionSubmitKeyword;
  internal static clojure.lang.Keyword UserNameKeyword;
  internal static clojure.lang.Keyword DataSyncKeyword;
  internal static clojure.lang.Keyword HyperlinkKeyword;
  internal static clojure.lang.Keyword OpenLegacyHyperlinkKeyword;
  internal static clojure.lang.Keyword OpIdKeyword;
  internal static clojure.lang.Keyword DataKeyword;
  internal static clojure.lang.Var EqualsVar;
  internal static clojure.lang.Var EveryVar;
  internal static clojure.lang.Var IsSeqVar;
  internal static clojure.lang.Var NotEmptyVar;
  internal static clojure.lang.Var ApplyVar;
  internal static clojure.lang.Var SomeVar;
  internal static clojure.lang.Var FirstVar;
  internal static clojure.lang.Var RestVar;
  internal static clojure.lang.Var AssocVar;
  internal static clojure.lang.Var SeqVar;
  /// <summary>
  /// Keywords with two arguments are namespace then name, so `ReportOpIdKeyword` is
  /// `:op-id/report`, not `:report/op-id`.
  /// </summary>
  static SubmitHyperlinkFunction() {
    ReportOpIdKeyword = clojure.lang.Keyword.intern("op-id", "report");
    DbKvKeyword = clojure.lang.Keyword.intern((String) null, "db-kv");
    KvsKeyword = clojure.lang.Keyword.intern((String) null, "kvs");
    DataPathKeyword = clojure.lang.Keyword.intern((String) null, "data-path");
    FTokenKeyword = clojure.lang.Keyword.intern((String) null, "f-token");
    RequiredKeysKeyword = clojure.lang.Keyword.intern((String) null, "required-keys");
    UsernameKeyword = clojure.lang.Keyword.intern((String) null, "username");
    TypeKeyword = clojure.lang.Keyword.intern((String) null, "type");
    EventContentKeyword = clojure.lang.Keyword.intern("event", "content");
    ActionSubmitKeyword = clojure.lang.Keyword.intern("action", "submit");
    UserNameKeyword = clojure.lang.Keyword.intern("user", "name");
    DataSyncKeyword = clojure.lang.Keyword.intern((String) null, "data-sync");
    HyperlinkKeyword = clojure.lang.Keyword.intern((String) null, "hyperlink");
    OpenLegacyHyperlinkKeyword = clojure.lang.Keyword.intern((String) null, "open-legacy-hyperlink");
    OpIdKeyword = clojure.lang.Keyword.intern((String) null, "op-id");
    DataKeyword = clojure.lang.Keyword.intern((String) null, "data");
    EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    EveryVar = clojure.lang.RT.var("clojure.core", "every?");
    IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    NotEmptyVar = clojure.lang.RT.var("clojure.core", "not-empty");
    ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
    SomeVar = clojure.lang.RT.var("clojure.core", "some?");
    FirstVar = clojure.lang.RT.var("clojure.core", "first");
    RestVar = clojure.lang.RT.var("clojure.core", "rest");
    AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    SeqVar = clojure.lang.RT.var("clojure.core", "seq");
  }
  public SubmitHyperlinkFunction() {
  }
  /// <summary>
  /// Submits the form data kept in the db under the hyperlink's :data-path (with the hyperlink's
  /// :kvs assoc'd on) as an :action/submit report of the user; when one of its :required-keys has
  /// no value, the hyperlink goes to the legacy opener instead.
  /// </summary>
  public override Object invoke(Object context, Object @event) {
    // A context passed as a flat seq of keys and values, such as `(:db-kv f :f-token t)`, is
    // turned into a hash map. A map is used as it is.
    Object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(context);
    Object ctx = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(context)) : context;
    Object dbKv = clojure.lang.RT.get(ctx, DbKvKeyword);
    Object fToken = clojure.lang.RT.get(ctx, FTokenKeyword);
    Object hyperlink = clojure.lang.RT.get(@event, HyperlinkKeyword);
    Object dataPath = clojure.lang.RT.get(hyperlink, DataPathKeyword);
    // Calls `dbKv` with the path's elements as arguments: a path of `[:forms :signup]` gives
    // `(dbKv :forms :signup)`, and an empty or nil path gives `(dbKv nil)`.
    Object data = ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(dbKv, ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(dataPath), ((clojure.lang.IFn)RestVar.getRawRoot()).invoke(dataPath));
    // `not-empty` turns an empty `:kvs` into nil so the `assoc` is skipped.
    Object kvs = ((clojure.lang.IFn)NotEmptyVar.getRawRoot()).invoke(clojure.lang.RT.get(hyperlink, KvsKeyword));
    if (kvs != null) {
      // `:kvs` is spread as alternating keys and values: `[:page 2 :lang "en"]` gives `(assoc data
      // :page 2 :lang "en")`, overriding values read from the db.
      data = ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(AssocVar.getRawRoot(), data, kvs);
    }
    // A new instance per call keeps each invocation's `data` separate. The field must be set
    // before `every?` invokes it.
    KeyPresenceCheck present = new KeyPresenceCheck();
    present.data = data;
    // `every?` over a nil or empty `:required-keys` returns true, so such hyperlinks always
    // submit.
    Object complete = ((clojure.lang.IFn)EveryVar.getRawRoot()).invoke(present, clojure.lang.RT.get(hyperlink, RequiredKeysKeyword));
    if (!(complete is bool ? (bool)complete : complete != null)) {
      // The hyperlink is passed on unchanged as the only entry of the result map.
      return clojure.lang.RT.mapUniqueKeys(OpenLegacyHyperlinkKeyword, hyperlink);
    }
    // `f-token` is invoked with `:username` as a lookup, so it has to be callable, for example a
    // map.
    Object username = ((clojure.lang.IFn)fToken).invoke(UsernameKeyword);
    // Result shape: `{:data-sync [{:op-id :op-id/report, :data {:type :action/submit,
    // :event/content data, :user/name username}}]}`, a vector holding one report.
    return clojure.lang.RT.mapUniqueKeys(DataSyncKeyword, clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(OpIdKeyword, ReportOpIdKeyword, DataKeyword, clojure.lang.RT.mapUniqueKeys(TypeKeyword, ActionSubmitKeyword, EventContentKeyword, data, UserNameKeyword, username))));
  }
  /// <summary>
  /// Only the two-argument form (context, event) is accepted.
  /// </summary>
  public override bool HasArity(int arity) {
    if(!(arity == 2)) 
    {
      return false;
    }
    return true;
  }
}
