/*
 * Indexes one object's public instance methods that pass a filter, grouping them by the command
 * string of their first parameter's type and recording the channel the filter reports for each
 * command; EventQueue builds one per receiver.
 */
using System.Collections.Generic;
using System.Reflection;

namespace GameBase
{
    class MethodInfoHelper
    {
        private Dictionary<string, List<MethodInfo>> m_MethodDict;
        private Dictionary<EventCmd, string> m_EventChannelMap;
        private static MethodInfo[] NoMethods = new MethodInfo[0];

        public MethodInfoHelper(object obj, MethodFilterDelegate filter)
        {
            m_MethodDict = new Dictionary<string, List<MethodInfo>>();
            m_EventChannelMap = new Dictionary<EventCmd, string>();
            string channel;
            foreach (var method in obj.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                if (filter(method, out channel))
                {
                    // The filter must guarantee a first parameter whose type has a command;
                    // EventQueue's filter checks for two parameters.
                    var cmdType = EventCmdHelper.GetCmdFromType(method.GetParameters()[0].ParameterType);
                    var key = cmdType.Cmd;
                    // Keyed by the Cmd string, so distinct EventCmd objects with the same string
                    // share one list.
                    if (m_MethodDict.ContainsKey(key))
                    {
                        m_MethodDict[key].Add(method);
                    }
                    else
                    {
                        m_MethodDict.Add(key, new List<MethodInfo> { method });
                    }

                    // Later methods for the same command keep the first channel found.
                    if (!m_EventChannelMap.ContainsKey(cmdType))
                    {
                        m_EventChannelMap.Add(cmdType, channel);
                    }
                }
            }
        }

        public IEnumerable<MethodInfo> GetMethodsWithCmd(EventCmd cmd)
        {
            var key = cmd.Cmd;
            if (m_MethodDict.ContainsKey(key))
            {
                return m_MethodDict[key];
            }
            else
            {
                // A shared empty array, so commands with no handler allocate nothing.
                return NoMethods;
            }
        }

        public IEnumerable<KeyValuePair<EventCmd, string>> GetEventChannelTable()
        {
            return m_EventChannelMap;
        }
    }
}
