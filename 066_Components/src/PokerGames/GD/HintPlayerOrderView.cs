/*
 * Updates order badges on every item or on the one named after the angle index. Order picks the
 * background material and whether the star and base objects show. The landing clip plays once if
 * any updated item is shown. UpdateView then awaits Delay, so a caller awaiting it is held until
 * the badge has been on screen that long.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cheers;
using TMPro;
using UnityEngine;
using ViewComponents.Async;
using Components;
using Components.Audio;

namespace PokerGames.GD
{
    public class HintPlayerOrderItem : MonoBehaviour
    {
        public TMP_Text textMain, textSub;
        public MeshRenderer mrBackground;
        public Material[] matBackground;
        public GameObject goStar, goBase;
        public GameObject goEffect;
    }

    [Serializable]
    public class HintPlayerOrderViewModel
    {
        public bool Show;
        public bool ForAll;
        public int ForAngleIdx;
        public int Order;
        public string MainText, SubText;
        public bool IsEffectActive;
        public float Delay;
    }

    public class HintPlayerOrderView : Components.ModelingView<HintPlayerOrderViewModel>
    {
        public HintPlayerOrderItem[] items;
        public AudioClip landAudio;
        
        [TestModel] public HintPlayerOrderViewModel test;

        public override async Task UpdateView(HintPlayerOrderViewModel model)
        {
            bool hasAudio = false;
            if (model.ForAll)
            {
                foreach (var item in items)
                {
                    // OR-ing the results plays the landing clip a single time however many items
                    // are shown.
                    hasAudio |= UpdateItem(model, item);
                }
            }
            else
            {
                var angleIdx = model.ForAngleIdx.ToString();
                var item = items.FirstOrDefault(i => i.gameObject.name == angleIdx);
                hasAudio = UpdateItem(model, item);
            }
            if (hasAudio)
            {
                App.audioPlayer.PlayOneShot(landAudio, AudioSourceType.Sound);
            }
            
            // The wait comes after the audio, so the sound starts immediately and only the
            // returned task is delayed.
            if (model.Delay > 0)
            {
                await new WaitForSeconds(model.Delay);
            }
        }

        private static bool UpdateItem(HintPlayerOrderViewModel model, HintPlayerOrderItem item)
        {
            item.gameObject.SetActive(model.Show);
            item.textMain.text = model.MainText;
            item.textSub.text = model.SubText;
            var idx = model.Order;
            // Order indexes matBackground directly, so it must be within 0 to the array's length
            // minus 1.
            item.mrBackground.material = item.matBackground[idx];
            // Order 0 shows both star and base. Orders 1 and 2 show only the base, and order 3 or
            // higher shows neither.
            item.goStar.SetActive(idx <= 0);
            item.goBase.SetActive(idx <= 2);
            item.goEffect.SetActive(model.IsEffectActive);
            // Reports whether this item is now visible, which decides the landing clip.
            return model.Show;
        }
    }
}
