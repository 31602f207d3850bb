/*
 * Carries a readonly visibility flag and click callback, both fixed at construction.
 */
using System;

namespace Components.TopicApp.PropTaskApp
{
    public class ReturnFromTaskBoxViewModel
    {
        public readonly bool IsShow;
        public readonly Action OnClick;

        public ReturnFromTaskBoxViewModel(bool isShow, Action onClick)
        {
            OnClick = onClick;
            IsShow = isShow;
        }
    }
}
