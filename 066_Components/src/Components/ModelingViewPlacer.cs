/*
 * Creates, shows, hides or destroys one prefab instance in response to game-channel Model messages
 * carrying a matching id. The instance is registered for view models unless its
 * ModelingViewRegHelper does that itself.
 */
using GameBase;
using UnityEngine;

namespace Components
{
    public class ModelingViewPlacer : ModelingViewInTime<ModelingViewPlacer.Model>
    {
        [EventQueueMessage(Channel = "game")]
        public class Model
        {
            public bool instantiate;
            public bool active;
            public string id;
        }

        [SerializeField]
        string id;
        
        [SerializeField]
        ModelingViewRegHelper ModelingViewPrefab;

        [SerializeField]
        Transform PlaceParent;

        GameObject m_instanceView;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // Messages for other ids are ignored, so several placers can share the channel.
            if (model.id != id)
                return;

            if (model.instantiate)
            {
                // The prefab is instantiated only once; later instantiate messages only toggle
                // visibility.
                if (m_instanceView == null)
                {
                    var instance = Object.Instantiate(ModelingViewPrefab);
                    if (!instance.IsAutoRegister)
                    {
                        // An auto-registering helper already subscribed its views in Awake, so
                        // registering again is skipped.
                        instance.Register();
                    }

                    if (PlaceParent != null)
                    {
                        instance.transform.parent = PlaceParent;
                    }
                    
                    // Scale and rotation are copied from the prefab after re-parenting, and the
                    // local position is zeroed so the instance sits at the parent's origin.
                    instance.transform.localScale = ModelingViewPrefab.transform.localScale;
                    instance.transform.localPosition = Vector3.zero;
                    instance.transform.localRotation = ModelingViewPrefab.transform.localRotation;
                    m_instanceView = instance.gameObject;
                }
                
                m_instanceView.SetActive(model.active);
                    
            }
            else
            {
                // instantiate false destroys the instance; a later instantiate message creates a
                // new one.
                if (m_instanceView != null)
                {
                    Object.Destroy(m_instanceView);
                    m_instanceView = null;
                }
            }
        }
    }
}
