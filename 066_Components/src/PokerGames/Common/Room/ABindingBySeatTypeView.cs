/*
 * Base for table views that only react to models concerning one configured seat: UpdateView checks
 * each model with the subclass's IsForSeat and passes only matching models to HandleModel.
 */
using System.Threading.Tasks;
using Components;
using UnityEngine;

namespace PokerGames.Common.Room
{
    /// <summary>
    /// 根据视角绑定的桌面组件的基类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class ABindingBySeatTypeView<T>: ModelingView<T>
    {
        /// <summary>
        /// Stored as an int for the inspector and cast to GameBase.TSeatType on every update.
        /// </summary>
        [SerializeField] int bindingSeatType;
        
        
        public override Task UpdateView(T model)
        {
            // A model for another seat yields an already completed task, so awaiting callers
            // continue at once.
            if (!IsForSeat(model, (GameBase.TSeatType)bindingSeatType))
            {
                return Task.CompletedTask;
            }

            return HandleModel(model);
        }

        protected abstract bool IsForSeat(T model, GameBase.TSeatType seatType);
        protected abstract Task HandleModel(T model);
    }
}
