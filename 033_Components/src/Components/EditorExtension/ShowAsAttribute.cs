/*
 * Unity PropertyAttribute that keeps the string passed to its constructor in nick.
 */
using UnityEngine;

namespace Components.EditorExtension
{
    public class ShowAsAttribute : PropertyAttribute
    {
        public string nick;

        public ShowAsAttribute(string nick)
        {
            this.nick = nick;
        }
    }
}
