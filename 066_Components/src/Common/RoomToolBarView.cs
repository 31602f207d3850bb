/*
 * Applies a toolbar model to the RoomToolBar on the same object. The return button's interactable
 * state follows canExitRoom. When onExitRoom is set, the button's listeners are replaced with one
 * that calls GAImportRoom.ExitRoom and then the callback.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using Components;
using GameBase;

namespace Common
{
    [RequireComponent(typeof(RoomToolBar))]
    public class RoomToolBarView : ModelingViewInTime<RoomToolBarView.Model>
    {
        [TestModel]
        public Model testModel;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            var toolbar = GetComponent<RoomToolBar>();
            if (toolbar == null)
            {
                return;
            }
            UpdateExitButton(toolbar, model);
        }

        void UpdateExitButton(RoomToolBar toolbar, Model model)
        {
            toolbar.m_BtnReturn.interactable = model.canExitRoom;
            // A model without onExitRoom leaves the button's existing listeners in place, so an
            // earlier model's callback keeps firing.
            if (model.onExitRoom != null)
            {
                toolbar.m_BtnReturn.onClick.RemoveAllListeners();
                toolbar.m_BtnReturn.onClick.AddListener(() =>
                {
                    GAImportRoom.ExitRoom();
                    if (model.onExitRoom != null)
                    {
                        model.onExitRoom();
                    }
                }
                );
            }
        }

        [Serializable]
        [EventQueueMessage("", "game.common")]
        public class Model
        {
            public bool canExitRoom;
            public Action onExitRoom;
        }
    }
}
