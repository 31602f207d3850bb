/*
 * Draws a user's honor level as a ring of sign models around an avatar and animates changes to it.
 * UpdateView is the entry point. It cancels any running update, then runs a coroutine. That
 * coroutine first plays a HonorLevelUpView and a particle effect when the same user's level rose,
 * and only afterwards lays out the signs through UpdateAvatarHonorLevel. The last shown model in
 * _currentLevel and the userName field decide whether a change counts as a level-up or an exp
 * gain, and a different user never does. All sign visuals live under an effect root created on the
 * passed transform, which OnDestroy removes.
 */
using System;
using System.Collections;
using System.Linq;
using Cheers;
using Nornerio.CoreData.User;
using Components.Attributes;
using Components.Audio;
using Components.Avatar;
using Components.EditorExtension;
using Components.Extend;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using ViewComponents.Async;
using Task = System.Threading.Tasks.Task;

namespace Components.HonorLevel
{
    public class AvatarHonorLevelView : MonoBehaviour
    {
        [Header("符号中心位角度")] [SerializeField] private float levelSignCenterAngle = 90f;
        [Header("各符号间距角度")] [SerializeField] private float levelSignAngle = 30f;
        /// <summary>
        /// How far the outermost sign may sit from the center before UpdateAvatarHonorLevel starts
        /// the looping swing of the star root.
        /// </summary>
        [Header("最边的符号需要旋转到的角度")] [SerializeField] private float levelSignAngleRange = 60f;
        [Header("旋转时的速度，单位：度每秒")] [SerializeField] private float levelSignMoveSpeed = 18f;
        [SerializeField] private float signShineSeconds = 1.3f;
        [SerializeField] private float signShineStrongSeconds = 4f;
        [SerializeField] private float oldSignMoveSeconds = 0.5f;

        /// <summary>
        /// Layout order of the sign types: signs are placed left to right in this order, sharing
        /// one running index across types.
        /// </summary>
        private static readonly LevelSignType[] Sorter =
        {
            LevelSignType.Diamond, LevelSignType.Crown, LevelSignType.Star
        };

        [Header("根节点参数")] [SerializeField]
        public Vector3 effectRootPosition;

        [SerializeField] public Vector3 effectRootRotation;
        [Header("星云效果")] [SerializeField] private GameObject circlePrefab;
        [SerializeField, AllowNone] private FlagView textExpRemainPrefab;

        /// <summary>
        /// Indexed by (int)LevelSignType, the same index used into HonorLevelModel.LevelSigns.
        /// </summary>
        [Header("等级符号")]
        [ArrayLabel(typeof(LevelSignType))]
        [SerializeField]
        private LevelSignView[] levelSignPrefab;

        [Header("符号半径")] [SerializeField] private float levelSignRadius;
        [SerializeField] private AudioClip signShineAudio;
        [SerializeField] private AudioClip signShineStrongAudio;
        [SerializeField] private AudioClip signAppearAudio;
        [SerializeField] private bool mute;
        [SerializeField, AllowNone] private ParticleSystem levelUpFxPrefab;
        [SerializeField, AllowNone] private HonorLevelUpView honorLevelUpViewPrefab;
        private GameObject _levelUpFx;
        private HonorLevelUpView _honorLevelUpView;

        private Transform _effectRoot;
        private Transform _starRoot;
        private GameObject _circle;
        private FlagView _textExpRemain;
        /// <summary>
        /// One pooled list of sign views per type, all parented under _starRoot; cleared whenever
        /// the effect root has to be rebuilt, since the old views died with it.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<LevelSignType, ListView<LevelSignView>> _levelSigns = new();

        /// <summary>
        /// User the previous model belonged to, used by PlayLevelUp to skip the level-up show after
        /// an account switch.
        /// </summary>
        private string userName;
        private HonorLevelModel _currentLevel;
        /// <summary>
        /// Non-null only while UpdateViewCoroutine has not finished, so UpdateView can cancel it.
        /// </summary>
        private Coroutine _updateViewCor;

        // 测试用例配置
        [SerializeField] private long testLevel = 0;

        [SerializeField] private long testHonorExpToUpgrade = 0;
        [Header("测试")] [SerializeField] private long testExp = 1;

        public void UpdateView(HonorLevelModel level, Transform root)
        {
            if (!root)
            {
                return;
            }

            // The coroutine runs on a shared runner rather than on this component, so it is
            // stopped explicitly here instead of by disabling this object.
            var runner = AsyncCoroutineRunner.Instance;
            // 如果当前有卸载动画，则停止卸载动画
            if (_updateViewCor != null)
            {
                runner.StopCoroutine(_updateViewCor);
                // 停止升级动画
                if (_honorLevelUpView)
                {
                    Destroy(_honorLevelUpView.gameObject);
                }
            }

            _updateViewCor = runner.StartCoroutine(UpdateViewCoroutine(level, root));
        }

        private IEnumerator UpdateViewCoroutine(HonorLevelModel level, Transform root)
        {
            yield return PlayLevelUp(level, root);
            // Cleared before the layout step so a later UpdateView does not stop an already
            // finished coroutine or destroy a new level-up view.
            _updateViewCor = null;
            UpdateAvatarHonorLevel(level, root);
        }

        private IEnumerator PlayLevelUp(HonorLevelModel level, Transform root)
        {
            // No show on the first model, for a different user, or without a prefab. The username
            // is recorded here, so after an account switch the next model for that user compares
            // normally.
            if (!honorLevelUpViewPrefab || _currentLevel == null || level.Username != userName || !root)
            {
                userName = level.Username;
                yield break;
            }

            // 升级了
            if (_currentLevel != null && _currentLevel.Level < level.Level)
            {
                // Kept in a field so UpdateView can destroy it if a newer update arrives
                // mid-animation.
                _honorLevelUpView = Instantiate(honorLevelUpViewPrefab);
                HonorLevelUpView.Model model = new()
                {
                    oldLevel = _currentLevel,
                    newLevel = level
                };
                yield return _honorLevelUpView.UpdateView(model);
                if (_honorLevelUpView)
                {
                    Destroy(_honorLevelUpView.gameObject);
                }

                yield return PlayLeveUpParticleFx(root);
            }
        }

        private IEnumerator PlayLeveUpParticleFx(Transform root)
        {
            if (!levelUpFxPrefab || !root)
            {
                yield break;
            }

            // A previous effect may still be alive if updates arrive quickly; only one is kept.
            if (_levelUpFx)
            {
                Destroy(_levelUpFx);
            }

            var fx = Instantiate(levelUpFxPrefab, root);
            _levelUpFx = fx.gameObject;
            fx.Play();
            // Polled once a second, so the effect is destroyed up to a second after it ends.
            while (fx.IsAlive())
            {
                yield return new WaitForSeconds(1);
            }

            Destroy(_levelUpFx);
        }

        public void UpdateAvatarHonorLevel(HonorLevelModel level, Transform root)
        {
            if (!root)
            {
                return;
            }

            // The previous model is kept for comparing exp and old sign counts, while
            // _currentLevel is updated even when the method returns early below.
            var lastLevel = _currentLevel;
            _currentLevel = level;
            var isRootNull = false;
            if (!_effectRoot)
            {
                _effectRoot = new GameObject("HonorLevelRoot@AvatarHonorLevelView").transform;
                _effectRoot.SetParent(root, false);
                _effectRoot.localPosition = effectRootPosition;
                _effectRoot.localRotation = Quaternion.Euler(effectRootRotation);
                _starRoot = new GameObject("starsRoot").transform;
                _starRoot.SetParent(_effectRoot, false);
                // Forces a full redraw further down even if exp did not change.
                isRootNull = true;
                _levelSigns.Clear();
            }

            var increase = false;
            var deltaExp = 0L;
            // Exp gain only counts for the same user. For a new user, increase stays false and
            // signs are just laid out.
            if (lastLevel is { Username: var username } && username == level.Username)
            {
                deltaExp = level.Exp - lastLevel.Exp;
                // Unchanged exp with an intact root needs no redraw, so running tweens are left as
                // they are.
                if (deltaExp == 0 && !isRootNull)
                {
                    return;
                }

                increase = deltaExp > 0;
            }

            if (!_circle)
            {
                _circle = Instantiate(circlePrefab, _effectRoot);
            }

            _circle.SetActive(level.Exp > 0);
            // Ends the previous sequence so its pending layout callback cannot run with old data.
            DOTween.Kill(this);
            var seq = DOTween.Sequence().SetId(this);
            if (increase)
            {
                var anyActivated = false;
                // Example: exp 20 to 32 gives deltaExp 12, so the strong animation, strong sound
                // and the longer signShineStrongSeconds wait are used.
                var isStrongGet = deltaExp >= 10;
                foreach (var view in _levelSigns.Values.SelectMany(l => l.list))
                {
                    // Only signs currently shown shine; hidden pooled views are skipped.
                    if (!view.gameObject.activeSelf)
                    {
                        continue;
                    }

                    view.PlayGetAnim(isStrongGet);
                    anyActivated = true;
                }

                if (anyActivated)
                {
                    if (!mute)
                    {
                        App.audioPlayer.PlayOneShot(isStrongGet ? signShineStrongAudio : signShineAudio);
                    }

                    // The interval sits before the layout callback, so new signs appear only after
                    // the shine has finished.
                    seq.AppendInterval(isStrongGet ? signShineStrongSeconds : signShineSeconds);
                }

                if (textExpRemainPrefab)
                {
                    if (!_textExpRemain)
                    {
                        _textExpRemain = Instantiate(textExpRemainPrefab, _effectRoot);
                    }

                    // Example: ExpToUpgrade 50 and Exp 32 shows that 18 more are needed; zero or
                    // negative shows the other message.
                    var deltaLevel = level.ExpToUpgrade - level.Exp;
                    var showText = deltaLevel > 0 ? $"还需 {deltaLevel} 荣誉升级" : "您的荣誉真高！";
                    _textExpRemain.Show(false, -1);
                    _textExpRemain.Show(true, -1).Show(showText);
                }
            }

            var signs = level.LevelSigns;
            var signsSum = signs.Sum();
            // Centers the row: with 3 signs offset is -1, so indexes 0, 1, 2 map to slots -1, 0,
            // 1.
            var offset = -(signsSum - 1) / 2f;
            seq.AppendCallback(() =>
            {
                // The star root can be destroyed while the sequence waits, for example by
                // OnDestroy, so the callback bails out instead of touching dead objects.
                if (!_starRoot)
                {
                    DOTween.Kill(this);
                    return;
                }

                var index = 0;
                var hit = false;
                foreach (var signType in Sorter)
                {
                    if (!_levelSigns.TryGetValue(signType, out var view))
                    {
                        view = new ListView<LevelSignView>();
                        _levelSigns.Add(signType, view);
                    }

                    var signIndex = (int)signType;
                    var sign = signs[signIndex];
                    // Signs below the previous count of this type already existed and glide to
                    // their new slot; the rest are new.
                    var oldCount = lastLevel?.LevelSigns[signIndex] ?? 0;
                    view.Update((v, i) =>
                    {
                        // With the defaults (center 90, step 30) and 3 signs, slots -1, 0, 1 give
                        // 60, 90 and 120 degrees. At 90 degrees, point is (1, 0, 0) scaled by
                        // levelSignRadius.
                        var angle = ((index + offset) * levelSignAngle + levelSignCenterAngle) * Mathf.Deg2Rad;
                        Vector3 point = new(Mathf.Sin(angle), 0, -Mathf.Cos(angle));
                        var localPosition = point * levelSignRadius;
                        // Stops any earlier move of this view so two moves do not fight.
                        DOTween.Kill(v);
                        if (i < oldCount)
                        {
                            v.transform.DOLocalMove(localPosition, oldSignMoveSeconds)
                                .SetId(v);
                        }
                        else
                        {
                            v.transform.localPosition = localPosition;
                            // 播放动效
                            v.PlayAppearAnim();

                            // The appear sound plays only when a type that already had signs gains
                            // one, not for a first layout.
                            if (oldCount > 0)
                            {
                                hit = true;
                            }
                        }

                        // Shared across all types, so each type continues the row where the
                        // previous one stopped.
                        index++;
                    }, (int)sign, () => levelSignPrefab[signIndex].CheckedInstantiate<LevelSignView>(_starRoot, false));
                }

                if (hit && !mute)
                {
                    App.audioPlayer.PlayOneShot(signAppearAudio);
                }
            });
            DOTween.Kill(_starRoot);
            _starRoot.localRotation = Quaternion.identity;
            // Angle of the outermost sign beyond the allowed range. With 7 signs, offset -3 gives
            // 3 × 30 − 60 = 30 degrees; with 3 signs it is −30 and nothing swings.
            var angleDelta = -offset * levelSignAngle - levelSignAngleRange;
            if (angleDelta <= 0)
            {
                return;
            }

            // Example: 30 degrees at 18 degrees per second gives about 1.67 seconds for each
            // quarter of the swing.
            var duration = angleDelta / levelSignMoveSpeed;
            // Swings to +angleDelta, across to −angleDelta over twice the time, back to zero, and
            // repeats forever until killed with _starRoot as its id.
            DOTween.Sequence().SetId(_starRoot)
                .Append(_starRoot.DOLocalRotate(new Vector3(0, angleDelta, 0), duration).SetEase(Ease.InOutQuad))
                .Append(_starRoot.DOLocalRotate(new Vector3(0, -angleDelta, 0), 2 * duration).SetEase(Ease.InOutQuad))
                .Append(_starRoot.DOLocalRotate(new Vector3(0, 0, 0), duration).SetEase(Ease.InOutQuad))
                .SetLoops(-1);
        }

        /// <summary>
        /// Expands counts into a flat list in the same type order as Sorter. For example, two
        /// Diamonds and one Star yield Diamond, Diamond, Star.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<LevelSignType> GetSignIndexes(long[] levelSigns)
        {
            foreach (var type in new[]
                     {
                         LevelSignType.Diamond, LevelSignType.Crown, LevelSignType.Star
                     })
            {
                var n = levelSigns[(int)type];
                for (var i = 0; i < n; i++)
                {
                    yield return type;
                }
            }
        }

        private void OnDestroy()
        {
            // The effect root is parented to the transform passed in, not to this object, so it
            // must be destroyed explicitly.
            if (_effectRoot)
            {
                Destroy(_effectRoot.gameObject);
            }
        }

        [ClickMe]
        public void Test()
        {
            TestUpdateView(App.database.CurrentUsername);
        }

        /// <summary>
        /// Builds a fake UserPropInfo from the test fields and runs it through the normal
        /// UpdateView path on the avatar's waist spine point.
        /// </summary>
        private void TestUpdateView(string username)
        {
            var avatarPlayer = GetComponentInParent<AvatarPlayer>();
            var root = avatarPlayer.poi[AvatarPoi.Interest.WaistSpine];
            // 模拟服务器推送逻辑，具体变更请参考 UserInfoController.InnerUpdate
            var userInfo = new UserPropInfo
            {
                userName = username,
                honorExperience = testExp,
                honorLevel = testLevel,
                honorExpToUpgrade = testHonorExpToUpgrade
            };
            UpdateView(userInfo.GetHonorLevelModel(), root);
        }

        [ClickMe]
        public async void TestHonorLevelUpAndSwitchAccount()
        {
            // Goes from level 1 to 2 for one user to start a level-up show, then switches user
            // during it. The check expects the show to have started and then been destroyed by the
            // cancel in UpdateView.
            testExp = 1L;
            testLevel = 1L;
            var name = App.database.CurrentUsername;
            TestUpdateView(name);
            await _updateViewCor;
            testExp = 2L;
            testLevel = 2L;
            TestUpdateView(name);
            await Task.Delay(100);
            var isLevelUpPlay = _honorLevelUpView != null;
            testExp = 3L;
            testLevel = 3L;
            // 模拟切换账号
            TestUpdateView("other-name");
            await Task.Delay(100);
            if (!isLevelUpPlay || _honorLevelUpView != null)
            {
                DebugWrapper.LogError("TestHonorLevelUpAndSwitchAccount failed");
            }
        }
    }
}
