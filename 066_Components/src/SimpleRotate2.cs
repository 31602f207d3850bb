using UnityEngine;
using static Common.AppController;

public class SimpleRotate2 : MonoBehaviour {


    public Vector3 Speed;


    // Update is called once per frame
    void Update()
    {
        // Rotates by Speed degrees per second on each axis, frame-rate independent.
        transform.Rotate(Quaternion.Euler(Speed * Time.deltaTime).eulerAngles);
       
    }
}
