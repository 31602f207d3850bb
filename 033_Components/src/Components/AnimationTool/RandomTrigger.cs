/*
 * Fires onTrigger after a random delay between rangeSeconds.Min and Max each time the component is
 * enabled, repeating while loop is set and otherwise disabling itself. Each enable creates a fresh
 * token source that OnDisable cancels, which ends the pending wait.
 */
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using ViewComponents.Async;
using UnityEngine.Events;
using ViewComponents.Data;

namespace Components.AnimationTool
{
    /// <summary>
    /// 视图随机延迟触发器
    /// </summary>
    public class RandomTrigger : MonoBehaviour
    {
        public UnityEvent onTrigger;
        [SerializeField] private FloatRange rangeSeconds;
        [SerializeField] private bool loop;
        private CancellationTokenSource _cancellationToken;

        private async void OnEnable()
        {
            _cancellationToken = new CancellationTokenSource();
            await Do();
        }

        private void OnDisable()
        {
            _cancellationToken.Cancel(false);
        }

        private async Task Do()
        {
            await new InterruptibleWaitForSeconds(
                Random.Range(rangeSeconds.Min, rangeSeconds.Max),
                _cancellationToken.Token);
            // Skips firing when the component was disabled during the wait.
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }

            onTrigger?.Invoke();

            // Looping recurses with the same token; otherwise disabling runs OnDisable, which
            // cancels it.
            if (loop)
                await Do();
            else
                enabled = false;
        }
    }
}
