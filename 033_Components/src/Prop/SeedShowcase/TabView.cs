using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Prop.SeedShowcase
{
    public class TabView : MonoBehaviour
    {
        [SerializeField] private Toggle toggle;
        [SerializeField] private Text textName;
        [SerializeField] private GameObject fxPrefab;
        [SerializeField] private GameObject fxParent;

        private Action _onClick;
        private ToggleGroup _toggleGroup;

        /// <summary>
        /// Each call instantiates another effect and adds another listener, so it is meant to run
        /// once per tab.
        /// </summary>
        public Task UpdateView(string tabName, Action onClick, bool isToggleOn, ToggleGroup toggleGroup)
        {
            _toggleGroup = toggleGroup;
            Instantiate(fxPrefab, fxParent.transform);
            // The toggle takes the initial state without raising its event, and the handler runs
            // directly so that state shows its effect; _onClick is not set yet, so starting on
            // triggers no click action.
            toggle.SetIsOnWithoutNotify(isToggleOn);
            OnToggleValueChanged(isToggleOn);
            toggle.onValueChanged.AddListener(OnToggleValueChanged);
            textName.text = tabName;
            _onClick = onClick;
            return Task.CompletedTask;
        }

        public void SetToggle(bool isOn, bool forceExcuteCallback = false)
        {
            // A forced call runs the handler here only when the value does not change, because
            // assigning an unchanged isOn raises no Toggle event; a real change runs it through the
            // listener.
            if (toggle.isOn == isOn & forceExcuteCallback)
            {
                OnToggleValueChanged(isOn);
            }
           
            toggle.isOn = isOn;
        }

        public void SetToggleInteractable(bool interactable)
        {
            toggle.interactable = interactable;
        }

        private void OnToggleValueChanged(bool isOn)
        {
            // The group is attached lazily, on the first state change, rather than at creation.
            if (toggle.group == null)
            {
                toggle.group = _toggleGroup;
            }

            fxParent.SetActive(isOn);
            if (isOn)
            {
                _onClick?.Invoke();
            }
        }

        public void Dispose()
        {
            _onClick = null;
            toggle.group = null;
            toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        }
    }
}
