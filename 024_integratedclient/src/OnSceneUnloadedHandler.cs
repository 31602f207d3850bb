/*
 * Resets the new-game-scene-ready flag when the room scene unloads. For :scene-name/RoomScene it
 * returns a :db-tx that sets game-flow new-game-scene-ready to false, and for any other scene it
 * returns nil. The design argument is never read.
 */
using clojure.lang;

public class OnSceneUnloadedHandler : AFunction {
    internal static Keyword RoomSceneName;
    internal static Keyword DbAssocKey;
    internal static Keyword DbTxKey;
    internal static Keyword SceneNameKey;
    internal static Keyword NewGameSceneReadyKey;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;

    static OnSceneUnloadedHandler() {
        RoomSceneName = Keyword.intern("scene-name", "RoomScene");
        DbAssocKey = Keyword.intern("db", "assoc");
        DbTxKey = Keyword.intern(null, "db-tx");
        SceneNameKey = Keyword.intern(null, "scene-name");
        NewGameSceneReadyKey = Keyword.intern("nornerio.integrated-client.design.game.game-flow", "new-game-scene-ready");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public OnSceneUnloadedHandler() {
    }

    public override object invoke(object design, object sceneArg) {
        object scene = sceneArg;
        object sceneIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(scene);
        // A seq scene argument is turned into a hash map so :scene-name can be read from either
        // form.
        object sceneMap = (sceneIsSeq is bool ? (bool)sceneIsSeq : sceneIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)scene)) : scene;
        object sceneName = RT.get(sceneMap, (object)SceneNameKey);
        object isRoomScene = ((IFn)EqualsVar.getRawRoot()).invoke((object)RoomSceneName, sceneName);
        // Unlike the loaded handler, there is no game-type check here, so unloading RoomScene
        // always resets the flag, whatever game it was loading.
        return (isRoomScene is bool ? (bool)isRoomScene : isRoomScene != null) ? (APersistentMap)(object)RT.mapUniqueKeys(new object[]{DbTxKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentVector)(object)RT.vector(new object[]{DbAssocKey, NewGameSceneReadyKey, Magic.Constants.False})})}) : null;
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
