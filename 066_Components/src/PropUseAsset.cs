/*
 * Timeline asset that, when the graph is built, creates a PropUsePlayable and copies the dialog
 * reference and dialog string into it for playback.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

[System.Serializable]
public class PropUseAsset : PlayableAsset
{
    [Header("对话框")]
    public ExposedReference<Text> dialog;
    [Multiline(3)]
    public string dialogStr;

    public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
    {
        var playable = ScriptPlayable<PropUsePlayable>.Create(graph);
        var item = playable.GetBehaviour();
        item.dialog = dialog;
        item.dialogStr = dialogStr;
        return playable;
    }
}
