/*
 * Lets UI controls change the anti-aliasing mode. The mode name is parsed into an AntialiasingMode
 * and published as a graphics topic for subscribers to apply, and the outcome is written to a log
 * view.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Components {
    namespace Test {
        public class TestGraphics : MonoBehaviour {
            [SerializeField] private Dropdown aaDropdown;

            [SerializeField] private LogListView logView;

            public void SwitchAA() {
                // Steps to the next option and wraps around: with three options, index 2 becomes
                // (2+1)%3 = 0.
                aaDropdown.value = (aaDropdown.value + 1) % aaDropdown.options.Count;
                var mode = aaDropdown.options[aaDropdown.value].text;
                SetAA(mode);
                logView.Log($"now lightmap count is {LightmapSettings.lightmaps.Length}");
            }

            public void SetAA(string mode) {
                // Matches the option text against the enum member names, so the option texts must
                // spell those names.
                if (Enum.TryParse(mode, out AntialiasingMode aaMode)) {
                    // 使用事件分发机制，统一设置
                    App.Topics.Publish(new GraphicsFeatureTopic {
                        ForceAntiAliasingMode = aaMode,
                    });

                    logView.Log($"switch anti-alias to {aaMode}");
                } else {
                    logView.Log($"failed to parse anti-alias mode: {mode}");
                }
            }
        }
    }
}
