/*
 * Declares an empty MonoBehaviour component with no behavior of its own.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.GamePropsStore.Scripts.View
{
    public class PropRewardEffectFilterView : MonoBehaviour {}
}
