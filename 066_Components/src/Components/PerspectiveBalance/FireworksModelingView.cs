/*
 * Turns each model into one call on the fireworks effect view. IsClear takes priority and clears
 * every cached firework. Otherwise Normal plays the normal win, and any other level, which here
 * means Strong, plays the strong win at the model's seat.
 */
using System.Threading.Tasks;
using GameBase;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.PerspectiveBalance
{
    public class FireworksModelingView : ModelingView<FireworksModelingView.Model>
    {
        [SerializeField] private FireworksEffectView _effectView;

        public override Task UpdateView(Model model) {
            if (model.IsClear) {
                _effectView.Clear();
            }
            else if (model.EffectLevel is Model.Level.Normal) {
                _effectView.PlayNormalWinFXBySeatType(model.SeatType);
            }
            else {
                _effectView.PlayStrongWinFxBySeatType(model.SeatType);
            }

            return Task.CompletedTask;
        }
        
        public class Model
        {
            public enum Level
            {
                Normal = 0,
                Strong = 1,
            }
            
            public TSeatType SeatType;
            public bool IsClear;
            public Level EffectLevel;
        }
    }
}
