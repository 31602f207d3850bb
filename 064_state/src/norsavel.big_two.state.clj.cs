/// <summary>
/// Clojure functions written as classes that work on a Big Two game state. Each invoke reads keys
/// such as :players, :next-pos, :on-table and :rules, and calls game and core functions through
/// Vars that its static constructor resolves once. Two predicates look at the hand at the position
/// update-next-pos derives from :next-pos: one checks that this hand holds a single card, the other
/// decides whether given cards may be played. PenaltySpanRenderer rebuilds :players after a move,
/// and when last-move? is truthy and the rules carry a :penalty-card, it maps every player through
/// a PenaltyPlayerMapper whose State and rules fields it sets first. Truthiness follows Clojure
/// throughout: only null and false are falsy.
/// </summary>
public class LastCardPredicate:clojure.lang.AFunction , Magic.Function<bool,object>
  {
      public LastCardPredicate(){
      }
      /// <summary>
      /// Returns true only when the hand at the position update-next-pos gives for :next-pos and
      /// the player count has exactly one entry under :cards. For example, a :cards collection of
      /// one card gives true, and zero or two cards give false.
      /// </summary>
      public bool invokeTyped(object arg){
          object input=arg;
          // A state passed as a seq of alternating keys and values is turned into a hash map so
          // the keyword lookups below work. A map or record is used unchanged.
          object isSeq=((clojure.lang.IFn)LastCardPredicate.SeqPredVar.getRawRoot()).invoke(input);
          object p=(isSeq is bool ? (bool)isSeq : isSeq != null)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)LastCardPredicate.SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)input)):input;
          object state=p;
          object newPos=clojure.lang.RT.get(p,(object)LastCardPredicate.NextPosKey);
          object players=clojure.lang.RT.get(p,(object)LastCardPredicate.PlayersKey);
          // The count passed to update-next-pos is the count of :players, so a missing :players
          // passes 0. :cards is applied to whatever -hand-of returns, and RT.count of a nil result
          // is 0, which gives false.
          return 1L==clojure.lang.RT.count((object)((clojure.lang.IFn)(object)LastCardPredicate.CardsKey).invoke((object)((clojure.lang.IFn)LastCardPredicate.HandOfVar.getRawRoot()).invoke(state,(object)((clojure.lang.IFn)LastCardPredicate.UpdateNextPosVar.getRawRoot()).invoke(newPos,(object)clojure.lang.RT.count(players)))));
      }
      public override object invoke(object arg){
          // Boxes the typed result into the shared true/false constants for callers that use the
          // untyped IFn interface.
          return invokeTyped(arg)?(object)Magic.Constants.True:(object)Magic.Constants.False;
      }
      /// <summary>
      /// Only the one-argument call is accepted.
      /// </summary>
      public override bool HasArity(int i){
          if(i!=1){
              return false;
          }
          return true;
      }
      internal static clojure.lang.Keyword NextPosKey;
      internal static clojure.lang.Keyword CardsKey;
      internal static clojure.lang.Keyword PlayersKey;
      internal static clojure.lang.Var HandOfVar;
      internal static clojure.lang.Var SeqVar;
      internal static clojure.lang.Var UpdateNextPosVar;
      internal static clojure.lang.Var CountVar;
      internal static clojure.lang.Var EqualsVar;
      internal static clojure.lang.Var SeqPredVar;
      /// <summary>
      /// Keywords and Vars are looked up once, when the class is first used. getRawRoot at call
      /// time still reads each Var's current root, so redefining those functions takes effect
      /// without reloading this class.
      /// </summary>
      static LastCardPredicate(){
          NextPosKey=clojure.lang.Keyword.intern((string)null,"next-pos");
          CardsKey=clojure.lang.Keyword.intern((string)null,"cards");
          PlayersKey=clojure.lang.Keyword.intern((string)null,"players");
          HandOfVar=clojure.lang.RT.var("norsavel.big-two.state","-hand-of");
          SeqVar=clojure.lang.RT.var("clojure.core","seq");
          UpdateNextPosVar=clojure.lang.RT.var("norsavel.big-two.state","update-next-pos");
          CountVar=clojure.lang.RT.var("clojure.core","count");
          EqualsVar=clojure.lang.RT.var("clojure.core","=");
          SeqPredVar=clojure.lang.RT.var("clojure.core","seq?");
      }
  }
/// <summary>
/// Two-argument check of whether the candidate cards may be played against the state. It yields
/// true, false, or the falsy value returned by a failed check.
/// </summary>
public class CanPlayFilter:clojure.lang.AFunction
  {
      public CanPlayFilter(){
      }
      /// <summary>
      /// cards is the candidate play and stateArg is the game state. The checks short-circuit, so
      /// possible-plays, can-beat? and highest-single? run only when every earlier check passed.
      /// </summary>
      public override object invoke(object cards,object stateArg){
          object p=stateArg;
          object isSeq=((clojure.lang.IFn)CanPlayFilter.SeqPredVar.getRawRoot()).invoke(p);
          // Same seq-to-map step as in LastCardPredicate, so the state may arrive as a map, a
          // record or a key/value seq.
          object destructured=(isSeq is bool ? (bool)isSeq : isSeq != null)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)CanPlayFilter.SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)p)):p;
          object state=destructured;
          object newPos=clojure.lang.RT.get(destructured,(object)CanPlayFilter.NextPosKey);
          object players=clojure.lang.RT.get(destructured,(object)CanPlayFilter.PlayersKey);
          object onTable=clojure.lang.RT.get(destructured,(object)CanPlayFilter.OnTableKey);
          // Holds -hand-of at the position update-next-pos computes from :next-pos and the
          // :players count. This is the same position LastCardPredicate inspects, not the table.
          object onTablePlayer=((clojure.lang.IFn)CanPlayFilter.HandOfVar.getRawRoot()).invoke(state,(object)((clojure.lang.IFn)CanPlayFilter.UpdateNextPosVar.getRawRoot()).invoke(newPos,(object)clojure.lang.RT.count(players)));
          // Only the first element of :on-table is used. An empty or missing :on-table gives nil
          // here, and that nil is still passed to possible-plays.
          object lastCard=((clojure.lang.IFn)CanPlayFilter.FirstVar.getRawRoot()).invoke(onTable);
          // The checks run in turn as an `and`, each only when the ones before it hold: the
          // following player's hand is a whole hand, not a combination, unless it is a single.
          // This is true only when the combination name of the updated-position hand equals
          // :single.
          object singleAndTop=((clojure.lang.IFn)CanPlayFilter.EqualsVar.getRawRoot()).invoke((object)CanPlayFilter.SingleKey,(object)((clojure.lang.IFn)CanPlayFilter.CombiNameVar.getRawRoot()).invoke(onTablePlayer));
          object result;
          // When combi-name is not :single, the value returned by = is itself the result, so the
          // function answers false without further calls.
          if(!(singleAndTop is bool ? (bool)singleAndTop : singleAndTop != null))
          {
            result=singleAndTop;
          }
          else if(!clojure.lang.RT.booleanCast((object)(clojure.lang.ISeq)(object)((clojure.lang.IFn)CanPlayFilter.SeqVar.getRawRoot()).invoke((object)((clojure.lang.IFn)CanPlayFilter.PossiblePlaysVar.getRawRoot()).invoke((object)((clojure.lang.IFn)CanPlayFilter.HandOfVar.getRawRoot()).invoke(state,newPos),lastCard))))
          {
            result=(object)Magic.Constants.False;
          }
          else
          {
            // can-beat? receives the updated-position hand first and the candidate cards second. A
            // falsy answer is returned as it is, so callers may get nil rather than false.
            object beatTable=((clojure.lang.IFn)CanPlayFilter.CanBeatVar.getRawRoot()).invoke(onTablePlayer,cards);
            if(!(beatTable is bool ? (bool)beatTable : beatTable != null))
            {
              result=beatTable;
            }
            else
            {
              // Otherwise the result is true only when highest-single? is falsy.
              object greaterThanTable=((clojure.lang.IFn)CanPlayFilter.HighestSingleVar.getRawRoot()).invoke(cards,(object)((clojure.lang.IFn)CanPlayFilter.HandOfVar.getRawRoot()).invoke(state,newPos));
              result=!(greaterThanTable is bool ? (bool)greaterThanTable : greaterThanTable != null)?(object)Magic.Constants.True:(object)Magic.Constants.False;
            }
          }
          // Failure may come back as nil or false, so callers should test truthiness rather than
          // compare with the False constant.
          return result;
      }
      /// <summary>
      /// Only the two-argument call is accepted.
      /// </summary>
      public override bool HasArity(int i){
          if(i!=2){
              return false;
          }
          return true;
      }
      internal static clojure.lang.Keyword SingleKey;
      internal static clojure.lang.Keyword NextPosKey;
      internal static clojure.lang.Keyword OnTableKey;
      internal static clojure.lang.Keyword PlayersKey;
      internal static clojure.lang.Var FirstVar;
      internal static clojure.lang.Var CanBeatVar;
      internal static clojure.lang.Var HighestSingleVar;
      internal static clojure.lang.Var NotVar;
      internal static clojure.lang.Var PossiblePlaysVar;
      internal static clojure.lang.Var HandOfVar;
      internal static clojure.lang.Var SeqVar;
      internal static clojure.lang.Var UpdateNextPosVar;
      internal static clojure.lang.Var CombiNameVar;
      internal static clojure.lang.Var CountVar;
      internal static clojure.lang.Var EqualsVar;
      internal static clojure.lang.Var SeqPredVar;
      static CanPlayFilter(){
          SingleKey=clojure.lang.Keyword.intern((string)null,"single");
          NextPosKey=clojure.lang.Keyword.intern((string)null,"next-pos");
          OnTableKey=clojure.lang.Keyword.intern((string)null,"on-table");
          PlayersKey=clojure.lang.Keyword.intern((string)null,"players");
          FirstVar=clojure.lang.RT.var("clojure.core","first");
          CanBeatVar=clojure.lang.RT.var("norsavel.big-two.combination","can-beat?");
          HighestSingleVar=clojure.lang.RT.var("norsavel.big-two.combination","highest-single?");
          NotVar=clojure.lang.RT.var("clojure.core","not");
          PossiblePlaysVar=clojure.lang.RT.var("norsavel.big-two.combination","possible-plays");
          HandOfVar=clojure.lang.RT.var("norsavel.big-two.state","-hand-of");
          SeqVar=clojure.lang.RT.var("clojure.core","seq");
          UpdateNextPosVar=clojure.lang.RT.var("norsavel.big-two.state","update-next-pos");
          CombiNameVar=clojure.lang.RT.var("norsavel.big-two.combination","combi-name");
          CountVar=clojure.lang.RT.var("clojure.core","count");
          EqualsVar=clojure.lang.RT.var("clojure.core","=");
          SeqPredVar=clojure.lang.RT.var("clojure.core","seq?");
      }
  }
/// <summary>
/// Three-argument membership test on a player's :combi, guarded by a flag.
/// </summary>
public class ComboContainsCheck:clojure.lang.AFunction
  {
      public ComboContainsCheck(){
      }
      public override object invoke(object player,object check,object combiName){
          object enabled=check;
          // A falsy check is returned unchanged and nothing else is evaluated. Otherwise combiName
          // is wrapped in a one-element vector, bt-combination is applied to that vector, and
          // -contains? is asked about the player's :combi and the result. For example, with check
          // true and combiName :pair, bt-combination receives [:pair].
          return (enabled is bool ? (bool)enabled : enabled != null)?(object)((clojure.lang.IFn)ComboContainsCheck.ContainsVar.getRawRoot()).invoke((object)((clojure.lang.IFn)(object)ComboContainsCheck.CombiKey).invoke(player),(object)((clojure.lang.IFn)ComboContainsCheck.BtCombinationVar.getRawRoot()).invoke((object)((clojure.lang.IFn)ComboContainsCheck.VectorVar.getRawRoot()).invoke(combiName))):enabled;
      }
      /// <summary>
      /// Only the three-argument call is accepted.
      /// </summary>
      public override bool HasArity(int i){
          if(i!=3){
              return false;
          }
          return true;
      }
      internal static clojure.lang.Keyword CombiKey;
      internal static clojure.lang.Var BtCombinationVar;
      internal static clojure.lang.Var VectorVar;
      internal static clojure.lang.Var ContainsVar;
      static ComboContainsCheck(){
          CombiKey=clojure.lang.Keyword.intern((string)null,"combi");
          BtCombinationVar=clojure.lang.RT.var("norsavel.big-two.combination","bt-combination");
          VectorVar=clojure.lang.RT.var("clojure.core","vector");
          ContainsVar=clojure.lang.RT.var("norsavel.big-two.combination","-contains?");
      }
  }
/// <summary>
/// Two-argument test of whether a player equals the entry at the state's :next-pos.
/// </summary>
public class IsNextPlayer:clojure.lang.AFunction
  {
      public IsNextPlayer(){
      }
      public override object invoke(object state,object player){
          // Unlike the other functions, this one does not turn a seq state into a map. The keyword
          // is called on state directly, and = compares player by value with what -hand-of returns
          // at that position. A missing :next-pos passes nil to -hand-of.
          return ((clojure.lang.IFn)IsNextPlayer.EqualsVar.getRawRoot()).invoke(player,(object)((clojure.lang.IFn)IsNextPlayer.HandOfVar.getRawRoot()).invoke(state,(object)((clojure.lang.IFn)(object)IsNextPlayer.NextPosKey).invoke(state)));
      }
      public override bool HasArity(int i){
          if(i!=2){
              return false;
          }
          return true;
      }
      internal static clojure.lang.Keyword NextPosKey;
      internal static clojure.lang.Var HandOfVar;
      internal static clojure.lang.Var EqualsVar;
      static IsNextPlayer(){
          NextPosKey=clojure.lang.Keyword.intern((string)null,"next-pos");
          HandOfVar=clojure.lang.RT.var("norsavel.big-two.state","-hand-of");
          EqualsVar=clojure.lang.RT.var("clojure.core","=");
      }
  }
/// <summary>
/// One-argument mapper that PenaltySpanRenderer passes to mapv. invoke reads both State and rules,
/// so both instance fields must be set before it runs.
/// </summary>
public class PenaltyPlayerMapper:clojure.lang.AFunction
  {
      public PenaltyPlayerMapper(){
      }
      public override object invoke(object player){
          // penalty-card? receives the player, the stored State value, and the :penalty-card value
          // taken from rules.
          object hasPenaltyCard=((clojure.lang.IFn)PenaltyPlayerMapper.PenaltyCardVar.getRawRoot()).invoke(player,State,(object)((clojure.lang.IFn)(object)PenaltyPlayerMapper.PenaltyCardKey).invoke(rules));
          // A flagged player is rebuilt as a BTPlayer that keeps :combi and :penalty-single?, with
          // true as the third constructor argument, the slot PenaltySpanRenderer fills from
          // PenaltyCard. An unflagged player is returned as the same object.
          return (hasPenaltyCard is bool ? (bool)hasPenaltyCard : hasPenaltyCard != null)?new norsavel.big_two.state.BTPlayer((object)((clojure.lang.IFn)(object)PenaltyPlayerMapper.CombiKey).invoke(player),(object)((clojure.lang.IFn)(object)PenaltyPlayerMapper.PenaltySingleKey).invoke(player),(object)Magic.Constants.True):player;
      }
      public override bool HasArity(int i){
          if(i!=1){
              return false;
          }
          return true;
      }
      internal static clojure.lang.Keyword PenaltyCardKey;
      internal static clojure.lang.Keyword CombiKey;
      internal static clojure.lang.Keyword PenaltySingleKey;
      internal static clojure.lang.Var PenaltyCardVar;
      /// <summary>
      /// PenaltySpanRenderer sets this to the truthy value returned by last-move?, not to the game
      /// state map.
      /// </summary>
      internal object State;
      /// <summary>
      /// The state's :rules value, read here only for :penalty-card.
      /// </summary>
      internal object rules;
      static PenaltyPlayerMapper(){
          PenaltyCardKey=clojure.lang.Keyword.intern((string)null,"penalty-card");
          CombiKey=clojure.lang.Keyword.intern((string)null,"combi");
          PenaltySingleKey=clojure.lang.Keyword.intern((string)null,"penalty-single?");
          PenaltyCardVar=clojure.lang.RT.var("norsavel.big-two.state","penalty-card?");
      }
  }
/// <summary>
/// Two-argument function that takes a state and a move and returns the new :players collection.
/// </summary>
public class PenaltySpanRenderer:clojure.lang.AFunction
  {
      public PenaltySpanRenderer(){
      }
      /// <summary>
      /// update-players: the player at :next-pos loses the played cards and is flagged
      /// penalty-single? when the play falls under that rule; when the move ends the game every
      /// player still holding the rules' :penalty-card is flagged penalty-card?.
      /// </summary>
      public override object invoke(object stateArg,object move){
          object isSeq=((clojure.lang.IFn)PenaltySpanRenderer.SeqPredVar.getRawRoot()).invoke(stateArg);
          // Same seq-to-map step as the other functions, so a key/value seq state is accepted.
          object p=(isSeq is bool ? (bool)isSeq : isSeq != null)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)PenaltySpanRenderer.SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)stateArg)):stateArg;
          object state=p;
          object players=clojure.lang.RT.get(p,(object)PenaltySpanRenderer.PlayersKey);
          object nextPos=clojure.lang.RT.get(p,(object)PenaltySpanRenderer.NextPosKey);
          object rules=clojure.lang.RT.get(p,(object)PenaltySpanRenderer.RulesKey);
          // The mover is found by looking up the :next-pos value in :players. On a vector, RT.get
          // treats that value as an index.
          object player=clojure.lang.RT.get(players,nextPos);
          object hand=((clojure.lang.IFn)PenaltySpanRenderer.HandOfVar.getRawRoot()).invoke(state,nextPos);
          object penaltySingle=((clojure.lang.IFn)(object)PenaltySpanRenderer.PenaltySingleKey).invoke(player);
          // Once a player is flagged, the flag stays set. The penalty-single? function is called
          // with the move and the old state only when the player's own flag is falsy.
          if(!(penaltySingle is bool ? (bool)penaltySingle : penaltySingle != null)){
              penaltySingle=((clojure.lang.IFn)PenaltySpanRenderer.PenaltySingleVar.getRawRoot()).invoke(move,state);
          }
          // Only the entry at nextPos is replaced, with a BTPlayer holding -minus of the hand and
          // the move, the flag cast to the true/false constants, and the previous PenaltyCard.
          // PenaltyCard is copied only when the player is already a BTPlayer; otherwise null is
          // used. assoc leaves the other players untouched.
          object updated=((clojure.lang.IFn)PenaltySpanRenderer.AssocVar.getRawRoot()).invoke(players,nextPos,(object)new norsavel.big_two.state.BTPlayer((object)((clojure.lang.IFn)PenaltySpanRenderer.MinusVar.getRawRoot()).invoke(hand,move),(object)(clojure.lang.RT.booleanCast(penaltySingle)?Magic.Constants.True:Magic.Constants.False),player is norsavel.big_two.state.BTPlayer ? ((norsavel.big_two.state.BTPlayer)player).PenaltyCard : null));
          // last-move? sees the state from before this update, together with the move.
          object lastMove=((clojure.lang.IFn)PenaltySpanRenderer.LastMoveVar.getRawRoot()).invoke(state,move);
          object penaltyCard=((clojure.lang.IFn)(object)PenaltySpanRenderer.PenaltyCardKey).invoke(rules);
          // When the move does not end the game or the rules have no :penalty-card, only the mover
          // changes and the result is the assoc'd collection.
          if(!(lastMove is bool ? (bool)lastMove : lastMove != null) || penaltyCard==null){
              return updated;
          }
          // The fields are filled before mapv runs the mapper, so every player is checked with
          // penalty-card?, including the one just rebuilt. mapv returns a vector.
          PenaltyPlayerMapper mapper=new PenaltyPlayerMapper();
          mapper.State=lastMove;
          mapper.rules=rules;
          return ((clojure.lang.IFn)PenaltySpanRenderer.MapvVar.getRawRoot()).invoke((object)mapper,updated);
      }
      /// <summary>
      /// Only the two-argument call is accepted.
      /// </summary>
      public override bool HasArity(int i){
          if(i!=2){
              return false;
          }
          return true;
      }
      internal static clojure.lang.Keyword StartLineKey;
      internal static clojure.lang.Keyword PenaltyCardKey;
      internal static clojure.lang.Keyword SourceSpanKey;
      internal static clojure.lang.Keyword CombiKey;
      internal static clojure.lang.Keyword NextPosKey;
      internal static clojure.lang.Keyword EndColumnKey;
      internal static clojure.lang.Keyword RulesKey;
      internal static clojure.lang.Keyword ColumnKey;
      internal static clojure.lang.Keyword LineKey;
      internal static clojure.lang.Keyword PenaltySingleKey;
      internal static clojure.lang.Keyword CardsKey;
      internal static clojure.lang.Keyword EndLineKey;
      internal static clojure.lang.Keyword StartColumnKey;
      internal static clojure.lang.Keyword PlayersKey;
      internal static clojure.lang.Var MinusVar;
      internal static clojure.lang.Var UnknownCardVar;
      internal static clojure.lang.Var PenaltySingleVar;
      internal static clojure.lang.Var PenaltyCardVar;
      internal static clojure.lang.Var MapvVar;
      internal static clojure.lang.Var LastMoveVar;
      internal static clojure.lang.Var HandOfVar;
      internal static clojure.lang.Var SomeVar;
      internal static clojure.lang.Var AssocVar;
      internal static clojure.lang.Var SeqVar;
      internal static clojure.lang.Var MapVar;
      internal static clojure.lang.Var SeqPredVar;
      internal static clojure.lang.Var MapcatVar;
      /// <summary>
      /// Runs once before first use. Only the keys and Vars that invoke reads affect the result.
      /// </summary>
      static PenaltySpanRenderer(){
          StartLineKey=clojure.lang.Keyword.intern((string)null,"start-line");
          PenaltyCardKey=clojure.lang.Keyword.intern((string)null,"penalty-card");
          SourceSpanKey=clojure.lang.Keyword.intern((string)null,"source-span");
          CombiKey=clojure.lang.Keyword.intern((string)null,"combi");
          NextPosKey=clojure.lang.Keyword.intern((string)null,"next-pos");
          EndColumnKey=clojure.lang.Keyword.intern((string)null,"end-column");
          RulesKey=clojure.lang.Keyword.intern((string)null,"rules");
          ColumnKey=clojure.lang.Keyword.intern((string)null,"column");
          LineKey=clojure.lang.Keyword.intern((string)null,"line");
          PenaltySingleKey=clojure.lang.Keyword.intern((string)null,"penalty-single?");
          CardsKey=clojure.lang.Keyword.intern((string)null,"cards");
          EndLineKey=clojure.lang.Keyword.intern((string)null,"end-line");
          StartColumnKey=clojure.lang.Keyword.intern((string)null,"start-column");
          PlayersKey=clojure.lang.Keyword.intern((string)null,"players");
          MinusVar=clojure.lang.RT.var("norsavel.big-two.combination","-minus");
          UnknownCardVar=clojure.lang.RT.var("norsavel.poker-utils.card","unknown-card?");
          PenaltySingleVar=clojure.lang.RT.var("norsavel.big-two.state","penalty-single?");
          PenaltyCardVar=clojure.lang.RT.var("norsavel.big-two.state","penalty-card?");
          MapvVar=clojure.lang.RT.var("clojure.core","mapv");
          LastMoveVar=clojure.lang.RT.var("norsavel.big-two.state","last-move?");
          HandOfVar=clojure.lang.RT.var("norsavel.big-two.state","-hand-of");
          SomeVar=clojure.lang.RT.var("clojure.core","some");
          AssocVar=clojure.lang.RT.var("clojure.core","assoc");
          SeqVar=clojure.lang.RT.var("clojure.core","seq");
          MapVar=clojure.lang.RT.var("clojure.core","map");
          SeqPredVar=clojure.lang.RT.var("clojure.core","seq?");
          MapcatVar=clojure.lang.RT.var("clojure.core","mapcat");
      }
  }
/// <summary>
/// Four-argument or-chain test whose final fallback is combination membership on self.
/// </summary>
public class TypeDefContainsCheck:clojure.lang.AFunction , Magic.Function<bool,object,object,object,object>
  {
      public TypeDefContainsCheck(){
      }
      /// <summary>
      /// A truthy p returns true at once. Otherwise a truthy table returns true. Otherwise the
      /// answer is -contains? on self and bt-combination of self's :type-defs with combiName. For
      /// example, with p nil and table false the -contains? call runs, while p set to any non-nil,
      /// non-false value returns true without reading self.
      /// </summary>
      public bool invokeTyped(object self,object p,object combiName,object table){
          object played=p;
          object result;
          if(!(played is bool ? (bool)played : played != null)){
              // bt-combination and :type-defs are reached only on this path, so self is never read
              // when p or table is truthy.
              result=(table is bool ? (bool)table : table != null)?table:(object)((clojure.lang.IFn)TypeDefContainsCheck.ContainsVar.getRawRoot()).invoke(self,(object)((clojure.lang.IFn)TypeDefContainsCheck.BtCombinationVar.getRawRoot()).invoke((object)((clojure.lang.IFn)(object)TypeDefContainsCheck.TypeDefsKey).invoke(self),combiName));
          }else{
              result=played;
          }
          // booleanCast maps nil and false to false and every other value to true, so the typed
          // result is a plain bool.
          return clojure.lang.RT.booleanCast(result);
      }
      public override object invoke(object self,object p,object combiName,object table){
          // Boxes the typed result for callers that use the untyped IFn interface.
          return invokeTyped(self,p,combiName,table)?(object)Magic.Constants.True:(object)Magic.Constants.False;
      }
      public override bool HasArity(int i){
          // Only the four-argument call is accepted.
          if(i!=4){
              return false;
          }
          return true;
      }
      internal static clojure.lang.Keyword TypeDefsKey;
      internal static clojure.lang.Var BtCombinationVar;
      internal static clojure.lang.Var ContainsVar;
      static TypeDefContainsCheck(){
          TypeDefsKey=clojure.lang.Keyword.intern((string)null,"type-defs");
          BtCombinationVar=clojure.lang.RT.var("norsavel.big-two.combination","bt-combination");
          ContainsVar=clojure.lang.RT.var("norsavel.big-two.combination","-contains?");
      }
  }
