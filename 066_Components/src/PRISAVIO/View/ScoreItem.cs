/*
 * Shows one pressable score button. Show applies a model that sets the label, whether the button
 * looks pressed, its text colours and click sound, and whether OnPress forwards its score to the
 * model's callback. A button looks dark when it is must-ask or pressed. It accepts presses only
 * when it belongs to the local player, is not pressed and is not must-ask.
 */
using SDH.View;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace PRISAVIO.View
{
	public class ScoreItem : MonoBehaviour
	{
		public class Model
		{
			
			public bool IsPressed;
			public bool IsSelf;
			/// <summary>
			/// Default score used when a model is built without setting Score.
			/// </summary>
			public int Score = -5;
			public Action<int> Callback;
			public bool MustAsk;
            public AudioSource AudioSource;
			public bool IsPass;
		}

		[SerializeField] private Text m_Text;
		[SerializeField] private Components.UI.TextVerticalGradientColor m_TextColor;
		[SerializeField] private MeshRenderer m_MeshRender;
		[SerializeField] private Material m_NormalMat;
		[SerializeField] private Material m_PressedMat;
		[SerializeField] private Transform m_BtnTrans;
		[SerializeField] private Vector3 m_NormalPos = Vector3.zero;
		[SerializeField] private Vector3 m_PressedPos = new Vector3(0, -0.002f, 0);

		/// <summary>
		/// Searched in order by GetLevel, where the first entry whose MinScore is at or below the
		/// score wins, so entries should run from the highest MinScore down.
		/// </summary>
		[SerializeField] private AskedScoreView.LevelConfig[] m_LevelConfigs;
		[SerializeField] private AskedScoreView.LevelConfig m_DarkConfig;

		private AudioSource _audioSource;
		private Model m_Model;
		private bool canPress;
        public void Show(Model model)
        {
			m_Model = model;

            m_Text.text = model.IsPass? "不 叫" : model.Score.ToString();

			bool isDark = model.MustAsk || model.IsPressed;
            m_MeshRender.sharedMaterial = isDark ? m_PressedMat : m_NormalMat;
			m_BtnTrans.localPosition = isDark ? m_PressedPos : m_NormalPos;

            // Only a non-null source replaces the stored one, so later Show calls without an
            // AudioSource keep the earlier source.
            if(model.AudioSource!=null)
            {
                _audioSource = model.AudioSource;
            }

            ShowTextColorAndAudio(isDark, model.Score);

            CalculateCanPress();
        }

        private void ShowTextColorAndAudio(bool isDark, int score)
        {
            if (isDark)
            {
                m_TextColor.SetColor(m_DarkConfig.topColor, m_DarkConfig.bottomColor);
			}
			else
			{
                var config = GetLevel(score);
                m_TextColor.SetColor(config.topColor, config.bottomColor);
				// Dark buttons keep their existing clip; only lit buttons take the level's clip,
				// and only when that level has one.
				if(_audioSource!=null&&config.audioClip!=null)
				{
					_audioSource.clip = config.audioClip;
				}
            }
        }

        private void CalculateCanPress()
        {
            if (m_Model.MustAsk)
            {
                canPress = false;
                return;
            }
            if (m_Model.IsSelf)
            {
                canPress = !m_Model.IsPressed;
                return;
            }
            canPress = false;
        }

        public void OnPress()
        {
            if(canPress && m_Model.Callback!=null)
            {
                m_Model.Callback(m_Model.Score);
				_audioSource?.Play();
            }
        }

        private AskedScoreView.LevelConfig GetLevel(int score)
        {
            for (int i = 0; i < m_LevelConfigs.Length; i++)
            {
                if (m_LevelConfigs[i].MinScore <= score)
                {
                    return m_LevelConfigs[i];
                }
            }
            // No level matched, for example a score below every MinScore, so the first entry is
            // used; an empty array makes this index throw.
            return m_LevelConfigs[0];
        }
    }
}
