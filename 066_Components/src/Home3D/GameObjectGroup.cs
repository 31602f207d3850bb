/*
 * Toggles a set of objects together: an item with an IActiveDelegate component decides its own
 * visibility, and any other item has its GameObject toggled directly.
 */
using UnityEngine;

namespace Home3D
{
    public class GameObjectGroup : MonoBehaviour 
    { 
        [SerializeField] private GameObject[] items; 
        public void SetActive(bool active) 
        { 
            foreach (var t in items) 
            { 
                var objView = t.GetComponent<IActiveDelegate>(); 
                if (objView != null)
                {
                    objView.SetActive(active);
                }
                else
                {
                    t.SetActive(active);
                }
            } 
        } 
    }
}
