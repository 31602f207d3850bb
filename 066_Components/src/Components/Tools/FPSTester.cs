/*
 * Measures and draws a frame-rate readout, and the static isShow flag gates every step. Update
 * counts frames and, once at least updateInterval real seconds have passed, turns the count into
 * an average. OnGUI draws the last average. Start primes the timer only when isShow is already
 * true at that point.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.Tools
{
    public class FPSTester :MonoBehaviour
    {
	    public static bool isShow;
	    public float updateInterval = 0.5f;
	    float lastTime;
	    int frames;
	    float fps;
	    float observeFps  = 15;

	    GUIStyle guiStyle = new GUIStyle();
        void Start()
        {
            if (!isShow)
            {
	            return;
            }
            guiStyle.fontSize = 40;
            guiStyle.normal.textColor = Color.green;
            lastTime = Time.realtimeSinceStartup;
            frames = 0;
        }

        void Update()
        {
            if (!isShow)
            {
	            return;
            }
            ++frames;
            float timeNow = Time.realtimeSinceStartup;
            if (timeNow >= lastTime + updateInterval)
            {
                // The count is divided by the time actually elapsed, not by updateInterval: 31
                // frames over 0.52 s gives about 59.6.
                fps = frames / (timeNow - lastTime);
                frames = 0;
                lastTime = timeNow;
            }
        }

        void OnGUI()
        {
            if (!isShow)
            {
	            return;
            }
            // The label uses a fixed screen-pixel rectangle and two decimals, e.g. "59.62".
            GUI.Label(new Rect(20,900,150,60),fps.ToString("F2"),guiStyle);
        }
    }
}
