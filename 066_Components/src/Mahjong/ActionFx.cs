/*
 * Shows and hides a visual effect by switching a root object on and off; Awake switches it off.
 * The effect can be held on with Play, Stop and Toggle, or shown once through PlayOnce and its
 * coroutines. A one-shot run switches the root on and waits. With an Animator it waits for the
 * length of the current layer-0 state; without one it waits a fixed default. It then switches the
 * root off and calls any completion callback. Subclasses take per-play data through Init and may
 * replace the waiting step.
 */
using System;
using System.Collections;
using GameBase;
using UnityEngine;

namespace Mahjong
{
    public class ActionFx : MonoBehaviour
    {
        [SerializeField] protected float _defaultAnimDuration =3.0f;
        [SerializeField] protected GameObject _fxRoot;
        [Components.Attributes.AllowNone] [SerializeField] protected Animator _anim;

        void Awake()
        {
            _fxRoot.SetActive(false);
        }

        /// <summary>
        /// The root's own active flag is the only play state. One-shot runs and Play share it, so
        /// neither starts while the other has the root on.
        /// </summary>
        protected bool isOn => _fxRoot.activeSelf;

        public float TimeLength
        {
            get
            {
                if (_anim != null)
                {
                    return _anim.GetCurrentAnimatorStateInfo(0).length;
                }

                return _defaultAnimDuration;
            }
        }

        public virtual void Init(Hashtable args)
        {
        }

        public void PlayOnce(Action onComplete)
        {
            StartCoroutine(PlayOnceCo(onComplete));
        }

        public IEnumerator PlayOnceCo()
        {
            // Returns at once when the root is already on, so an overlapping request neither
            // restarts nor shortens the running effect. The callback overload still fires right
            // away in that case.
            if (isOn)
            {
                yield break;
            }

            _fxRoot.SetActive(true);

            yield return PlayOnceCoInternal();

            _fxRoot.SetActive(false);
        }

        public IEnumerator PlayOnceCo(Action onComplete)
        {
            yield return PlayOnceCo();

            onComplete?.Invoke();
        }

        protected virtual IEnumerator PlayOnceCoInternal()
        {
            if (_anim != null)
            {
                // The length is read one frame after the root was switched on, not immediately.
                yield return null;
                var length = _anim.GetCurrentAnimatorStateInfo(0).length;
                yield return new WaitForSeconds(length);
            }
            else
            {
                yield return new WaitForSeconds(_defaultAnimDuration);
            }
        }

        public virtual void Play()
        {
            if (isOn)
            {
                return;
            }

            _fxRoot.SetActive(true);
        }

        public virtual void Stop()
        {
            _fxRoot.SetActive(false);
        }

        public void Toggle()
        {
            if (isOn)
            {
                Stop();
            }
            else
            {
                Play();
            }
        }
    }
}
