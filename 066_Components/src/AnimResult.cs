/*
 * Pairs a DOTween tween with a duration, and BindId tags the tween with an id, doing nothing when
 * there is no tween.
 */
using DG.Tweening;
using System;

[Serializable]
public struct AnimResult
{
    public Tween tween;
    public float duration;

    public AnimResult(Tween tween, float duration)
    {
        this.tween = tween;
        this.duration = duration;
    }

    /// <summary>
    /// 绑定动画Id
    /// </summary>
    /// <param name="id"></param>
    public void BindId(object id)
    {
        if(tween != null) { tween.id = id; }
    }
}
