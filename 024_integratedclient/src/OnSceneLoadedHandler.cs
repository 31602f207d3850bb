/*
 * Decides when a loaded scene makes a new game ready. A scene counts only when it is
 * :scene-name/RoomScene and its :game-type is a key of the design's :design/new-games. It then
 * returns a :db-tx that sets game-flow new-game-scene-ready to true, together with a
 * :game-flow/game-joined-and-scene-ready event. Any other scene gets nil. OnSceneUnloadedHandler
 * sets the same flag back to false.
 */
using clojure.lang;

public class OnSceneLoadedHandler : AFunction {
    internal static Keyword EventIdKey;
    internal static Keyword DesignNewGamesKey;
    internal static Keyword EventsKey;
    internal static Keyword GameTypeKey;
    internal static Keyword RoomSceneName;
    internal static Keyword DbAssocKey;
    internal static Keyword GameJoinedAndSceneReadyKey;
    internal static Keyword DbTxKey;
    internal static Keyword SceneNameKey;
    internal static Keyword NewGameSceneReadyKey;
    internal static Var ContainsVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;

    static OnSceneLoadedHandler() {
        EventIdKey = Keyword.intern(null, "event-id");
        DesignNewGamesKey = Keyword.intern("design", "new-games");
        EventsKey = Keyword.intern(null, "events");
        GameTypeKey = Keyword.intern(null, "game-type");
        RoomSceneName = Keyword.intern("scene-name", "RoomScene");
        DbAssocKey = Keyword.intern("db", "assoc");
        GameJoinedAndSceneReadyKey = Keyword.intern("game-flow", "game-joined-and-scene-ready");
        DbTxKey = Keyword.intern(null, "db-tx");
        SceneNameKey = Keyword.intern(null, "scene-name");
        NewGameSceneReadyKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "new-game-scene-ready");
        ContainsVar = RT.var("clojure.core", "contains?");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public OnSceneLoadedHandler() {
    }

    public override object invoke(object designArg, object sceneArg) {
        object design = designArg;
        object designIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(design);
        object designMap = (designIsSeq is bool ? (bool)designIsSeq : designIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)design)) : design;
        // contains? tests keys for maps and sets. A nil newGames makes the readiness check false
        // instead of throwing.
        object newGames = RT.get(designMap, (object)DesignNewGamesKey);
        object scene = sceneArg;
        object sceneIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(scene);
        object sceneMap = (sceneIsSeq is bool ? (bool)sceneIsSeq : sceneIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)scene)) : scene;
        object sceneName = RT.get(sceneMap, (object)SceneNameKey);
        object gameType = RT.get(sceneMap, (object)GameTypeKey);
        object isRoomScene = ((IFn)EqualsVar.getRawRoot()).invoke((object)RoomSceneName, sceneName);
        object roomTest = isRoomScene;
        // Clojure `and`: a non-room scene short-circuits to the false from =, so contains? runs
        // only for RoomScene. RoomScene with game-type t and new-games {t …} gives true, and
        // RoomScene with a type not in new-games gives false.
        object ready = (isRoomScene is bool ? (bool)roomTest : roomTest != null) ? (object)((IFn)ContainsVar.getRawRoot()).invoke(newGames, gameType) : isRoomScene;
        // The flag write and the event are returned in one map, so the state change and the
        // notification happen together.
        return (ready is bool ? (bool)ready : ready != null) ? (APersistentMap)(object)RT.mapUniqueKeys(new object[]{DbTxKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentVector)(object)RT.vector(new object[]{DbAssocKey, NewGameSceneReadyKey, Magic.Constants.True})}), EventsKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentMap)(object)RT.mapUniqueKeys(new object[]{EventIdKey, GameJoinedAndSceneReadyKey})})}) : null;
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
