/*
 * At Start, widens the attached camera's field of view on screens taller, relative to their width,
 * than the design aspect.
 */
using System;
using UnityEngine;


public class CameraScale : MonoBehaviour
{
    [SerializeField]
    int Width = 1920;
    [SerializeField]
    int Height = 1080;
    // Use this for initialization
    void Start()
    {
        // 设计宽
        int designWidth = Width;
        // 设计高
        int designHeight = Height;

        int realHeight;                                                         // 实际高
        // Example: on a 1440×1080 screen, 0.75 is greater than 0.5625, so realHeight is
        // 1920/1440×1080 = 1440. That gives a factor of 1440/1080 ≈ 1.33 on the field of view.
        if (Convert.ToSingle(Screen.height) / Screen.width > Convert.ToSingle(designHeight) / designWidth)  // 当前宽高比小于设计宽高比
        {
            realHeight = Mathf.RoundToInt(System.Convert.ToSingle(designWidth) / Screen.width * Screen.height);
        }
        else
            realHeight = designHeight;


        Camera cam = GetComponent<Camera>();
        float dd = Convert.ToSingle(realHeight) / Height;
        cam.fieldOfView = cam.fieldOfView * dd;
    }
}
