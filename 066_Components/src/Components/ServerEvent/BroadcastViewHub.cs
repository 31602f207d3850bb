/*
 * Plays queued broadcast announcements one at a time. UpdateView only enqueues the model, and it
 * starts the playback loop only when no loop is running, so calls that arrive during playback just
 * lengthen the queue. The loop activates this object and plays the broadcast clip once per run.
 * For each queued model it instantiates the prefab configured for the model's style, falling back
 * to the Default style, awaits that view's UpdateView, then destroys it and dequeues. When the
 * queue is empty the object deactivates and the running flag clears.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.Extend;
using Components.Prop;
using Nornerio.CoreData.Events;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;

namespace Components.ServerEvent
{
    public class BroadcastViewHub : ModelingView<BroadcastView.Model>
    {
        [SerializeField] private ConfigItem[] viewConfig;

        /// <summary>
        /// Set when the loop starts and cleared only after the queue drains, so a second concurrent
        /// loop is never started.
        /// </summary>
        private bool isRunning;

        public override Task UpdateView(BroadcastView.Model model)
        {
            broadcastModelQueue.Enqueue(model);
            if (!isRunning)
            {
                RunMargueeCo().Ignore();
            }
            return Task.CompletedTask;
        }

        private BroadcastView Get(ServerEventShowStyle style)
        {
            // A style with no entry yields a default ConfigItem whose View is null, which lets the
            // caller fall back to the Default style.
            return viewConfig.FirstOrDefault(c => c.Style == style).View;
        }

        private async Task RunMargueeCo()
        {
            isRunning = true;
            gameObject.SetActive(true);

            SingletonSceneMonoBehaviour<PropAudioSourceMgr>.FindInstance.PlayBroadcastClip();

            while (Application.isPlaying && broadcastModelQueue.Count > 0)
            {
                BroadcastView.Model model = broadcastModelQueue.Peek();
                BroadcastView prefab = Get(model.showStyle) ?? Get(ServerEventShowStyle.Default);

                if (prefab != null)
                {
                    BroadcastView view = Instantiate(prefab, transform, false);
                    await view.UpdateView(model);
                    view.gameObject.SafeDestroy();
                    broadcastModelQueue.Dequeue();
                }
                else
                {
                    broadcastModelQueue.Dequeue();
                }
            }
            gameObject.SetActive(false);
            isRunning = false;
        }

        private Queue<BroadcastView.Model> broadcastModelQueue = new Queue<BroadcastView.Model>();

        [System.Serializable]
        private struct ConfigItem
        {
            public ServerEventShowStyle Style;
            public BroadcastView View;
        }
    }
}
