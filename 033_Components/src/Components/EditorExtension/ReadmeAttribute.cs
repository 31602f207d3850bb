/*
 * Unity PropertyAttribute allowed on any target; it stores the single string passed to its
 * constructor.
 */
using UnityEngine;

namespace Components.EditorExtension
{
    [System.AttributeUsage(System.AttributeTargets.All)]
    public class ReadmeAttribute : PropertyAttribute
    {
        public string content;

        public ReadmeAttribute(string content)
        {
            this.content = content;
        }
    }
}
