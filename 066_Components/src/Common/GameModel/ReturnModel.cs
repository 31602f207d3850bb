/*
 * Holds a return handler and whether returning is allowed, which defaults to true.
 */
using GameBase;
using System;

namespace Common.GameModel
{
    public class ReturnModel
    {
        public bool canReturn;
        public Action onReturn;

        public ReturnModel(Action onReturn, bool canReturn = true)
        {
            this.canReturn = canReturn;
            this.onReturn = onReturn;
        }
    }
}
