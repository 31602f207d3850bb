/*
 * Shows the countdown bar. Each CountDownData sets the slider to its progress, and a change of
 * phase fades the bar image's color to that phase's entry in colors over transitColorDuration. The
 * bar is shown on GameStart and hidden on ClickReturnEvent.
 */
using Components.EventHubSystem;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.UserInput;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Game.MatchThree.View
{
    public class CountDownView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField] private Slider slider;
        [SerializeField] private Image sliderImage;
        [SerializeField] private Color[] colors;

        [SerializeField] private float transitColorDuration = 0.5f;
        
        /// <summary>
        /// Starts at -1 so the first model always counts as a phase change and sets a color.
        /// </summary>
        private int currentPhase = -1;
        private Coroutine transitColorRoutine;

        public void RegisterEventHub(IEventHubForScene hub)
        {
            hub.Register<CountDownData>(ReceiveModel);
            hub.Register<GameStart>(OnGameStart);
            hub.Register<ClickReturnEvent>(OnClickReturn);
        }

        private Task OnClickReturn(ClickReturnEvent arg)
        {
            gameObject.SetActive(false);
            return Task.CompletedTask;
        }

        private Task OnGameStart(GameStart arg)
        {
            gameObject.SetActive(true);
            return Task.CompletedTask;
        }

        
        private void ReceiveModel(CountDownData model)
        {
            slider.value = model.progress;
            if (currentPhase != model.phase)
            {
                currentPhase = model.phase;
                if (transitColorRoutine != null)
                {
                    // Stopping the running fade keeps two fades from writing the color at once.
                    // The new fade starts from whatever color the old one reached.
                    StopCoroutine(transitColorRoutine);
                }
                // model.phase must be a valid index into colors. slider.value is set before this
                // line, and StartCoroutine runs the routine up to its first yield, so the
                // routine's zero check sees the new progress.
                transitColorRoutine = StartCoroutine(TransitColorRoutine(sliderImage.color, colors[model.phase], transitColorDuration));
            }
        }
        
        private IEnumerator TransitColorRoutine(Color start, Color end, float duration)
        {
            // An empty bar takes the new color at once instead of fading.
            if (slider.value == 0)
            {
                sliderImage.color = end;
                yield break;
            }
            
            float time = 0;
            while (time < duration)
            {
                yield return null;
                time += Time.deltaTime;
                // Color.Lerp clamps its factor to 1, so the last frame lands on end. With duration
                // 0.5 and 0.2 s frames, the factors are 0.4, 0.8, then 1.2 clamped to 1.
                sliderImage.color = Color.Lerp(start, end, time / duration);
            }
        }
    }
}
