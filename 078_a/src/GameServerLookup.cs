/*
 * Looks up a request's server by reading the request's :game-id value and returning what the
 * servers map holds under that key. It accepts exactly two arguments, servers then request.
 */
using clojure.lang;


public class GameServerLookup : AFunction {
    
    internal static Keyword GameIdKeyword = RT.keyword(null, "game-id");
    
    internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    
    public GameServerLookup(){}
    
    public override bool HasArity(int m) {
        if ((m == 2)) {
            return true;
        }
        return false;
    }
    
    public override object invoke(object servers, object request) {
        object requestValue = request;
        object isSeq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(requestValue);
        // A seq request such as (:game-id 7) becomes the map {:game-id 7}, while a nil or false
        // seq? result keeps the request unchanged.
        object requestMap = ((isSeq == null) ? requestValue : (((isSeq is bool) && !((bool)isSeq)) ? requestValue : PersistentHashMap.create(((ISeq)(((IFn)(SeqVar.getRawRoot())).invoke((ISeq)(requestValue)))))));
        object game_id = RT.get(requestMap, GameIdKeyword);
        return RT.get(servers, game_id);
    }
}
