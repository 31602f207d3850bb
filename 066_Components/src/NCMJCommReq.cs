using UnityEngine;

/// <summary>
/// Holds no state; Start and Update do nothing, so attaching it has no effect.
/// </summary>
public class NCMJCommReq : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
