/*
 * Top-bar button that becomes visible once it receives a model and, on click, reports the click
 * and invokes the model's callback.
 */
using System;
using Components;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Home
{
    public class GameRecordWidget : ModelingViewInTime<GameRecordWidget.Model>
    {
        public class Model
        {
            public Action callback;
        }

        private Model m_Model;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            m_Model = model;
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Relies on UpdateModel having stored a model; a null callback is skipped.
        /// </summary>
        public void OnClickBtn()
        {
            GA.Report(GADesigns.HomeTopbarGameRecord);
            if (m_Model.callback != null)
            {
                m_Model.callback();
            }
        }
    }
}
