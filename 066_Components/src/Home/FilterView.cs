/*
 * Builds a grid of toggles for filtering by string keys and keeps a shared selectedKeys set in
 * sync with them. Init merges the selected keys into the options, reuses pooled toggles or
 * instantiates new ones, hides the surplus, and attaches a listener from BuildListener to each.
 * Each listener updates selectedKeys in single- or multi-select mode, passes the live set to the
 * callback, refreshes the status flag and can hide the panel. UpdateStatusView and ClearSelection
 * keep the flag's color, icon and quick-clear click consistent with whether anything is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Home
{
    public class FilterView : MonoBehaviour
    {
        [SerializeField] private ToggleGroup toggleGroup;
        [SerializeField] private bool enableMultiSelection;
        [SerializeField] private bool keepShowingAfterSelect;

        [SerializeField] private GridLayoutGroup layoutGroup;
        [SerializeField] private Toggle togglePrefab;
        /// <summary>
        /// Pool of toggles reused across Init calls. It only grows; entries not needed are
        /// deactivated.
        /// </summary>
        [SerializeField] private List<Toggle> toggles;

        [SerializeField] private FlagView filterStatusView;
        [SerializeField] private Sprite[] m_filterIconSprites;
        [SerializeField] private Color[] m_filterStatusColors;

        [SerializeField] private bool quickClearFilter;
        [SerializeField, Tooltip("是否根据options数量动态调整grid列数，以展示差不多的宽高比")]
        private bool expandGridDynamically;

        /// <summary>
        /// Null until Init runs, and then the same set instance the caller passed in, when one was
        /// given.
        /// </summary>
        private HashSet<string> selectedKeys;
        private Action<HashSet<string>> onFilterChanged;

        public void Init(HashSet<string> options, HashSet<string> selected, Action<HashSet<string>> onFilter)
        {
            // The caller's set is kept by reference, so toggle changes mutate it directly.
            selectedKeys = selected ?? new();

            // Kept for ClearSelection. The toggle listeners capture the onFilter argument itself.
            onFilterChanged = onFilter;

            // Modifies the caller's options set so that a selected key missing from the options
            // still gets a toggle and can be deselected.
            options.UnionWith(selectedKeys);

            if (expandGridDynamically)
            {
                // Aims for a roughly square grid. For example, 10 options give floor(3.16) = 3
                // columns, and 3 options give 1, which is raised to the minimum of 2.
                var sqrt = Mathf.FloorToInt(Mathf.Sqrt(options.Count));
                layoutGroup.constraintCount = Mathf.Max(sqrt, 2);
            }

            // This local shadows Component.transform; new toggles are created under the grid
            // instead of this object.
            var transform = layoutGroup.transform;
            int i = 0;
            // HashSet enumeration order is not specified, so toggle order follows the set, not
            // insertion.
            foreach (var o in options)
            {
                Toggle toggle;
                if (i < toggles.Count)
                {
                    toggle = toggles[i];
                    toggle.gameObject.SetActive(true);
                }
                else
                {
                    toggle = Instantiate(togglePrefab, transform);
                    toggles.Add(toggle);
                }

                if (toggle.TryGetComponent<FlagView>(out var flag))
                {
                    flag.Show(o, false);
                }

                // Clearing old listeners first stops a reused toggle from keeping a key from an
                // earlier Init. Setting the state without notify avoids firing the filter callback
                // during setup.
                toggle.onValueChanged.RemoveAllListeners();
                toggle.SetIsOnWithoutNotify(selectedKeys.Contains(o));
                toggle.onValueChanged.AddListener(BuildListener(toggle, o, onFilter));
                i++;
            }

            // Deactivates pooled toggles left over from a longer earlier option list.
            for (; i < toggles.Count; i++)
            {
                toggles[i].gameObject.SetActive(false);
            }

            UpdateStatusView();
        }

        private UnityEngine.Events.UnityAction<bool> BuildListener(Toggle target, string key,
            Action<HashSet<string>> onFilter)
        {
            return (isOn) =>
            {
                if (isOn)
                {
                    if (!enableMultiSelection)
                    {
                        // In single-select mode the other toggles are switched off silently, so
                        // their listeners do not also remove keys and fire the callback again.
                        selectedKeys.Clear();

                        // cancel toggle selections
                        foreach (var otherToggle in toggles.Where(toggle => toggle.isOn && toggle != target))
                        {
                            otherToggle.SetIsOnWithoutNotify(false);
                        }
                    }

                    selectedKeys.Add(key);
                }
                else
                {
                    selectedKeys.Remove(key);
                }

                // The callback receives the live selectedKeys set, not a copy.
                onFilter?.Invoke(selectedKeys);
                UpdateStatusView();

                if (!keepShowingAfterSelect)
                {
                    Hide();
                }
            };
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void ToggleVisibility()
        {
            gameObject.SetActive(!gameObject.activeSelf);
        }

        /// <summary>
        /// Used as the status flag's quick-clear action. It notifies the callback once, with the
        /// now-empty set.
        /// </summary>
        public void ClearSelection()
        {
            selectedKeys.Clear();

            foreach (var toggle in toggles)
            {
                toggle.SetIsOnWithoutNotify(false);
            }

            onFilterChanged?.Invoke(selectedKeys);
            UpdateStatusView();
        }

        public void UpdateStatusView()
        {
            if (filterStatusView == null)
            {
                return;
            }

            // Evaluates to false when Init has not run and selectedKeys is still null.
            var isSelected = selectedKeys?.Count > 0;

            // Index 0 is the unselected look and index 1 the selected look, so both arrays need at
            // least two entries.
            filterStatusView.Show(isSelected ? m_filterStatusColors[1] : m_filterStatusColors[0]);
            filterStatusView.Show(isSelected ? m_filterIconSprites[1] : m_filterIconSprites[0]);
            filterStatusView.Show(true, -1);

            var showClearSelection = isSelected && quickClearFilter;
            // The flag is clickable, and catches raycasts, only when something is selected and
            // quickClearFilter is enabled.
            filterStatusView.SetInteractable(showClearSelection);
            filterStatusView.img.raycastTarget = showClearSelection;

            if (showClearSelection)
            {
                filterStatusView.SetSingleListener(ClearSelection);
            }
        }

        public void HideStatusView()
        {
            if (filterStatusView == null)
            {
                return;
            }

            filterStatusView.Show(false, -1);
        }
    }
}
