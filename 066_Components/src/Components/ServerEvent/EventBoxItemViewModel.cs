/*
 * Carries one event row's key, text, time and sender, plus remove and replay callbacks that
 * EventBoxView fills in.
 */
using System;
using Components.User;

namespace Components.ServerEvent
{
    public class EventBoxItemViewModel
    {
        public int ItemKey;
        public string Message;
        public DateTime Time;
        public UserData Sender;
        public Action RemoveDelegate;
        public Action ReplayDelegate;
    }
}
