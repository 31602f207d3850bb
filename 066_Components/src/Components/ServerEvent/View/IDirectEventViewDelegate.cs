/*
 * InitView takes a DirectEventViewModel and an onClose Action; DestroyView takes nothing.
 */
using System;

namespace Components.ServerEvent.View
{
    public interface IDirectEventViewDelegate
    {
        void InitView(DirectEventViewModel model, Action onClose);
        void DestroyView();
    }
}
