/*
 * Shows a named group of particle systems for a set time. A model applies only when its name
 * matches this view's particleName or ForceModel is set. Showing starts every particle and arms a
 * timer that later stops them and calls OnCompleted. Each applied model first cancels the previous
 * timer.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Components;
using UniRx;
using UnityEngine;

namespace Common.Effects.Scripts
{
    public class ParticleShowView : ModelingView<ParticleShowView.Model>
    {
        [SerializeField] private string particleName;
        [SerializeField] private ParticleSystem[] particles;
        private IDisposable _showDisposable;

        public override Task UpdateView(Model model)
        {
            if (particleName != model.ParticleName && !model.ForceModel) return Task.CompletedTask;

            _showDisposable?.Dispose();
            // Hiding only deactivates the object. Because the timer was cancelled above, the
            // earlier model's OnCompleted is not called.
            if (!model.IsShow)
            {
                gameObject.SetActive(false);
                return Task.CompletedTask;
            }

            gameObject.SetActive(true);
            SetParticlesVisible(true);
            // A duration of -1 means none was given, so the longest main duration among the
            // particles is used and written back to the model. For example, particles of 1.5 and 3
            // seconds give 3. With an empty particles array, Max throws here.
            model.Duration = model.Duration != -1f ? model.Duration : particles.Max(p => p.main.duration);
            _showDisposable = Observable.Timer(TimeSpan.FromSeconds(model.Duration)).Subscribe(_ =>
            {
                SetParticlesVisible(false);
                model.OnCompleted?.Invoke();
            });
            return Task.CompletedTask;
        }

        private void SetParticlesVisible(bool visible)
        {
            TypeUtility.ForEach(particles, p =>
            {
                p.gameObject.SetActive(visible);
                if (visible)
                {
                    p.Play();
                    return;
                }

                p.Stop();
            });
        }

        public class Model
        {
            public bool IsShow;
            public string ParticleName;
            public bool ForceModel;
            public Action OnCompleted;
            public float Duration = -1f;
        }
    }
}
