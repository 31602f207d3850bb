/*
 * Reports letter events to App.uniReport as three-part string arrays: the send-message metric, the
 * text message type, and an action of create, send or cancel. Each static method sends one report
 * and keeps no state.
 */
using System.Collections.Generic;

namespace Components.GlobalScene
{
    public class LetterPropReport
    {
        const string metric_type = "send-message";
        const string text_message = "text";
        const string action_create = "create";
        const string action_send = "send";
        const string action_cancel = "cancel";
        
        public static void Create()
        {
            App.uniReport.Report(new[]
            {
                metric_type,text_message,action_create
            });
        }
        public static void Send()
        {
            App.uniReport.Report(new[]
            {
                metric_type,text_message,action_send
            });
        }
        public static void Cancel()
        {
            App.uniReport.Report(new[]
            {
                metric_type,text_message,action_cancel
            });
        }
    }
}
