/*
 * One settlement phase: Initialize, End, and a PlayCo coroutine given the phase data and a
 * callback taking a BalanceModel.
 */
using System;
using System.Collections;
using Mahjong.Balance;

namespace Components.Balance
{
    /// <summary>
    /// 结算阶段
    /// </summary>
    public interface IBalancePhase<T>
    {
        void Initialize();

        IEnumerator PlayCo(T data, Action<BalanceModel> nextCallback);

        void End();
    }
}
