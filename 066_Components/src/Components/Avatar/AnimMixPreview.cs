/*
 * Lets a user build an animation mix from dropdowns and text fields and play it on a set of
 * avatars, with a toggle that cross-fades between two mixed cameras. Start wires every UI control
 * to one shared AvatarAnimMix, which the dropdowns update as they change; the preview button then
 * copies the key fields into it and plays it on each avatar. Avatars that are not yet valid get a
 * random body on first preview, and the second child camera is pointed at that avatar's neck.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Avatar
{
    public class AnimMixPreview : MonoBehaviour
    {
        [SerializeField]
        private Dropdown dropdown_Gesture, dropdown_Stance, dropdown_Emotion;
        [SerializeField]
        private Button btn_preview;
        [SerializeField]
        private AvatarPlayer[] avatars;
        [SerializeField]
        private Toggle toggle_focusFace;
        [SerializeField]
        private Slider slider_speed;
        [SerializeField]
        private Text text_speed;
        [SerializeField]
        private InputField input_gesture, input_stance;
        [SerializeField]
        private CinemachineMixingCamera camera_mix;

        /// <summary>
        /// Shared mix that the dropdowns and preview button write into; it starts with every part
        /// null, so a preview before any dropdown change plays an empty mix.
        /// </summary>
        private AvatarAnimMix m_animMix = AvatarAnimMix.Make(null, null, null, null, null);

        private void Start()
        {
            InitDropdown<AvatarGesture?>(dropdown_Gesture, g => m_animMix.gesture = g);
            InitDropdown<AvatarStance?>(dropdown_Stance, s => m_animMix.stance = s);
            InitDropdown<AvatarEmotion?>(dropdown_Emotion, e => m_animMix.emotion = e);

            btn_preview.onClick.AddListener(() =>
            {
                if (input_gesture != null) m_animMix.gestureKey = input_gesture.text;
                if (input_stance != null) m_animMix.stanceKey = input_stance.text;

                avatars.ForEach(PlayAnim);
            });
            // The toggle's bool becomes 0 or 1, so exactly one of the two child cameras carries
            // full weight: off gives weights (1, 0) and on gives (0, 1).
            toggle_focusFace.OnValueChangedAsObservable().Select(o => Convert.ToInt32(o))
                .Subscribe(v =>
                {
                    camera_mix.SetWeight(0, 1 - v);
                    camera_mix.SetWeight(1, v);
                });
        }

        private void PlayAnim(AvatarPlayer avatar)
        {
            if (avatar != null)
            {
                // An invalid avatar is filled with a random body first, so the neck point of
                // interest exists before camera 1 is aimed at it.
                if (!avatar.isValid)
                {
                    avatar.CreateRandomAnySex();
                    camera_mix.ChildCameras[1].LookAt = avatar.poi[AvatarPoi.Interest.Neck];
                    camera_mix.ChildCameras[1].Follow = camera_mix.ChildCameras[1].LookAt;
                }

                avatar.anim.Play(m_animMix, true);
            }
        }

        private void InitDropdown<T>(Dropdown dropdown, Action<T> setValueFunc)
        {
            // T must be a nullable enum such as AvatarGesture?; for any other type the underlying
            // type is null and Enum.GetNames fails.
            Type enumType = Nullable.GetUnderlyingType(typeof(T));
            dropdown.ClearOptions();
            // Index 0 is the "NULL" entry and enum names follow in declaration order, so choosing
            // "NULL" passes default(T), which is null, and clears that part of the mix.
            dropdown.AddOptions(new List<string>() {"NULL"});
            dropdown.AddOptions(Enum.GetNames(enumType).Select(i => new Dropdown.OptionData() {text = i}).ToList());
            dropdown.onValueChanged.AsObservable().Select(_ => { return dropdown.options[dropdown.value].text; })
                .Select(t => t == "NULL" ? default : (T) Enum.Parse(enumType, t)).Subscribe(v => setValueFunc(v));
        }
    }
}
