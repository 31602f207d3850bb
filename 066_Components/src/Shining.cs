/*
 * Sweeps imgLight along local x to moveDistance after delayTime, rewinds it to the start and
 * repeats while enabled. Turning it off lets the running sweep finish and then stops the loop;
 * turning it on during a sweep starts no second tween.
 */
using DG.Tweening;
using UnityEngine;

public class Shining : MonoBehaviour
{
    [SerializeField]
    private Transform imgLight;
    [SerializeField]
    private float moveDistance;
    [SerializeField]
    private float moveTime;
    [SerializeField]
    private float delayTime;
    private Tweener t;
    private bool enable = false;
    public void SetShining(bool en)
    {
        enable = en;
        if(t == null)
        {
            if (enable)
            {
                t = imgLight.DOLocalMoveX(moveDistance, moveTime).SetDelay(delayTime).OnComplete(() =>
                {
                    t.Rewind();
                    t = null;
                    if (enable)
                    {
                        SetShining(true);
                    }
                });
            }
        }
        
    }
}
