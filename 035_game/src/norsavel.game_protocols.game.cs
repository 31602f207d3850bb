/*
 * Exposes each operation of the norsavel.game_protocols.game.Game interface as a Clojure function
 * that picks its implementation by the runtime class of the first argument, alongside setup
 * functions that refer clojure.core and record this namespace in *loaded-libs*. Each operation
 * uses three cooperating classes. A Fn casts its first argument to Game and calls the matching
 * interface method. A Dispatch looks the argument's class up in its method cache and falls back to
 * clojure.core/-cache-protocol-fn on a miss. A DispatchFactory builds a Dispatch around a fresh Fn
 * and installs the cache it is handed.
 */
using System;
using System.Numerics;
using Magic;
using Clojure = clojure.lang;
using norsavel.game_protocols;
/// <summary>
/// Runs eval on three expression classes in the order written; if one throws, the later ones do not
/// run.
/// </summary>
public static class ProtocolLoader {
  public static void Initialize() {
    nornerio.integrated_client.design.game_protocol_expr_0.eval();
    norsavel.game_protocols.game_expr_0.eval();
    norsavel.game_protocols.game_expr_1.eval();
  }
}
/// <summary>
/// A zero-argument function that calls clojure.core/refer with the symbol clojure.core inside a
/// fresh thread-binding frame, and returns null.
/// </summary>
public class CoreReferFn:clojure.lang.AFunction{
  /// <summary>
  /// The var is resolved once, when the class is initialized. Each call still reads its root value,
  /// so a later redefinition of refer is picked up.
  /// </summary>
  internal static clojure.lang.Var ReferVar = clojure.lang.RT.@var("clojure.core", "refer");
  public CoreReferFn() {
  }
  public override object invoke() {
    // Pushing an empty map still opens a binding frame. The pop in finally keeps the thread's
    // binding stack balanced even when refer throws.
    clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
    try {
      ((clojure.lang.IFn) ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
      return null;
    } finally {
      clojure.lang.Var.popThreadBindings();
    }
  }
  /// <summary>
  /// Only arity 0 matches the single invoke overload, so for example HasArity(1) returns false.
  /// </summary>
  public override bool HasArity(int __n) {
    if (__n != 0) return false;
    return true;
  }
}
public class CoreVarRefs:clojure.lang.AFunction{
  internal static clojure.lang.Var DerefVar = clojure.lang.RT.@var("clojure.core", "deref");
  internal static clojure.lang.Var CommuteVar = clojure.lang.RT.@var("clojure.core", "commute");
  internal static clojure.lang.Var ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
  public CoreVarRefs() {
  }
  public override object invoke() {
    // Dereferencing the *loaded-libs* var yields the ref that holds the loaded-library set, and
    // commute applies conj to that ref. Commute throws unless a transaction is running, so the
    // caller must invoke this inside one. Because the set ignores a symbol it already holds, a
    // second run leaves it unchanged. Unlike the other vars here, *loaded-libs* is looked up on
    // every call.
    return ((clojure.lang.IFn) CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn) DerefVar.getRawRoot()).invoke(clojure.lang.RT.@var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "norsavel.game-protocols.game"));
  }
  public override bool HasArity(int __n) {
    if (__n != 0) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _properties. A non-Game argument makes the cast throw
/// InvalidCastException, while a null argument passes the cast and fails on the method call.
/// </summary>
public class PropertiesFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game>{
  public PropertiesFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game) {
    return game._properties();
  }
  public override Object invoke(Object game) {
    return invokeTyped((norsavel.game_protocols.game.Game) game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _properties. The cache stored on this object maps argument classes to
/// the function that handles them.
/// </summary>
public class PropertiesDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  /// <summary>
  /// Set by PropertiesDispatchFactory. On a cache miss it is handed to the lookup as the function
  /// to use when the argument implements Game directly.
  /// </summary>
  internal clojure.lang.IFn Implementation;
  public PropertiesDispatch() {
  }
  public override object invoke(object game) {
    // __methodImplCache must be installed before the first call, as the factory does. If it is
    // still null, the fnFor call below throws.
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // On a hit the lookup is skipped. On a miss, such as the first call with a new class,
    // -cache-protocol-fn finds the function for that class, stores an updated cache on this object
    // and returns the function, which is then invoked with the same argument. A class with no
    // implementation makes the lookup throw.
    return (cachedFn != null)
      ? cachedFn.invoke(game)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Builds a ready dispatcher for _properties: a new PropertiesFn becomes its Implementation and the
/// object passed in becomes its method cache.
/// </summary>
public class PropertiesDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public PropertiesDispatchFactory() {
  }
  /// <summary>
  /// Each call creates new Fn and Dispatch instances. Two dispatchers built from the same cache
  /// argument start from that same cache object.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new PropertiesFn();
      PropertiesDispatch dispatch = new PropertiesDispatch();
      ((PropertiesDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      // The cast accepts a MethodImplCache or null and throws InvalidCastException for any other
      // type. This assignment must complete before the returned function is first invoked.
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  /// <summary>
  /// The factory always takes exactly one argument, the cache, whatever the arity of the operation
  /// it builds for.
  /// </summary>
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _order_by_strength. The strengths argument is passed through
/// uninspected, so its shape is whatever the Game implementation expects.
/// </summary>
public class OrderByStrengthFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game,Object>{
  public OrderByStrengthFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game, object strengths) {
    return game._order_by_strength(strengths);
  }
  public override Object invoke(Object game, Object strengths) {
    return invokeTyped((norsavel.game_protocols.game.Game) game, strengths);
  }
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _order_by_strength. Only the first argument's class selects the
/// implementation, and strengths never affects the choice.
/// </summary>
public class OrderByStrengthDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public OrderByStrengthDispatch() {
  }
  public override object invoke(object game, object strengths) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // For example, two calls with games of the same class and different strengths values miss
    // once, then hit the cache entry stored by the first lookup.
    return (cachedFn != null)
      ? cachedFn.invoke(game, strengths)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game, strengths);
  }
  /// <summary>
  /// Arity 2 counts the game plus strengths, so a call with the game alone is rejected.
  /// </summary>
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
/// <summary>
/// Builds the _order_by_strength dispatcher. The factory's arity is 1 even though the operation it
/// wires takes two arguments.
/// </summary>
public class OrderByStrengthDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public OrderByStrengthDispatchFactory() {
  }
  public clojure.lang.AFunction invokeTyped(object cache) {
      // A fresh OrderByStrengthFn per dispatcher, used as the direct implementation on a cache
      // miss.
      clojure.lang.IFn implementation = new OrderByStrengthFn();
      OrderByStrengthDispatch dispatch = new OrderByStrengthDispatch();
      ((OrderByStrengthDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _on_turn, taking only the game. Its result is returned unchanged.
/// </summary>
public class OnTurnFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game>{
  public OnTurnFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game) {
    return game._on_turn();
  }
  public override Object invoke(Object game) {
    return invokeTyped((norsavel.game_protocols.game.Game) game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _on_turn. Its one-argument cache lookup and fallback follow the same
/// pattern as the _properties dispatcher.
/// </summary>
public class OnTurnDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public OnTurnDispatch() {
  }
  public override object invoke(object game) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // The cache entry written by the fallback belongs to this dispatcher object, so a dispatcher
    // built by a separate factory call does not see it unless both share the cache object.
    return (cachedFn != null)
      ? cachedFn.invoke(game)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
public class OnTurnDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public OnTurnDispatchFactory() {
  }
  /// <summary>
  /// Wires a new OnTurnFn and the supplied cache into a new OnTurnDispatch, then returns it typed
  /// as AFunction.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new OnTurnFn();
      OnTurnDispatch dispatch = new OnTurnDispatch();
      ((OnTurnDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _hand_of. The pos argument is forwarded as is, with no range or type
/// check here.
/// </summary>
public class HandOfFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game,Object>{
  public HandOfFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game, object pos) {
    return game._hand_of(pos);
  }
  public override Object invoke(Object game, Object pos) {
    return invokeTyped((norsavel.game_protocols.game.Game) game, pos);
  }
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _hand_of, selected by the game's class alone.
/// </summary>
public class HandOfDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public HandOfDispatch() {
  }
  public override object invoke(object game, object pos) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // The cached function and the freshly looked-up one both receive game and pos in that order.
    // Swapping them would make the cast in HandOfFn fail.
    return (cachedFn != null)
      ? cachedFn.invoke(game, pos)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game, pos);
  }
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
public class HandOfDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public HandOfDispatchFactory() {
  }
  /// <summary>
  /// Builds the _hand_of dispatcher from a new HandOfFn and the given cache.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new HandOfFn();
      HandOfDispatch dispatch = new HandOfDispatch();
      ((HandOfDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _end_QMARK_. Whatever object the game returns is passed back without
/// conversion to a bool.
/// </summary>
public class IsEndFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game>{
  public IsEndFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game) {
    return game._end_QMARK_();
  }
  public override Object invoke(Object game) {
    return invokeTyped((norsavel.game_protocols.game.Game) game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _end_QMARK_. Each call after the first with a given class costs one
/// cache lookup.
/// </summary>
public class IsEndDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public IsEndDispatch() {
  }
  public override object invoke(object game) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // A miss passes typeof(Game) so the lookup can tell whether the argument implements the
    // interface directly or needs a separately registered implementation.
    return (cachedFn != null)
      ? cachedFn.invoke(game)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
public class IsEndDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public IsEndDispatchFactory() {
  }
  /// <summary>
  /// Builds the _end_QMARK_ dispatcher. Because the cache parameter is typed object, a wrong type
  /// is only caught by the cast below.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new IsEndFn();
      IsEndDispatch dispatch = new IsEndDispatch();
      ((IsEndDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _advance. The move is forwarded untouched, and the returned object is
/// whatever _advance yields.
/// </summary>
public class AdvanceFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game,Object>{
  public AdvanceFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game, object move) {
    return game._advance(move);
  }
  public override Object invoke(Object game, Object move) {
    return invokeTyped((norsavel.game_protocols.game.Game) game, move);
  }
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _advance, keyed on the game's class and ignoring the move's class.
/// </summary>
public class AdvanceDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public AdvanceDispatch() {
  }
  public override object invoke(object game, object move) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // Both branches end in the same two-argument call, so a caller sees identical results whether
    // or not the class was already cached.
    return (cachedFn != null)
      ? cachedFn.invoke(game, move)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game, move);
  }
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
public class AdvanceDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public AdvanceDispatchFactory() {
  }
  /// <summary>
  /// Builds the _advance dispatcher with a new AdvanceFn as its direct implementation.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new AdvanceFn();
      AdvanceDispatch dispatch = new AdvanceDispatch();
      ((AdvanceDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _on_table, with the game as the only input.
/// </summary>
public class OnTableFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game>{
  public OnTableFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game) {
    return game._on_table();
  }
  public override Object invoke(Object game) {
    return invokeTyped((norsavel.game_protocols.game.Game) game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _on_table, following the one-argument dispatch pattern.
/// </summary>
public class OnTableDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public OnTableDispatch() {
  }
  public override object invoke(object game) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    return (cachedFn != null)
      ? cachedFn.invoke(game)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game);
  }
  /// <summary>
  /// A call with any count other than one argument, such as zero, fails the arity check.
  /// </summary>
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
public class OnTableDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public OnTableDispatchFactory() {
  }
  /// <summary>
  /// Builds the _on_table dispatcher around the supplied cache.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new OnTableFn();
      OnTableDispatch dispatch = new OnTableDispatch();
      ((OnTableDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _next_act, with the game as the only input.
/// </summary>
public class NextActFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game>{
  public NextActFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game) {
    return game._next_act();
  }
  public override Object invoke(Object game) {
    return invokeTyped((norsavel.game_protocols.game.Game) game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _next_act. Every class that reaches it is added to its cache on first
/// use.
/// </summary>
public class NextActDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public NextActDispatch() {
  }
  public override object invoke(object game) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // If a game's class neither implements Game nor has a registered implementation, the fallback
    // throws before anything is invoked.
    return (cachedFn != null)
      ? cachedFn.invoke(game)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
public class NextActDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public NextActDispatchFactory() {
  }
  /// <summary>
  /// Builds the _next_act dispatcher with a fresh NextActFn.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new NextActFn();
      NextActDispatch dispatch = new NextActDispatch();
      ((NextActDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _possible_moves. pos is forwarded unchanged, as in the _hand_of
/// function.
/// </summary>
public class PossibleMovesFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game,Object>{
  public PossibleMovesFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game, object pos) {
    return game._possible_moves(pos);
  }
  public override Object invoke(Object game, Object pos) {
    return invokeTyped((norsavel.game_protocols.game.Game) game, pos);
  }
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _possible_moves. The position argument plays no part in choosing the
/// implementation.
/// </summary>
public class PossibleMovesDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public PossibleMovesDispatch() {
  }
  public override object invoke(object game, object pos) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // After a miss, the function returned by the lookup is called immediately with game and pos.
    // The cache update it made serves later calls.
    return (cachedFn != null)
      ? cachedFn.invoke(game, pos)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game, pos);
  }
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
public class PossibleMovesDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public PossibleMovesDispatchFactory() {
  }
  /// <summary>
  /// Builds the _possible_moves dispatcher from a new PossibleMovesFn and the given cache.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new PossibleMovesFn();
      PossibleMovesDispatch dispatch = new PossibleMovesDispatch();
      ((PossibleMovesDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _next_acts, taking only the game.
/// </summary>
public class NextActsFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game>{
  public NextActsFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game) {
    return game._next_acts();
  }
  public override Object invoke(Object game) {
    return invokeTyped((norsavel.game_protocols.game.Game) game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _next_acts, following the one-argument pattern.
/// </summary>
public class NextActsDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public NextActsDispatch() {
  }
  public override object invoke(object game) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    return (cachedFn != null)
      ? cachedFn.invoke(game)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
public class NextActsDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public NextActsDispatchFactory() {
  }
  /// <summary>
  /// Builds the _next_acts dispatcher. As with the other factories, the returned object is the
  /// dispatcher itself, statically typed as AFunction.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new NextActsFn();
      NextActsDispatch dispatch = new NextActsDispatch();
      ((NextActsDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _player_count. The count comes back as an object, so any numeric
/// conversion is left to the caller.
/// </summary>
public class PlayerCountFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game>{
  public PlayerCountFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game) {
    return game._player_count();
  }
  public override Object invoke(Object game) {
    return invokeTyped((norsavel.game_protocols.game.Game) game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _player_count, keyed on the game's class.
/// </summary>
public class PlayerCountDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public PlayerCountDispatch() {
  }
  public override object invoke(object game) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    return (cachedFn != null)
      ? cachedFn.invoke(game)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
public class PlayerCountDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public PlayerCountDispatchFactory() {
  }
  /// <summary>
  /// Builds the _player_count dispatcher with a new PlayerCountFn.
  /// </summary>
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new PlayerCountFn();
      PlayerCountDispatch dispatch = new PlayerCountDispatch();
      ((PlayerCountDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation that forwards pos, type and target, in that order, to
/// _hide_should_not_know on the game.
/// </summary>
public class ConcealInfoFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game,Object,Object,Object>{
  public ConcealInfoFn() {
  }
  /// <summary>
  /// None of the three extra arguments is checked here. Null values reach _hide_should_not_know as
  /// they are.
  /// </summary>
  public Object invokeTyped(norsavel.game_protocols.game.Game game, object pos, object type, object target) {
    return game._hide_should_not_know(pos, type, target);
  }
  public override Object invoke(Object game, Object pos, Object type, Object target) {
    return invokeTyped((norsavel.game_protocols.game.Game) game, pos, type, target);
  }
  public override bool HasArity(int __n) {
    if (__n != 4) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for the four-argument _hide_should_not_know operation. Only the game's
/// class picks the implementation, and pos, type and target are carried through unchanged.
/// </summary>
public class ConcealInfoDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public ConcealInfoDispatch() {
  }
  public override object invoke(object game, object pos, object type, object target) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // For example, a call with four arguments whose game class is already cached goes straight to
    // cachedFn.invoke with the same four values. On a miss, the looked-up function receives the
    // same four values.
    return (cachedFn != null)
      ? cachedFn.invoke(game, pos, type, target)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game, pos, type, target);
  }
  /// <summary>
  /// Accepts exactly four arguments. A three-argument call is rejected even though only the first
  /// one drives dispatch.
  /// </summary>
  public override bool HasArity(int __n) {
    if (__n != 4) return false;
    return true;
  }
}
public class ConcealInfoDispatchFactory:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  public ConcealInfoDispatchFactory() {
  }
  public clojure.lang.AFunction invokeTyped(object cache) {
      clojure.lang.IFn implementation = new ConcealInfoFn();
      ConcealInfoDispatch dispatch = new ConcealInfoDispatch();
      ((ConcealInfoDispatch) dispatch).Implementation = implementation;
      clojure.lang.AFunction dispatchFn = (clojure.lang.AFunction) (object) dispatch;
      dispatchFn.__methodImplCache = (clojure.lang.MethodImplCache) cache;
      return dispatchFn;
  }
  public override object invoke(object cache) {
    return invokeTyped(cache);
  }
  /// <summary>
  /// Reports arity 1, the cache, while the dispatcher it builds reports arity 4.
  /// </summary>
  public override bool HasArity(int __n) {
    if (__n != 1) return false;
    return true;
  }
}
/// <summary>
/// Direct implementation for _moves_from. The cards argument is forwarded without inspection.
/// </summary>
public class MovesFromFn:clojure.lang.AFunction, Function<object,norsavel.game_protocols.game.Game,Object>{
  public MovesFromFn() {
  }
  public Object invokeTyped(norsavel.game_protocols.game.Game game, object cards) {
    return game._moves_from(cards);
  }
  public override Object invoke(Object game, Object cards) {
    return invokeTyped((norsavel.game_protocols.game.Game) game, cards);
  }
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
/// <summary>
/// Dispatching function for _moves_from, selected by the game's class. The cards argument does not
/// affect the choice.
/// </summary>
public class MovesFromDispatch:clojure.lang.AFunction{
  internal static clojure.lang.Var ProtocolFnVar = clojure.lang.RT.@var("clojure.core", "-cache-protocol-fn");
  internal clojure.lang.IFn Implementation;
  public MovesFromDispatch() {
  }
  public override object invoke(object game, object cards) {
    Clojure.MethodImplCache cache = __methodImplCache;
    clojure.lang.IFn cachedFn = cache.fnFor(Clojure.Util.classOf(game));
    // Needs a cache installed on this object before the first call, like every dispatcher here.
    // Without it the fnFor call throws.
    return (cachedFn != null)
      ? cachedFn.invoke(game, cards)
      : ((clojure.lang.IFn) ((clojure.lang.IFn) ProtocolFnVar.getRawRoot()).invoke(this, game, typeof (norsavel.game_protocols.game.Game), Implementation)).invoke(game, cards);
  }
  public override bool HasArity(int __n) {
    if (__n != 2) return false;
    return true;
  }
}
