/*
 * Shows a dialog text while its timeline clip plays. On play it resolves the exposed Text through
 * the graph's resolver, activates it and sets the string copied in by PropUseAsset. On pause it
 * hides the text again, and a reference that does not resolve is skipped.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public class PropUsePlayable : PlayableBehaviour
{
    [Header("对话框")]
    public ExposedReference<Text> dialog;
    [Multiline(3)]
    public string dialogStr;

    public override void OnGraphStart(Playable playable)
    {

    }

    public override void OnGraphStop(Playable playable)
    {
    }

    public override void OnBehaviourPlay(Playable playable, FrameData info)
    {
        var txt = dialog.Resolve(playable.GetGraph().GetResolver());
        if (txt)
        {
            txt.gameObject.SetActive(true);
            txt.text = dialogStr;
        }
    }

    public override void OnBehaviourPause(Playable playable, FrameData info)
    {
        var txt = dialog.Resolve(playable.GetGraph().GetResolver());
        if (txt)
        {
            txt.gameObject.SetActive(false);
        }
    }

    public override void PrepareFrame(Playable playable, FrameData info)
    {

    }
}
