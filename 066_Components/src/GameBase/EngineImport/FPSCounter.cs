using UnityEngine;
using UnityEngine.UI;

namespace GameBase.EngineImport {
    /// <summary>
    /// A simple FPS counter.
    /// Attach it to a GameObject along with a Text component to visualize the frame rate.
    /// </summary>
    [RequireComponent (typeof(Text))]
    public class FPSCounter : MonoBehaviour {

        //The update interval in seconds
        public float updateInterval = 0.5f;

        //Used by the calculations
        private float accum;
        private int frames;
        private float timeLeft;

        void Start() {
            timeLeft = updateInterval;
        }

        void Update() {
            //Get the time between frames for the calculation 
            //scaled to avoid technical difficulties when the game speed is modified
            float deltaSeconds = Time.timeScale * Time.deltaTime;
            // Uses scaled time, so with timeScale 0 the interval never ends and the text stops
            // updating.
            timeLeft -= deltaSeconds;
            accum += deltaSeconds;
            frames += 1;

            //Calculation
            if(timeLeft <= 0) {
                // For example, 30 frames over 0.5 s of accumulated time shows "fps: 60.00".
                GetComponent<Text>().text = "fps: " + (frames / accum).ToString("f2");

                timeLeft = updateInterval;
                accum = 0;
                frames = 0;
            }
        }
    }
}
