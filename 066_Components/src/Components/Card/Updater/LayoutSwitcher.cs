/*
 * Swaps a card area's layout, and optionally its card root, for an alternate one and back, driven
 * by SwitchRight messages or direct calls. UpdateModel filters messages by area type and index,
 * UpdateLayoutConfig swaps the area's safeLayout and CardRoot while keeping the originals in temp
 * and rawRoot, and UpdateLayout then calls area.ReSort. A switch made without keep starts a timer
 * that switches back after timeAuto seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Components.Attributes;
namespace Components.Card.Updater
{
    public delegate float SwitchDelegate<in T>(T cardValue);

    /// <summary>
    /// Message addressed to one area by type and index; the constructor always leaves Reset false.
    /// </summary>
    [GameBase.EventQueueMessage("", "game", Channel = "game")]
    public struct SwitchRight
    {
        public CardAreaType type;
        public int index;
        public bool can;
        public bool SwitchCfgOnly;
        public bool switchNow;
        public bool keepState;
        public bool Reset;
        public SwitchRight(CardAreaType type, int index, bool can, bool switchNow = false, bool keepState = true, bool switchCfgOnly = false)
        {
            this.type = type;
            this.index = index;
            this.can = can; this.switchNow = switchNow;
            this.keepState = keepState;
            this.SwitchCfgOnly = switchCfgOnly;
            this.Reset = false;
        }
    }
    /// <summary>
    /// 切换布局
    /// </summary>
    public class LayoutSwitcher : Components.ModelingViewInTime<SwitchRight>
    {
        [SerializeField]
        private CardArea area;
        [SerializeField]
        private CardsLayout layout;
        [SerializeField, AllowNone]
        private Transform newRoot = null;
        [SerializeField]
        private float timeAuto = 30;
        public bool canSwitch = false;
        private bool isSwitched = false;
        private ICardsLayout temp;
        private Transform rawRoot;
        private Coroutine c;
        private bool isSwitching = false;
        protected override void UpdateModel(SwitchRight model, ref float timeTaken)
        {
            // Reset skips the area check: it clears canSwitch and restores the original layout if
            // this switcher is switched.
            if (model.Reset)
            {
                canSwitch = false;
                if (isSwitched) Switch(true, false);
                return;
            }
            {
                if (area.areaType == model.type && area.areaIndex == model.index)
                {
                    canSwitch = model.can;
                    if (model.switchNow)
                    {
                        // Config-only toggles layout and root without calling ReSort, leaving
                        // timeTaken unchanged.
                        if (model.SwitchCfgOnly)
                        {
                            this.UpdateLayoutConfig(!isSwitched);
                        }
                        else
                            timeTaken = Switch(true, model.keepState);
                    }
                }
            }
        }

        public bool CanSwitch(CardArea cardArea)
        {
            return canSwitch && cardArea == area;
        }

        public float Switch(bool force = false, bool keep = false)
        {
            // force bypasses canSwitch; each call toggles between the alternate and original
            // layouts and returns what area.ReSort returns.
            if (!force && !canSwitch) return 0.0f;
            if (!isSwitched)
            {
                // Without keep, the alternate layout reverts by itself after timeAuto seconds;
                // switching back earlier stops that coroutine.
                if (!keep)
                    c = StartCoroutine(AutoRecovery());
                return UpdateLayout(true);
            }
            else
            {
                if (c != null) StopCoroutine(c);
                return UpdateLayout(false);
            }
        }

        public void HoverSwitch(bool force = false, bool keep = false)
        {
            // Ignores further calls for 0.5 seconds after a switch.
            if (isSwitching) return;
            isSwitching = true;
            Switch(force, keep);
            StartCoroutine(ResetSwitching());
        }

        private IEnumerator ResetSwitching()
        {
            yield return new WaitForSeconds(0.5f);
            isSwitching = false;
        }

        public void SwitchFromView(bool keep)
        {
            Switch(true, keep);
        }

        private void UpdateLayoutConfig(bool needSwitched)
        {
            // temp and rawRoot hold the area's values from the last switch-in, and switching out
            // restores them; the root swap only happens when newRoot is set.
            isSwitched = needSwitched;
            if (needSwitched)
            {
                temp = area.safeLayout;
                area.safeLayout = layout;
            }
            else
            {
                area.safeLayout = temp;
            }
            if(newRoot)
            {
                if (needSwitched)
                {
                    rawRoot = area.CardRoot;
                    area.CardRoot = newRoot;
                }
                else
                {
                    area.CardRoot = rawRoot;
                }
            }
        }

        private float UpdateLayout(bool needSwitched)
        {
            UpdateLayoutConfig(needSwitched);
            return area.ReSort(false);
        }

        private IEnumerator AutoRecovery()
        {
            yield return new WaitForSeconds(timeAuto);
            // Reverts through UpdateLayout, so isSwitched is cleared as well.
            UpdateLayout(false);
        }
    }
}
