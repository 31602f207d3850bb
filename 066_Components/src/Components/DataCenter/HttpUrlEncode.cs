using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Components.DataCenter
{
    namespace External.Sharing.Android
    {
        class HttpUrlEncode {
            /// <summary>
            /// A list rather than a dictionary, so duplicate keys are allowed and each one is
            /// emitted in the order it was added.
            /// </summary>
            List<KeyValuePair<string, string>> m_keyValues = new List<KeyValuePair<string, string>>();
            
            public void addKeyValue(string key, string value)
            {
                m_keyValues.Add(new KeyValuePair<string, string>(key, value));
            }

            public string getEncodeUrl(string url)
            {
                string paras = getEscapeKeyValues();
                if (string.IsNullOrEmpty(paras))
                {
                    return url;
                }

                // For example, "host/p" with pairs (x,1) and (y,2) gives "host/p?x=1&y=2". The
                // base URL itself is not escaped.
                return string.Format("{0}?{1}", url, paras);
            }

            private string getEscapeKeyValues()
            {
                if (m_keyValues.Count > 0)
                {
                    StringBuilder result = new StringBuilder();
                    for (int i = 0; i < m_keyValues.Count; i++)
                    {
                        KeyValuePair<string, string> pair = m_keyValues[i];
                        // Only the first pair is written without a leading '&'.
                        if (i == 0)
                        {
                            result.AppendFormat("{0}={1}", WWW.EscapeURL(pair.Key), WWW.EscapeURL(pair.Value));
                        }
                        else
                        {
                            result.AppendFormat("&{0}={1}", WWW.EscapeURL(pair.Key), WWW.EscapeURL(pair.Value));
                        }
                    }

                    return result.ToString();
                }
                else
                {
                    return "";
                }
            }
        }
    }
}
