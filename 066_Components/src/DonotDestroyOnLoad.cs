/*
 * Keeps its GameObject alive across scene loads, starting from Awake.
 */
using UnityEngine;

public class DonotDestroyOnLoad : MonoBehaviour {

    void Awake()
    {
        GameObject.DontDestroyOnLoad(gameObject);
    }
}
