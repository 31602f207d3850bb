/*
 * BatteryView and TimeView refresh their UI whenever SlowUpdateBehaviour calls OnUpdate.
 * BatteryView sets a fill amount and a blended color from the battery level, and TimeView shows
 * the local time as hours and minutes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common.Toolbar
{
    public class BatteryView : SlowUpdateBehaviour
    {
        [SerializeField]
        Image m_progressImg;

        [SerializeField]
        Color m_fullColor;
        [SerializeField]
        Color m_emptyColor;
        float progress 
        { 
            set
            {
                m_progressImg.fillAmount = value;
                // The color blends from m_emptyColor at 0 to m_fullColor at 1; 0.5 gives the
                // halfway mix.
                m_progressImg.color = Color.Lerp(m_emptyColor, m_fullColor, value);
            }
        }

        float batteryLevel 
        {
            // In the editor it returns a random level on every update, on mobile it reads
            // SystemInfo.batteryLevel, and elsewhere it reports full.
            get {
                if (Components.FeatureConfig.IsInEditor)
                {
                    return Random.Range(0.0f, 1.0f);
                }

                if (Components.FeatureConfig.IsMobile)
                {
                    return SystemInfo.batteryLevel;
                }
                return 1;
            }
        } 

        protected override void OnUpdate()
        {
            progress = batteryLevel;
        }
    }

    public class TimeView : SlowUpdateBehaviour
    {
        [SerializeField]
        UnityEngine.UI.Text txtTime;

        protected override void OnUpdate()
        {
            var now = System.DateTime.Now;
            // D2 pads each field to two digits, so 9:05 shows as "09:05".
            txtTime.text = $"{now.Hour:D2}:{now.Minute:D2}";
        }
    }
}
