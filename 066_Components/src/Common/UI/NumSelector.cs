/*
 * A numeric stepper: Init sets the range, the clamped starting value and the step. The two buttons
 * then move the value by the step without leaving the range. Every change refreshes the text and
 * button states and raises OnValueChanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common.UI
{
    public class NumSelector : MonoBehaviour
    {
        [SerializeField]
        Button ButtonSub, ButtonAdd;
        [SerializeField]
        Text TextValue;
        int m_maxValue;
        int m_minValue;
        int m_curValue;
        int m_step;

        public int Value => m_curValue;
        public event System.EventHandler OnValueChanged;

        public void Init(int maxValue, int minValue, int defaultValue, int step = 1)
        {
            if(maxValue < minValue)
            {
                throw new System.ArgumentException("invalid argument!");
            }

            m_maxValue = maxValue;
            m_minValue = minValue;
            m_curValue = Mathf.Clamp(defaultValue, minValue, maxValue);
            // The step is capped at the range width; for example, min 1, max 3 and step 5 give a
            // step of 2.
            m_step = Mathf.Min(step, maxValue - minValue);
            RefreshView();
        }

        void Awake()
        {
            ButtonSub.onClick.AddListener(OnBtnSubClick);
            ButtonAdd.onClick.AddListener(OnBtnAddClick);
        }

        void OnBtnSubClick()
        {
            // Stops at the minimum; for example, from 2 with step 3 and min 1 the value becomes 1.
            m_curValue = Mathf.Max(m_minValue, m_curValue - m_step);
            RefreshView();
        }

        void OnBtnAddClick()
        {
            m_curValue= Mathf.Min(m_maxValue, m_curValue + m_step);
            RefreshView();
        }
        
        void RefreshView()
        {
            TextValue.text = m_curValue.ToString();  
            // Each button is disabled once the value reaches its bound.
            ButtonAdd.interactable = m_curValue < m_maxValue;
            ButtonSub.interactable = m_curValue > m_minValue;
            // Raised on every refresh, including the one in Init and clicks that leave the value
            // unchanged at a bound.
            OnValueChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
