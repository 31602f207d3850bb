/*
 * Each frame, this copies targetGo's active-in-hierarchy state onto updateGo. It also passes the
 * new state to the IActiveDelegate component that Awake found on updateGo. Nothing is done while
 * the two states already agree.
 */
using Components.Attributes;
using Home3D;
using UnityEngine;

namespace Components.Guide.Scripts
{
    public class ActiveWithTarget:MonoBehaviour
    {
        [SerializeField] private GameObject updateGo;
        [SerializeField] private GameObject targetGo;
        private IActiveDelegate _activeDelegate;

        private void Awake()
        {
            _activeDelegate=updateGo.GetComponent<IActiveDelegate>();
        }
        private void Update()
        {
            UpdateActive();
        }

        private void UpdateActive()
        {
            if(updateGo.activeInHierarchy!=targetGo.activeInHierarchy)
            {
                updateGo.SetActive(targetGo.activeInHierarchy);
                _activeDelegate.SetActive(targetGo.activeInHierarchy);
            }
        }
    }
}
