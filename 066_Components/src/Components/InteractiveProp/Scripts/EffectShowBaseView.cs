/*
 * Base for effect views that a hub spawns: UpdateView just forwards the model to ShowEffect, and
 * the returned task marks when the effect is finished.
 */
using System;
using System.Threading.Tasks;

using UnityEngine;

namespace Components.InteractiveProp.Scripts
{
    public abstract class EffectShowBaseView : ModelingView<EffectShowView.Model>, IDisposable
    {
        protected abstract Task ShowEffect(EffectShowView.Model model);

        public abstract void Dispose();

        public override Task UpdateView(EffectShowView.Model model)
        {
            return ShowEffect(model);
        }
    }
}
