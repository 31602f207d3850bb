/*
 * Shows two placeholder avatars in default outfits beside a welcome line, lets the player switch
 * between them, and hands the selected sex to the model's callback when confirm is pressed. While
 * shown, it swaps the main camera's culling mask for the layers listed in effectLayersOnChoose and
 * turns the outline bridge on. OnDestroy puts the saved mask back and leaves the outline bridge on
 * only when not on mobile. Selection is tracked in one field and mirrored by an outline, an effect
 * and a gesture on the chosen avatar.
 */
using System;
using System.Threading.Tasks;
using Cheers;
using Components.Cam;
using Components.Effects.Outline;
using Components.UI;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Avatar
{
    public class AvatarChooseView : ModelingView<AvatarChooseView.Model>
    {
        /// <summary>
        /// Per-avatar scene references: the placeholder to render, its selection effect and
        /// gesture, and the button that selects it.
        /// </summary>
        [Serializable]
        private class AvatarConfig
        {
            public AvatarPlayer placeholder;

            public GameObject selectEffect;

            public AvatarGesture selectGesture;

            public string selectGestureKey;

            public FlagView selectBtn;
        }

        public class Model

        {
            public Action<GameBase.TSex> OnChoosen;
            public string appName;
        }

        [SerializeField]
        private Text txtWelcome;

        [SerializeField] private string welcomeTextFormat = "欢迎来到{0}，请点击人物选择您的角色"; 

        [SerializeField]
        private AvatarConfig avatarMale;
        [SerializeField]
        private AvatarConfig avatarFemale;
        [SerializeField]
        private FlagView btnConfirm;

        private GameBase.TSex _selectSex;

        [SerializeField]
        private string[] effectLayersOnChoose;
        
        private int cullingMasksOnChoose;
        /// <summary>
        /// Original culling mask, captured on the first UpdateView; null until then and again after
        /// OnDestroy.
        /// </summary>
        private int? cullingMasksCatch;

        private void Awake() {
            cullingMasksOnChoose = LayerMask.GetMask(effectLayersOnChoose);
        }

        public override Task UpdateView(Model model) {
            // Without a main camera nothing is set up, not even the button listeners.
            if (CameraManager.main == null) {
                return Task.CompletedTask;
            }
            
            UrpOutlineBridge.Instance.enabled = true;
            // The ??= keeps the first captured mask. If UpdateView runs twice, the second call
            // would otherwise save the already swapped mask, and OnDestroy could not restore the
            // original.
            cullingMasksCatch ??= CameraManager.main.cullingMask;
            CameraManager.main.cullingMask = cullingMasksOnChoose;
            
            txtWelcome.text = string.Format(welcomeTextFormat, model.appName);

            avatarMale.placeholder.Refresh(
                AvatarCharacter.maleGeneric,
                AvatarItemSet.MakeDefault(
                    AvatarRuntimeManager.Load(GameBase.TSex.sxMale)),
                true);

            avatarFemale.placeholder.Refresh(
                AvatarCharacter.femaleGeneric,
                AvatarItemSet.MakeDefault(
                    AvatarRuntimeManager.Load(GameBase.TSex.sxFemale)),
                true);

            avatarMale.selectBtn.SetSingleListener(() => Select(GameBase.TSex.sxMale));
            avatarFemale.selectBtn.SetSingleListener(() => Select(GameBase.TSex.sxFemale));
            // The lambda reads _selectSex at click time, so it sends whichever avatar was selected
            // last.
            btnConfirm.SetSingleListener(() => model.OnChoosen(_selectSex));

            Select(GameBase.TSex.sxMale);
            return Task.CompletedTask;
        }

        private void Select(GameBase.TSex sex) {
            _selectSex = sex;
            
            // Indexes follow the group array order below: female gives select 0 and unselect 1;
            // male gives select 1 and unselect 0.
            var select = _selectSex == GameBase.TSex.sxFemale ? 0 : 1;
            var unselect = 1 - select;
            var group = new[] {avatarFemale, avatarMale};

            var outline = group[select].placeholder.avatar.GetOrAddComponent<OutlineComponent>();
            outline.enabled = true;
            outline.color = 0;
            group[select].selectEffect.SetActive(true);
            group[select].placeholder.anim.Play(
                AvatarAnimMix.Make(
                    @group[select].selectGesture,
                    default(AvatarStance),
                    null,
                    @group[select].selectGestureKey),
                stopPlayingSequence: true);

            group[unselect].placeholder.avatar.GetOrAddComponent<OutlineComponent>().enabled = false;
            group[unselect].selectEffect.SetActive(false);
        }

        protected override void OnDestroy() {
            base.OnDestroy();

            avatarMale.placeholder.Dispose();
            avatarFemale.placeholder.Dispose();
            if (cullingMasksCatch.HasValue) {
                CameraManager.main.cullingMask = cullingMasksCatch.Value;
            }
            cullingMasksCatch = null;

            UrpOutlineBridge.Instance.enabled = !FeatureConfig.IsMobile;
        }
    }
}
