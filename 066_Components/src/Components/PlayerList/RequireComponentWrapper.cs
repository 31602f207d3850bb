/*
 * Base for behaviours that use a sibling component of type T. The component is fetched with
 * GetComponent on first use and cached, and fetched again if Unity reports it destroyed.
 */
using UnityEngine;

namespace Components.PlayerList
{
    public class RequireComponentWrapper<T>:MonoBehaviour where T:Component
    {
        private T _component;
        public T Component
        {
            get
            {
                if (!_component)
                {
                    return _component = GetComponent<T>();
                }

                return _component;
            }
        }
    }
}
