/*
 * Turns a Clojure link map into a timed action on a scene controller. The :scene-type key picks
 * the controller, :in-history? picks which duration key is read, :hyperlinks holds what the action
 * opens, and :queue-action sets where the action goes in the queue. An unknown scene type, a
 * missing controller or an unknown queue action is logged and the link is dropped.
 */
using Common.GameModel;

using Components;
using Nornerio.ClojureTool;

namespace AppIntegrated {
public static class ViewQueueContext {
    private const string EnqueueTail = "enqueue-tail";
    private const string EnqueueHead = "enqueue-head";
    public static void Enqueue(object cljLink) {
        var sceneKey = ClojureObjectConverter.Get(cljLink, Clj.Keyword("scene-type"));
        SceneType sceneType;
        // A missing scene type and "room" both map to RoomScene. Any unlisted name maps to
        // SceneType.Null, which the check below rejects.
        switch (sceneKey == null ? null : ClojureObjectConverter.CastKeyword(sceneKey)?.Name) {
            case "room":
            case null:
                sceneType = SceneType.RoomScene;
                break;

            case "home":
                sceneType = SceneType.Home;
                break;

            case "global":
                sceneType = SceneType.GlobalDefault;
                break;

            case "create-avatar":
                sceneType = SceneType.CreateAvatarScene;
                break;

            case "transfer":
                sceneType = SceneType.Transfer;
                break;

            default:
                sceneType = SceneType.Null;
                break;
        }
        if (sceneType == SceneType.Null) {
            DebugWrapper.LogError($"Unknown scene type. {cljLink}");
            return;
        }

        var ctrler = App.controllerHub.GetSceneController(sceneType);
        if (ctrler == null) {
            DebugWrapper.LogError($"No ctrler. {cljLink}");
            return;
        }

        var inHistory = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(cljLink, Clj.Keyword("in-history?")), false);
        // The value is read as milliseconds and divided into seconds. For example, a :block-time
        // of 1500 gives 1.5f, and a missing key gives 0.
        var duration = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(cljLink, Clj.Keyword(inHistory ? "block-history" : "block-time")), 0) / 1000f;
        object links = ClojureObjectConverter.Get(cljLink, Clj.Keyword("hyperlinks"));
        // The hyperlinks are captured now but opened only when the controller runs the action.
        var action = new QueueActionModel(
            duration,
            null,
            () => { HyperlinkContext.OpenHyperlinks(links); }
        );

        object actionKey = ClojureObjectConverter.Get(cljLink, Clj.Keyword("queue-action"));
        // Without :queue-action, the action goes to the tail of the queue.
        string actionType = (actionKey == null ? null : ClojureObjectConverter.CastKeyword(actionKey)?.Name) ?? EnqueueTail;
        if (actionType == EnqueueTail || actionType == EnqueueHead) {
            // Only a QueuedModelingViewController honours head or tail placement. Any other
            // controller receives the action through Dispatch, whichever placement was asked for.
            var queuedCtrler = ctrler as QueuedModelingViewController;
            if (queuedCtrler != null) {
                if (actionType == EnqueueTail) {
                    queuedCtrler.Push(action);
                } else {
                    queuedCtrler.PushToHead(action);
                }
            } else {
                ctrler.Dispatch(action);
            }
        } else {
            DebugWrapper.LogError($"Unknown action. {cljLink}");
        }
    }
}
}
