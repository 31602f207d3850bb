/*
 * Registers clojure.spec definitions for :strength/type, :strength/level and :strength/point, and
 * binds the num->point table and the level-card-point constant in
 * nornerio.gd.combination.strength. It also supplies function objects that read strength maps and
 * card maps. Each class caches its Vars in a static constructor and reads their raw roots on every
 * call, so a Var bound after construction is still seen. StrengthComparer hands its first check to
 * whatever can-compare? holds. CardStrengthPoint reads num->point and level-card-point, while
 * CardPointMapper and AverageCardPoint reach card points through the card-point Var. Arguments
 * that arrive as seqs are rebuilt into maps before any key is read.
 */
using Magic;
using clojure.lang;
using Symbol = clojure.lang.Symbol;
using Keyword = clojure.lang.Keyword;
using RT = clojure.lang.RT;
namespace nornerio.gd.combination{
/// <summary>
/// The :strength/type spec is a set of 11 keywords, passed as both the form and the predicate, so a
/// value conforms only if it is one of them. The spec key's namespace is literally strength.
/// </summary>
public static class strength_expr_0{
public static void Define() {
((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("strength", "type"), (APersistentSet)RT.set(new object[] { Keyword.intern(null, "full-house"), Keyword.intern(null, "single"), Keyword.intern(null, "pair"), Keyword.intern(null, "straight-flush"), Keyword.intern(null, "straight"), Keyword.intern(null, "unplayable"), Keyword.intern(null, "connected-triples"), Keyword.intern(null, "triple"), Keyword.intern(null, "connected-pairs"), Keyword.intern(null, "pass"), Keyword.intern(null, "bomb")} ), (APersistentSet)RT.set(new object[] { Keyword.intern(null, "full-house"), Keyword.intern(null, "single"), Keyword.intern(null, "pair"), Keyword.intern(null, "straight-flush"), Keyword.intern(null, "straight"), Keyword.intern(null, "unplayable"), Keyword.intern(null, "connected-triples"), Keyword.intern(null, "triple"), Keyword.intern(null, "connected-pairs"), Keyword.intern(null, "pass"), Keyword.intern(null, "bomb")} ));
}
}
/// <summary>
/// number? accepts fractional values as well as integers, so a level such as 5.5 conforms.
/// </summary>
public static class strength_expr_1{
public static void Define() {
((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("strength", "level"), Symbol.intern("clojure.core", "number?"), RT.var("clojure.core", "number?").getRawRoot());
}
}
/// <summary>
/// int? accepts only fixed-precision integers, so a point of 14 conforms and 13.5 does not.
/// </summary>
public static class strength_expr_2{
public static void Define() {
((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("strength", "point"), Symbol.intern("clojure.core", "int?"), RT.var("clojure.core", "int?").getRawRoot());
}
}
public static class strength_expr_6{
public static void Define() {
}
}
public static class strength_expr_7{
public static void Define() {
Var numToPoint = RT.var("nornerio.gd.combination.strength", "num->point");
// num->point is a keyword-to-long map that callers invoke as a lookup function: :a gives 14, :k
// gives 13, :t gives 10, :2 gives 2 and :x gives -1. The value 15 is absent, and a :num not in the
// map yields nil.
numToPoint.bindRoot(RT.mapUniqueKeys(new object[] { Keyword.intern(null, "q"), 12L, Keyword.intern(null, "r"), 17L, Keyword.intern(null, "4"), 4L, Keyword.intern(null, "7"), 7L, Keyword.intern(null, "k"), 13L, Keyword.intern(null, "8"), 8L, Keyword.intern(null, "9"), 9L, Keyword.intern(null, "j"), 11L, Keyword.intern(null, "b"), 16L, Keyword.intern(null, "2"), 2L, Keyword.intern(null, "5"), 5L, Keyword.intern(null, "t"), 10L, Keyword.intern(null, "x"), -1L, Keyword.intern(null, "3"), 3L, Keyword.intern(null, "6"), 6L, Keyword.intern(null, "a"), 14L }));
numToPoint.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "doc"), "牌点对应的强度点数,其中强度值 15 留给了级牌", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 56, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 59, Keyword.intern(null, "end-column"), 47 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 56, Keyword.intern(null, "file"), "/Users/builder/project/src/nornerio/gd/combination/strength.cljc" }));
}
}
public static class strength_expr_8{
public static void Define() {
Var levelCardPoint = RT.var("nornerio.gd.combination.strength", "level-card-point");
// A level card scores 15, which is above every map value from 2 to 14 and below 16 and 17.
levelCardPoint.bindRoot(15L);
levelCardPoint.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "doc"), "级牌的强度点数", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 61, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 63, Keyword.intern(null, "end-column"), 6 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 61, Keyword.intern(null, "file"), "/Users/builder/project/src/nornerio/gd/combination/strength.cljc" }));
}
}
}
	/// <summary>
	/// Thin one-argument wrapper that returns map?'s result unchanged.
	/// </summary>
	public class MapPredicate : AFunction {
	static	internal	Var	MapPredVar;
	
	static MapPredicate(){
	MapPredVar = RT.var("clojure.core", "map?");
	}
	
	public	MapPredicate(){
	}
	
	public	override	object	invoke(object strength){
	return ((IFn)MapPredVar.getRawRoot()).invoke(strength);
	}
	
	public	override	bool	HasArity(int n){
	if((n != 1))	return	false;
	
	return	true;
	}
	}
	/// <summary>
	/// Tests for the :type key with contains?, so a key mapped to nil still counts as present.
	/// </summary>
	public class HasTypeKeyPredicate : AFunction {
	static	internal	Keyword	TypeKeyword;
	static	internal	Var	ContainsVar;
	
	static HasTypeKeyPredicate(){
	TypeKeyword = Keyword.intern(null, "type");
	ContainsVar = RT.var("clojure.core", "contains?");
	}
	
	public	HasTypeKeyPredicate(){
	}
	
	public	override	object	invoke(object strength){
	return ((IFn)ContainsVar.getRawRoot()).invoke(strength, TypeKeyword);
	}
	
	public	override	bool	HasArity(int n){
	if((n != 1))	return	false;
	
	return	true;
	}
	}
	/// <summary>
	/// Same contains? test as the :type predicate, here for :level.
	/// </summary>
	public class HasLevelKeyPredicate : AFunction {
	static	internal	Keyword	LevelKeyword;
	static	internal	Var	ContainsVar;
	
	static HasLevelKeyPredicate(){
	LevelKeyword = Keyword.intern(null, "level");
	ContainsVar = RT.var("clojure.core", "contains?");
	}
	
	public	HasLevelKeyPredicate(){
	}
	
	public	override	object	invoke(object strength){
	return ((IFn)ContainsVar.getRawRoot()).invoke(strength, LevelKeyword);
	}
	
	public	override	bool	HasArity(int n){
	if((n != 1))	return	false;
	
	return	true;
	}
	}
	/// <summary>
	/// Same contains? test, here for :point.
	/// </summary>
	public class HasPointKeyPredicate : AFunction {
	static	internal	Keyword	PointKeyword;
	static	internal	Var	ContainsVar;
	
	static HasPointKeyPredicate(){
	PointKeyword = Keyword.intern(null, "point");
	ContainsVar = RT.var("clojure.core", "contains?");
	}
	
	public	HasPointKeyPredicate(){
	}
	
	public	override	object	invoke(object strength){
	return ((IFn)ContainsVar.getRawRoot()).invoke(strength, PointKeyword);
	}
	
	public	override	bool	HasArity(int n){
	if((n != 1))	return	false;
	
	return	true;
	}
	}
	/// <summary>
	/// Acts like an and form over map? and then contains? for :type, :level and :point, in that
	/// order.
	/// </summary>
	public class StrengthMapCheck : AFunction {
	static	internal	Keyword	TypeKeyword;
	static	internal	Keyword	LevelKeyword;
	static	internal	Keyword	PointKeyword;
	static	internal	Var	ContainsVar;
	static	internal	Var	MapPredVar;
	
	static StrengthMapCheck(){
	TypeKeyword = Keyword.intern(null, "type");
	LevelKeyword = Keyword.intern(null, "level");
	PointKeyword = Keyword.intern(null, "point");
	ContainsVar = RT.var("clojure.core", "contains?");
	MapPredVar = RT.var("clojure.core", "map?");
	}
	
	public	StrengthMapCheck(){
	}
	
	public	override	object	invoke(object strength){
	object isMap = ((IFn)MapPredVar.getRawRoot()).invoke(strength);
	// Stops at the first falsy result and returns that value itself, so a non-map yields false and
	// is never passed to contains?. For {:type :pair :level 1} the :point test returns false. For
	// a complete map the final contains? result, true, is returned.
	if(!RT.booleanCast(isMap))	return isMap;
	object hasType = ((IFn)ContainsVar.getRawRoot()).invoke(strength, TypeKeyword);
	if(!RT.booleanCast(hasType))	return hasType;
	object hasLevel = ((IFn)ContainsVar.getRawRoot()).invoke(strength, LevelKeyword);
	if(!RT.booleanCast(hasLevel))	return hasLevel;
	return ((IFn)ContainsVar.getRawRoot()).invoke(strength, PointKeyword);
	}
	
	public	override	bool	HasArity(int n){
	if((n != 1))	return	false;
	
	return	true;
	}
	}
	/// <summary>
	/// Decides whether two strengths may be ordered at all. Neither may be :unplayable, and the
	/// types must match unless the first argument's type is :bomb.
	/// </summary>
	public class TypeComparableCheck : AFunction {
	static	internal	Keyword	TypeKeyword;
	static	internal	Keyword	UnplayableKeyword;
	static	internal	Keyword	BombKeyword;
	static	internal	Var	EqualVar;
	static	internal	Var	NotVar;
	static	internal	Var	SeqPredVar;
	static	internal	Var	SeqVar;
	
	static TypeComparableCheck(){
	TypeKeyword = Keyword.intern(null, "type");
	UnplayableKeyword = Keyword.intern(null, "unplayable");
	BombKeyword = Keyword.intern(null, "bomb");
	EqualVar = RT.var("clojure.core", "=");
	NotVar = RT.var("clojure.core", "not");
	SeqPredVar = RT.var("clojure.core", "seq?");
	SeqVar = RT.var("clojure.core", "seq");
	}
	
	public	TypeComparableCheck(){
	}
	
	public	override	object	invoke(object strength, object other){
	// A seq argument is read as alternating keys and values and rebuilt into a hash map, as map
	// destructuring does. A map passes through unchanged.
	object c = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(strength)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(strength)) : strength;
	object t = RT.get(c, TypeKeyword);
	object i = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(other)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(other)) : other;
	object to = RT.get(i, TypeKeyword);
	// A one-element set used as a predicate: it returns :unplayable when the type matches and nil
	// otherwise.
	IFn unplayable = (IFn)RT.set(new object[] { UnplayableKeyword } );
	if(RT.booleanCast(unplayable.invoke(t)))	return Magic.Constants.False;
	if(RT.booleanCast(unplayable.invoke(to)))	return Magic.Constants.False;
	// Equal types are comparable, and this includes two missing types that are both nil. So {:type
	// :pair} against {:type :pair} returns true.
	object sameType = ((IFn)EqualVar.getRawRoot()).invoke(t, to);
	if(RT.booleanCast(sameType))	return sameType;
	// Different types can be ordered only when the first is :bomb: bomb against pair gives true,
	// while pair against bomb gives false.
	return ((IFn)EqualVar.getRawRoot()).invoke(BombKeyword, t);
	}
	
	public	override	bool	HasArity(int n){
	if((n != 2))	return	false;
	
	return	true;
	}
	}
	/// <summary>
	/// Answers whether the first strength beats the second. invokeTyped returns a primitive bool
	/// and invoke returns a boxed boolean.
	/// </summary>
	public class StrengthComparer : AFunction, Function<bool,object,object> {
	static	internal	Keyword	LevelKeyword;
	static	internal	Keyword	PointKeyword;
	static	internal	Var	EqualVar;
	static	internal	Var	SeqPredVar;
	static	internal	Var	GreaterVar;
	static	internal	Var	CanCompareVar;
	static	internal	Var	SeqVar;
	
	static StrengthComparer(){
	LevelKeyword = Keyword.intern(null, "level");
	PointKeyword = Keyword.intern(null, "point");
	EqualVar = RT.var("clojure.core", "=");
	SeqPredVar = RT.var("clojure.core", "seq?");
	GreaterVar = RT.var("clojure.core", ">");
	CanCompareVar = RT.var("nornerio.gd.combination.strength", "can-compare?");
	SeqVar = RT.var("clojure.core", "seq");
	}
	
	public	StrengthComparer(){
	}
	
	public	bool	invokeTyped(object strength, object other){
	object c = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(strength)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(strength)) : strength;
	object t = RT.get(c, LevelKeyword);
	object p = RT.get(c, PointKeyword);
	object i = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(other)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(other)) : other;
	object to = RT.get(i, LevelKeyword);
	object po = RT.get(i, PointKeyword);
	// Calls whatever function can-compare? holds, which therefore needs a bound root before first
	// use. A falsy answer skips all numeric checks, and the result is false.
	object result = ((IFn)CanCompareVar.getRawRoot()).invoke(c, i);
	if(RT.booleanCast(result))	{
	// A higher level wins outright whatever the points, so {:level 5.5 :point 3} beats {:level 4
	// :point 14}. Levels must be numbers, because > on nil throws.
	result = ((IFn)GreaterVar.getRawRoot()).invoke(t, to);
	if(!RT.booleanCast(result))	{
	result = ((IFn)EqualVar.getRawRoot()).invoke(t, to);
	// Points are consulted only when levels are equal. Levels 1 and 1 with points 12 and 9 give
	// true, while an equal level with an equal point gives false, so a tie never counts as
	// beating.
	if(RT.booleanCast(result))	result = ((IFn)GreaterVar.getRawRoot()).invoke(p, po);
	}
	}
	return RT.booleanCast(result);
	}
	
	public	override	object	invoke(object strength, object other){
	return invokeTyped(strength, other) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
	}
	
	public	override	bool	HasArity(int n){
	if((n != 2))	return	false;
	
	return	true;
	}
	}
	/// <summary>
	/// Gives one card's strength point, with the level rank passed as an optional second argument.
	/// </summary>
	public class CardStrengthPoint : AFunction {
	static	internal	Keyword	NumKeyword;
	static	internal	Var	EqualVar;
	static	internal	Var	SeqPredVar;
	static	internal	Var	NumToPointVar;
	static	internal	Var	LevelCardPointVar;
	static	internal	Var	SeqVar;
	
	static CardStrengthPoint(){
	NumKeyword = Keyword.intern(null, "num");
	EqualVar = RT.var("clojure.core", "=");
	SeqPredVar = RT.var("clojure.core", "seq?");
	NumToPointVar = RT.var("nornerio.gd.combination.strength", "num->point");
	LevelCardPointVar = RT.var("nornerio.gd.combination.strength", "level-card-point");
	SeqVar = RT.var("clojure.core", "seq");
	}
	
	public	CardStrengthPoint(){
	}
	
	public	override	object	invoke(object card){
	// The one-argument form passes nil as the level, so only a card whose :num is also nil takes
	// the level branch and gets 15.
	return invoke(card, null);
	}
	
	public	override	object	invoke(object card, object levelNum){
	object c = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(card)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(card)) : card;
	object n = RT.get(c, NumKeyword);
	// When :num equals levelNum, the level-card-point root is returned; otherwise num->point is
	// invoked as a lookup. {:num :k} with level :k gives 15, with level :2 gives 13, and an
	// unknown :num gives nil.
	return RT.booleanCast(((IFn)EqualVar.getRawRoot()).invoke(n, levelNum)) ? LevelCardPointVar.getRawRoot() : ((IFn)NumToPointVar.getRawRoot()).invoke(n);
	}
	
	public	override	bool	HasArity(int n){
	if((n != 2) && (n != 1))	return	false;
	
	return	true;
	}
	}
	/// <summary>
	/// Holds a level rank in Context and forwards each card, together with that rank, to the
	/// card-point Var, so that map can call a one-argument function.
	/// </summary>
	public class CardPointMapper : AFunction {
	static	internal	Var	CardPointVar;
	/// <summary>
	/// Must be assigned before invoke; until then it is null, and card-point receives nil as the
	/// level.
	/// </summary>
	internal	object	Context;
	
	static CardPointMapper(){
	CardPointVar = RT.var("nornerio.gd.combination.strength", "card-point");
	}
	
	public	CardPointMapper(){
	}
	
	public	override	object	invoke(object card){
	return ((IFn)CardPointVar.getRawRoot()).invoke(card, Context);
	}
	
	public	override	bool	HasArity(int n){
	if((n != 1))	return	false;
	
	return	true;
	}
	}
	/// <summary>
	/// Averages the strength points of a collection of cards under an optional level rank and
	/// returns a float.
	/// </summary>
	public class AverageCardPoint : AFunction, Function<float,object,object> {
	static	internal	Var	DivideVar;
	static	internal	Var	CountVar;
	static	internal	Var	MapVar;
	static	internal	Var	ApplyVar;
	static	internal	Var	CardPointVar;
	static	internal	Var	PlusVar;
	static	internal	Var	FloatVar;
	
	static AverageCardPoint(){
	DivideVar = RT.var("clojure.core", "/");
	CountVar = RT.var("clojure.core", "count");
	MapVar = RT.var("clojure.core", "map");
	ApplyVar = RT.var("clojure.core", "apply");
	CardPointVar = RT.var("nornerio.gd.combination.strength", "card-point");
	PlusVar = RT.var("clojure.core", "+");
	FloatVar = RT.var("clojure.core", "float");
	}
	
	public	AverageCardPoint(){
	}
	
	public	override	object	invoke(object cards){
	return invoke(cards, null);
	}
	
	public	float	invokeTyped(object cards, object levelNum){
	IFn c = (IFn)ApplyVar.getRawRoot();
	object o = PlusVar.getRawRoot();
	IFn i = (IFn)MapVar.getRawRoot();
	// A new mapper is created on every call, so each call's level stays with its own mapping.
	CardPointMapper p = new CardPointMapper();
	p.Context = levelNum;
	// apply + forces the lazy map over every card and sums their points. A card whose point is nil
	// makes + throw.
	object r = c.invoke(o, i.invoke(p, cards));
	// The integer sum divided by the count can be a ratio, which is converted here: points 14 and
	// 13 sum to 27, and 27/2 becomes 13.5. An empty collection sums to 0 and then divides by a
	// count of 0, which throws.
	return RT.uncheckedFloatCast(((IFn)DivideVar.getRawRoot()).invoke(r, RT.count(cards)));
	}
	
	public	override	object	invoke(object cards, object levelNum){
	return invokeTyped(cards, levelNum);
	}
	
	public	override	bool	HasArity(int n){
	if((n != 2) && (n != 1))	return	false;
	
	return	true;
	}
	}
