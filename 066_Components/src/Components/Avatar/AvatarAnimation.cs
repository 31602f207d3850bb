/*
 * Plays gestures, stances and emotions on an avatar through Unity Animators, whose controllers are
 * wrapped in AnimatorOverrideControllers built from a per-character config. Callers pass an
 * AvatarAnimMix to Play. Each mix becomes a PlayCoroutine in _unplayedQ, and a single master
 * coroutine drains that queue in order: it waits out each mix's delay, fires its callbacks and
 * publishes play events. For each channel the mix's coroutine picks a clip, writes it into the
 * override controller, sets an integer parameter and a "Change" trigger, and waits for the
 * matching state to be entered and left. Gestures and stances share the pose Animator on layers 1
 * and 0, while emotions use a second Animator on this GameObject. OnAvatarSpawned must have bound
 * a valid player before anything is queued.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cheers;
using Components.Attributes;
using Components.Avatar;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UniRx;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

namespace Components.Avatar
{
    [PrettyLog.Provider("Avatar", "animation", "green", "magenta")]
    public class AvatarAnimation : MonoBehaviour
    {
        /// <summary>
        /// Gestures run on layer 1 of the pose Animator and stances on its layer 0; PlayEmotionCo
        /// also uses layer 0, but of the emotion Animator.
        /// </summary>
        private const int GESTURE_LAYER = 1;
        private const int STANCE_LAYER = 0;
        
        /// <summary>
        /// Child transform that BindAnimators searches when no pose Animator came from the spawned
        /// avatar.
        /// </summary>
        private const string CHARACTER_GO_NAME = "character";
        
        /// <summary>
        /// Publishes an AvatarAnimationPlayEvent as each queued mix starts; outside code only sees
        /// it as ISub through PlayEvents.
        /// </summary>
        private readonly PubSub _playEventsPubSub = new PubSub();
        public ISub PlayEvents => _playEventsPubSub;

        /// <summary>
        /// Filled by LoadConfig; while null, BindAnimControllers clears every controller and
        /// FindClip finds nothing.
        /// </summary>
        public AvatarAnimationConfig config;
        
        /// <summary>
        /// Taken from the spawned avatar when it has an Animator, otherwise from the "character"
        /// child, which gets one added if it lacks it.
        /// </summary>
        [AllowNone] [SerializeField] private Animator _poseAnim;
        [SerializeField] private Animator _emotionAnim;
        [SerializeField] private AvatarGesture _forceExitGestures;
        [SerializeField] private AvatarStance _forceExitStances;
        [SerializeField] private AvatarEmotion _forceExitEmotions;
        
        private AvatarPlayer _player;
        private GameObject _boundAvatar;
        /// <summary>
        /// Both controllers are rebuilt only when the config points at a different base controller,
        /// so respawning the same character keeps the existing override sets.
        /// </summary>
        private AnimatorOverrideController _aocPose;
        private AnimatorOverrideController _aocEmotion;
        
        /// <summary>
        /// Each table writes into one override controller; gestures and stances both target
        /// _aocPose.
        /// </summary>
        private AvatarAnimOverrides<AvatarGesture> _overrideGestures;
        private AvatarAnimOverrides<AvatarStance> _overrideStances;
        private AvatarAnimOverrides<AvatarEmotion> _overrideEmotions;
        
        /// <summary>
        /// One running clip coroutine per channel; PlayClip stops the previous one before starting
        /// the next, and each channel coroutine nulls its own handle when it finishes.
        /// </summary>
        private Coroutine _gestureCoroutine;
        private Coroutine _stanceCoroutine;
        private Coroutine _emotionCoroutine;

        /// <summary>
        /// Mixes wait here in FIFO order. The head stays queued while it plays and is dequeued only
        /// after it finishes, which lets OnEvent route animation events to it.
        /// </summary>
        private Queue<PlayCoroutine> _unplayedQ = new Queue<PlayCoroutine>();

        /// <summary>
        /// Filled in stages: the constructor sets flag and key, the channel coroutine sets
        /// animator, layer and overrides, and PlayClipCo fills clip and time, which PlayCo then
        /// reads.
        /// </summary>
        private class PlayRequest<T> where T : struct
        {
            public T flag;
            public string key;
            public Animator animator;
            public int layer;
            public float time;
            public bool keepState;
            public AvatarAnimOverrides<T> overrides;
            public Action<PlayRequest<T>> extraOverrideFunc;
            public Clip clip;
            public AnimatorOverrideController overrideController;

            public PlayRequest(T flag, string key)
            {
                this.flag = flag;
                this.key = key;
            }
        }

        /// <summary>
        /// Wraps PlayCo's enumerator together with its mix and sequence. The master coroutine can
        /// yield it directly, and StopPlayingSequence can still reach the mixes of entries that
        /// never finished.
        /// </summary>
        private class PlayCoroutine : IEnumerator
        {
            private IEnumerator coroutine;
            internal AvatarAnimMix mix { get; private set; }
            internal PlaySequence sequence { get; private set; }

            internal PlayCoroutine(IEnumerator coroutine, AvatarAnimMix mix, PlaySequence seq)
            {
                this.mix = mix;
                this.coroutine = coroutine;
                this.sequence = seq;
            }

            public object Current
            {
                get { return coroutine.Current; }
            }

            public bool MoveNext()
            {
                return coroutine.MoveNext();
            }

            public void Reset()
            {
                coroutine.Reset();
            }
        }

        /// <summary>
        /// Set when an override controller is rebuilt and consumed once by PlayInitialAnimations.
        /// </summary>
        private bool _playInitAnim;
        /// <summary>
        /// Set at the end of InitAnimators and cleared when controllers are rebuilt; Start skips
        /// its own setup when OnAvatarSpawned already ran.
        /// </summary>
        private bool _isInited;

        private void Start()
        {
            if (_isInited)
                return;
            // With no avatar, BindAnimators falls back to the serialized or child Animator;
            // passing true forces the controllers to be assigned.
            InitAnimators(null, true);
        }

        /// <summary>
        /// Because _player becomes null, the next OnAvatarSpawned treats the avatar as changed, and
        /// Play queues nothing until then.
        /// </summary>
        public void OnCharacterChanged()
        {
            this._player = null;
            this._curStance = AvatarStanceGroup.Empty;
            this._lastKey = null;
        }

        public void OnAvatarSpawned(AvatarPlayer player)
        {
            // The avatar counts as changed when no player was bound, the player differs, or the
            // same player now holds another avatar GameObject. Only then are controllers
            // reassigned and events subscribed.
            bool isAvatarChanged = _player == null || player != _player || _boundAvatar != player.avatar;
            _boundAvatar = player.avatar;
            this._player = player;
            // Must come before InitAnimators, because BindAnimControllers reads config.
            LoadConfig(player.character);
            InitAnimators(player.avatar, isAvatarChanged);
        }
        
        /// <summary>
        /// Order matters: animators are bound first, then controllers (which may set
        /// _playInitAnim), then the initial mix is played.
        /// </summary>
        private void InitAnimators(GameObject avatar, bool isAvatarChanged)
        {
            BindAnimators(avatar);
            BindAnimControllers(isAvatarChanged);
            PlayInitialAnimations();
            if (avatar != null && isAvatarChanged)
                AvatarAnimationEventReceiver.GetEventsFrom(avatar).Subscribe(OnEvent).AddTo(avatar);
            _isInited = true;
        }

        private void BindAnimators(GameObject avatar)
        {
            // 绑定Pose, Gesture, Stance
            if (avatar != null)
                _poseAnim = avatar.GetComponent<Animator>();
            // Reached when no avatar was given and no Animator was serialized, or when the avatar
            // has no Animator.
            if (_poseAnim == null)
            {
                var ch = transform.Find(CHARACTER_GO_NAME);
                if (ch != null)
                {
                    _poseAnim = ch.GetComponent<Animator>();
                    if (_poseAnim == null)
                        _poseAnim = ch.gameObject.AddComponent<Animator>();
                }
            }
            // 绑定Emotion
            _emotionAnim = GetComponent<Animator>();
            if (_emotionAnim == null)
                _emotionAnim = gameObject.AddComponent<Animator>();
            
            // Root motion is copied from the player; on the Start path there is no player and the
            // current setting stays.
            if (_player != null)
            {
                if (_poseAnim != null)
                    _poseAnim.applyRootMotion = _player.ApplyRootMotion;
                if (_emotionAnim != null)
                    _emotionAnim.applyRootMotion = _player.ApplyRootMotion;
            }
        }

        private void BindAnimControllers(bool isAvatarChanged)
        {
            // Without a config, controllers and override tables are dropped so nothing can play.
            if (config == null)
            {
                _aocPose = _aocEmotion = null;
                _overrideGestures = null;
                _overrideStances = null;
                _overrideEmotions = null;
                
                if (_poseAnim != null)
                    _poseAnim.runtimeAnimatorController = null;
                if (_emotionAnim != null)
                    _emotionAnim.runtimeAnimatorController = null;
                return;
            }
            
            // 绑定RAC和覆盖信息
            if (_poseAnim != null)
            {
                // Comparing the wrapped base controller detects a config change; a rebuild also
                // flags the initial mix to replay.
                if (_aocPose == null || _aocPose.runtimeAnimatorController != config.poseAnimController)
                {
                    _aocPose = new AnimatorOverrideController(config.poseAnimController);
                    _overrideGestures = new AvatarAnimOverrides<AvatarGesture>(_aocPose, config.gestures);
                    _overrideStances = new AvatarAnimOverrides<AvatarStance>(_aocPose, config.stances);
                    _playInitAnim = true;
                    _isInited = false;
                }
                // The controller is reassigned only on an avatar change, so the same avatar keeps
                // its running Animator state.
                if (isAvatarChanged)
                    _poseAnim.runtimeAnimatorController = _aocPose;
            }
            if (_emotionAnim != null)
            {
                if (_aocEmotion == null || _aocEmotion.runtimeAnimatorController != config.emotionAnimController)
                {
                    _aocEmotion = new AnimatorOverrideController(config.emotionAnimController);
                    _overrideEmotions = new AvatarAnimOverrides<AvatarEmotion>(_aocEmotion, config.emotions);
                    _playInitAnim = true;
                    _isInited = false;
                }
                if (isAvatarChanged)
                    _emotionAnim.runtimeAnimatorController = _aocEmotion;
                // Rebind runs on every call, resetting the emotion Animator's bindings to the
                // current controller.
                _emotionAnim.Rebind();
            }
        }

        private void PlayInitialAnimations()
        {
            if (config == null)
                return;
            if (!_playInitAnim)
                return;
            // Cleared before Play, so the initial mix is queued at most once per controller
            // rebuild.
            _playInitAnim = false;

            // Passing true discards any queued or running sequence first.
            Play(AvatarAnimMix.Make(config.initialGesture, config.initialStance, config.initialEmotion), true);
        }

        public void LoadConfig(AvatarCharacter chr)
        {
            // Takes effect only once BindAnimControllers runs again, as OnAvatarSpawned does right
            // after this.
            config = AvatarRuntimeManager.Load(chr).anims;
        }

        /// <summary>
        /// With stopPlayingSequence true, queued mixes are killed first. PlaySequence.Next passes
        /// false, so its mix is appended behind those still queued. The sequence is recorded in
        /// _playingSeqs so its callbacks fire when the queue drains or is stopped.
        /// </summary>
        public PlaySequence Play(AvatarAnimMix mix, bool stopPlayingSequence = true)
        {
            if (stopPlayingSequence)
                StopPlayingSequence();
            var sequence = new PlaySequence(this, mix);
            
            Play(mix, ref sequence);
            if (sequence != null)
                _playingSeqs.Add(sequence);
            
            return sequence;
        }
        
        /// <summary>
        /// A null key leaves the choice to FindClip: a random clip, or for gestures the last stance
        /// key.
        /// </summary>
        public PlaySequence PlayGesture(AvatarGesture gesture, string key = null, bool stopPlayingSequence = true)
        {
            return Play(AvatarAnimMix.Make(gesture: gesture, gestureKey: key), stopPlayingSequence);
        }

        public PlaySequence PlayStance(AvatarStance stance, string key = null, bool stopPlayingSequence = true)
        {
            return Play(AvatarAnimMix.Make(stance: stance, stanceKey: key), stopPlayingSequence);
        }

        public PlaySequence PlayEmotion(AvatarEmotion emotion, string key = null, bool stopPlayingSequence = true)
        {
            return Play(AvatarAnimMix.Make(emotion: emotion, emotionKey: key), stopPlayingSequence);
        }
        
        /// <summary>
        /// Sequences get OnStart when the master coroutine starts, OnComplete and OnKill when the
        /// queue drains, and only OnKill when stopped.
        /// </summary>
        List<PlaySequence> _playingSeqs = new List<PlaySequence>();

        /// <summary>
        /// The mix being played is still at the queue head, so it is killed with the rest. Channel
        /// coroutines already started keep running; speed is reset because the PlayCo that restores
        /// it is stopped with the master.
        /// </summary>
        public void StopPlayingSequence()
        {
            _unplayedQ.ForEach(p =>
            {
                p.mix.InvokeEventsSkip();
                p.mix.InvokeCallback(AnimCallbacks.Phase.OnKill);
            });
            _unplayedQ.Clear();
            _playingSeqs.Where(seq => seq != null).ForEach(seq => seq.InvokeCallback(AnimCallbacks.Phase.OnKill));
            _playingSeqs.Clear();
            KillCoroutine(ref _seqMasterCoroutine);
            if (_poseAnim != null)
                _poseAnim.speed = 1;
        }

        /// <summary>
        /// Needs both Animators bound; it throws if either is still null.
        /// </summary>
        public void ToggleAnimation(bool playAnims)
        {
            _poseAnim.enabled = playAnims;
            _emotionAnim.enabled = playAnims;
        }

        /// <summary>
        /// Updated only by PlayStanceExtraOverride when a stance clip was found; gesture lookups
        /// read it to choose the sitting or standing set.
        /// </summary>
        private AvatarStanceGroup _curStance;

        public AvatarStanceGroup Stance
        {
            get { return _curStance; }
        }
        
        private void Play(AvatarAnimMix mix, ref PlaySequence sequence)
        {
            // Without a valid player nothing is queued, though the public Play still records the
            // sequence.
            if (_player == null || !_player.isValid)
            {
                return;
            }
            
            if (sequence == null)
            {
                Debug.LogError("参数sequence不应该为空，请检查代码");
                return;
            }
            if (mix == null)
                return;
            
            // Only channels the mix sets get a request; null channels leave their current
            // animation alone.
            var gestureReq = mix.gesture.HasValue ? new PlayRequest<AvatarGesture>(mix.gesture.Value, mix.gestureKey) : null;
            var stanceReq = mix.stance.HasValue ? new PlayRequest<AvatarStance>(mix.stance.Value, mix.stanceKey) : null;
            var emotionReq = mix.emotion.HasValue ? new PlayRequest<AvatarEmotion>(mix.emotion.Value, mix.emotionKey) : null;
            var coroutine = PlayCo(gestureReq, stanceReq, emotionReq, mix, sequence);
            _unplayedQ.Enqueue(new PlayCoroutine(coroutine, mix, sequence));
            
            // Only one master coroutine runs; later calls just extend the queue it is draining.
            if (_seqMasterCoroutine == null)
                _seqMasterCoroutine = StartCoroutine(SequenceMasterCo());
        }

        private Coroutine _seqMasterCoroutine;

        IEnumerator SequenceMasterCo()
        {
            // Waiting one frame lets several Play and Next calls made in the same frame queue
            // before sequences get OnStart.
            yield return null;
            _playingSeqs.Where(seq => seq != null).ForEach(seq => seq.InvokeCallback(AnimCallbacks.Phase.OnStart));
            // Stops early if the player becomes invalid; entries still queued are then left in
            // _unplayedQ.
            while (_unplayedQ.Count > 0 && _player != null && _player.isValid)
            {
                var play = _unplayedQ.Peek();
                if (play != null)
                {
                    // The delay runs before the mix's OnStart callback and event.
                    if (play.mix.delayTime > 0)
                    {
                        yield return new WaitForSeconds(play.mix.delayTime);
                    }
                    
                    play.mix.InvokeCallback(AnimCallbacks.Phase.OnStart);
                    _playEventsPubSub.Publish(new AvatarAnimationPlayEvent
                    {
                        AnimMix = play.mix,
                        Phase = AnimationEventPhase.OnStart,
                        Character = _player.character
                    });
                    // Unity runs the yielded enumerator as a nested coroutine and resumes here
                    // after PlayCo ends.
                    yield return play;
                    _unplayedQ.Dequeue();
                    // Same closing calls as StopPlayingSequence, followed here by OnComplete
                    // before OnKill.
                    play.mix.InvokeEventsSkip();
                    play.mix.InvokeCallback(AnimCallbacks.Phase.OnComplete);
                    play.mix.InvokeCallback(AnimCallbacks.Phase.OnKill);
                }
            }

            _playingSeqs.Where(seq => seq != null).ForEach(seq =>
            {
                seq.InvokeCallback(AnimCallbacks.Phase.OnComplete);
                seq.InvokeCallback(AnimCallbacks.Phase.OnKill);
            });
            _playingSeqs.Clear();
            
            // Cleared so the next Play starts a new master coroutine.
            _seqMasterCoroutine = null;
        }

        /// <summary>
        /// Starts each channel's clip coroutine and then waits for the longest clip length, not for
        /// the state machines to exit. Stance goes first so mix.speed is set on the pose Animator
        /// before any pose clip starts.
        /// </summary>
        IEnumerator PlayCo(PlayRequest<AvatarGesture> gestureReq, PlayRequest<AvatarStance> stanceReq, PlayRequest<AvatarEmotion> emotionReq, AvatarAnimMix mix, PlaySequence sequence)
        {
            var timeCandidates = new List<float>();

            if (stanceReq != null)
            {
                _poseAnim.speed = mix.speed;
                this.PlayClip(stanceReq, PlayStanceCo, ref _stanceCoroutine);
                timeCandidates.Add(stanceReq.time);
            }
            if (gestureReq != null)
            {
                this.PlayClip(gestureReq, PlayGestureCo, ref _gestureCoroutine);
                timeCandidates.Add(gestureReq.time);
            }
            if (emotionReq != null)
            {
                this.PlayClip(emotionReq, PlayEmotionCo, ref _emotionCoroutine);
                timeCandidates.Add(emotionReq.time);
            }
            else if (gestureReq != null && gestureReq.clip != null && gestureReq.clip.EmotionSequence is var emotions && emotions != null && emotions.Length > 0)
            {
                // Example: a 3 s gesture with 3 emotions gives 1 s steps; the timer fires at 0, 1
                // and 2 s, and Take stops it after three.
                var eachItemTimeLength = (gestureReq.time) / emotions.Length;
                Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(eachItemTimeLength))
                    .Take(emotions.Length)
                    .Subscribe(i =>
                    {
                        emotionReq = new PlayRequest<AvatarEmotion>(emotions[i], null);
                        this.PlayClip(emotionReq, PlayEmotionCo, ref _emotionCoroutine);
                    }).AddTo(this);
            }

            // Example: stance 2 s, gesture 1.5 s and emotion 0.8 s wait 2 s. An empty list gives
            // DefaultIfEmpty's 0, so the wait is zero.
            var time = timeCandidates.DefaultIfEmpty().Max();
            yield return new WaitForSeconds(time);
            
            // Sets the Emotion parameter back to 0 on whichever Animator the emotion request last
            // used.
            if (emotionReq != null)
                emotionReq.animator.SetInteger(GetFlagName(typeof(AvatarEmotion)), 0);
            _poseAnim.speed = 1;
        }

        private void PlayClip<T>(PlayRequest<T> req, Func<PlayRequest<T>, IEnumerator> coroutineFunc, ref Coroutine playingCoroutine) where T : struct
        {
            // A new request on a channel cuts off that channel's running wait loop.
            KillCoroutine(ref playingCoroutine);
            playingCoroutine = StartCoroutine(coroutineFunc(req));
        }

        private IEnumerator PlayClipCo<T>(PlayRequest<T> req) where T : struct
        {
            // Starts at zero so every early exit reports no duration to PlayCo.
            req.time = 0;
            // Overrides are null when no config was loaded.
            if (req.animator == null || req.overrides == null)
                yield break;
            req.clip = OverrideClip(req.flag, req.key, req.overrides);
            
            req.extraOverrideFunc?.Invoke(req);
            // The extra hook runs before ApplyTo, so stance-driven gesture changes and the stance
            // clip land in the same controller.
            req.overrides.ApplyTo(req.overrideController);
            
            req.time = req.clip == null ? 0 : req.clip.timeLength;
            // A missing or zero-length clip leaves the Animator parameters untouched.
            if (req.time <= 0)
                yield break;
            string flagName = GetFlagName(typeof(T));
            // The boxed enum is unboxed as int, so the flag enums need an int underlying type.
            int flag_value = (int)(object)req.flag;
            req.animator.SetInteger(flagName, flag_value);
            // Example: an AvatarGesture flag sets the "Gesture" integer and fires the
            // "ChangeGesture" trigger.
            req.animator.SetTrigger("Change" + flagName);
			
            // Entry is waited out first; otherwise the exit check would pass at once while the old
            // state is still current.
            while (!IsStateEntered((Enum)(object)req.flag, req.animator, req.layer))
                yield return null;
            while (!IsStateExited((Enum)(object)req.flag, req.animator, req.layer))
                yield return null;
        }

        private string GetFlagName(Type flagType)
        {
            // Example: AvatarStance becomes "Stance", the parameter PlayStanceExtraOverride reads
            // back.
            return flagType.Name.Replace("Avatar", string.Empty);
        }

        private AvatarStanceGroup StanceToGroup(AvatarStance stance)
        {
            // Only SitDown maps to Sitting; StandUp, Jump and every other stance map to Standing.
            switch (stance)
            {
                case AvatarStance.SitDown: return AvatarStanceGroup.Sitting;
                default: return AvatarStanceGroup.Standing;
            }
        }

        /// <summary>
        /// Key of the last chosen stance clip; gestures fall back to it when no key is given.
        /// </summary>
        private string _lastKey;

        IEnumerator PlayGestureCo(PlayRequest<AvatarGesture> req)
        {
            req.animator = _poseAnim;
            req.layer = GESTURE_LAYER;
            req.keepState = false;
            req.overrides = _overrideGestures;
            req.overrideController = _aocPose;
            
            yield return PlayClipCo(req);
            // Clearing the handle on a normal finish keeps KillCoroutine from stopping a finished
            // coroutine.
            _gestureCoroutine = null;
        }
        
        IEnumerator PlayStanceCo(PlayRequest<AvatarStance> req)
        {
            req.animator = _poseAnim;
            req.layer = STANCE_LAYER;
            req.keepState = true;
            req.overrides = _overrideStances;
            req.overrideController = _aocPose;
            req.extraOverrideFunc = PlayStanceExtraOverride;
            
            yield return PlayClipCo(req);
            _stanceCoroutine = null;
        }

        /// <summary>
        /// Runs inside PlayClipCo after the stance clip is chosen and before overrides are applied.
        /// </summary>
        void PlayStanceExtraOverride(PlayRequest<AvatarStance> req)
        {
            // 避免因为手势的关系，导致站坐立动作的衔接不够自然
            var oldStance = (AvatarStance) _poseAnim.GetInteger("Stance");
            // Going from SitDown straight to Standing is rewritten to StandUp, so the parameter,
            // trigger and state wait all use StandUp.
            if (oldStance == AvatarStance.SitDown && req.flag == AvatarStance.Standing)
            {
                req.flag = AvatarStance.StandUp;
                OverrideClip(req.flag, req.key, _overrideStances);
            }

            // The old group is kept for comparison, and the group and key change only when a clip
            // was found.
            var oldGroup = _curStance;
            if (req.clip != null)
            {
                _curStance = StanceToGroup(req.flag);
                _lastKey = req.clip.key;
            }

            // 如果角色有变动，则覆盖手势。例如：角色从站立到坐下，将不自觉地挥挥手
            if (oldGroup == AvatarStanceGroup.Empty || StanceToGroup(oldStance) != _curStance)
            {
                OverrideClip(AvatarGesture.Idle, _lastKey, _overrideGestures);
                _overrideGestures.ApplyTo(_aocPose);
            }
        }

        /// <summary>
        /// Emotions run on layer 0 of the separate emotion Animator with their own override
        /// controller.
        /// </summary>
        IEnumerator PlayEmotionCo(PlayRequest<AvatarEmotion> req)
        {
            req.animator = _emotionAnim;
            req.layer = STANCE_LAYER;
            req.keepState = false;
            req.overrides = _overrideEmotions;
            req.overrideController = _aocEmotion;
            
            yield return PlayClipCo(req);
            _emotionCoroutine = null;
        }

        /// <summary>
        /// Stance and emotion lookups pass AvatarStanceGroup.Empty; gestures pass _curStance. A
        /// flag of any other type finds no clip.
        /// </summary>
        private Clip FindClip<T>(T flag, string key) where T : struct
        {
            if (config == null)
                return null;
            
            Clip clip;
            // 对于手势，需要根据状态来选择相应的站立/坐下两组之一。如果指定了key，则动作组和key是同级关系（优先寻找_lastKey）
            if (flag is AvatarGesture)
            {
                // An empty key falls back to _lastKey, so gestures follow the current stance's
                // clip set.
                clip = config.gestures.RandomClip((AvatarGesture) (object) flag, _curStance, string.IsNullOrEmpty(key) ? _lastKey : key);
            }
            // 对于姿势和表情，如果指定了key，则动作组和key是父子级关系（例如：锻炼，仰卧起坐和俯卧撑为姿势，表情不分好坏）
            else if (flag is AvatarStance)
            {
                clip = config.stances.RandomClip((AvatarStance)(object) flag, AvatarStanceGroup.Empty, key);
            }
            else if (flag is AvatarEmotion)
            {
                clip = config.emotions.RandomClip((AvatarEmotion) (object) flag, AvatarStanceGroup.Empty, key);
            }
            else
            {
                clip = null;
            }

            return clip;
        }
        /// <summary>
        /// A found clip is only stored in the table; it reaches the Animator when ApplyTo runs.
        /// When none is found the previous override stays and an error is logged.
        /// </summary>
        private Clip OverrideClip<T>(T flag, string key, AvatarAnimOverrides<T> overrides) where T : struct
        {
            var clip = FindClip(flag, key);
            if (clip != null)
                overrides.Set(flag, clip);
            else
                DebugWrapper.LogError($"{Tag}Clip is Null: Type: {flag}, Key: {key}");
            return clip;
        }

        /// <summary>
        /// Counts as entered only when settled in the state named after the enum value, not
        /// mid-transition; a null Animator counts as entered so wait loops end.
        /// </summary>
        private bool IsStateEntered(Enum state, Animator animator, int layer)
        {
            if (animator == null)
                return true;
            var info = animator.GetCurrentAnimatorStateInfo(layer);
            if (animator.IsInTransition(layer))
                return false;
            return info.IsName(state.ToString());
        }

        /// <summary>
        /// Exited once another state is current or one full pass is done. For example,
        /// normalizedTime 0.99 keeps waiting and 1.0 ends it; a looping state ends after its first
        /// cycle.
        /// </summary>
        private bool IsStateExited(Enum state, Animator animator, int layer)
        {
            if (animator == null)
                return true;
            var info = animator.GetCurrentAnimatorStateInfo(layer);
            if (!info.IsName(state.ToString()))
                return true;
            if (info.normalizedTime >= 1)
                return true;
            return false;
        }

        private void CrossFadeToClip(Animator animator, Enum flag, int layer)
        {
            // Cross-fades over 0.5 seconds of fixed time to the state named after the enum value.
            animator.CrossFadeInFixedTime(flag.ToString(), 0.5f, layer);
        }

        /// <summary>
        /// Taking the handle by ref nulls the caller's own field.
        /// </summary>
        private void KillCoroutine(ref Coroutine co)
        {
            if (co != null)
            {
                this.StopCoroutine(co);
                co = null;
            }
        }
        
        /// <summary>
        /// Prefix for this component's log lines.
        /// </summary>
        private static string Tag => $"#{nameof(AvatarAnimation)}# ";

        [ClickMe]
        public void SitDown()
        {
            // Uses PlayStance's defaults, so any running sequence is stopped first.
            PlayStance(AvatarStance.SitDown);
        }

        [ClickMe]
        public void StandUp()
        {
            PlayStance(AvatarStance.StandUp);
        }

        [ClickMe]
        public void Jump()
        {
            PlayStance(AvatarStance.Jump);
        }

        public void SetIsPlayTrashTalk(bool isPlaying)
        {
            // The emotion Animator is disabled while the flag is true and re-enabled when it is
            // false.
            _emotionAnim.enabled = !isPlaying;
        }
        
        private static T PickRandomEnum<T>() where T : struct
        {
            var collection = Enum.GetValues(typeof(T));
            // Random.Range with ints excludes the upper bound, so the index runs from 0 to Length
            // - 1.
            return (T) collection.GetValue(Random.Range(0, collection.Length));
        }
        
        [ClickMe]
        public static AvatarGesture RandomGesture()
        {
            return PickRandomEnum<AvatarGesture>();
        }

        [ClickMe]
        public static AvatarEmotion RandomEmotion()
        {
            return PickRandomEnum<AvatarEmotion>();
        }

        [ClickMe]
        void TestIdle()
        {
            PlayGesture(AvatarGesture.Idle);
        }

        [ClickMe]
        void TestVic()
        {
            PlayGesture(AvatarGesture.Victory);
        }

        [ClickMe]
        void TestRandomGesture()
        {
            PlayGesture(RandomGesture());
        }

        [ClickMe]
        void TestWalk()
        {
            // Sets both gesture and stance to Walk with two "Walk" keys and no emotion, stopping
            // any running sequence.
            var mix = AvatarAnimMix.Make(AvatarGesture.Walk, AvatarStance.Walk, null, "Walk", "Walk");
            Play(mix);
        }

        public void StopPlayAnimations()
        {
            // StopAllCoroutines also stops the channel coroutines that StopPlayingSequence leaves
            // running.
            StopPlayingSequence();
            StopAllCoroutines();
        }

        void OnEvent(string @event)
        {
            // Animation events go to the mix at the queue head, the one playing, and are ignored
            // when nothing is queued.
            if (_unplayedQ.Count == 0)
                return;
            _unplayedQ.Peek().mix.InvokeEvent(@event);
        }

        /// <summary>
        /// Handle returned by Play. Callbacks chain fluently, Next appends a mix without stopping
        /// the queue, and Kill stops every sequence on the component, not only this one.
        /// </summary>
        public class PlaySequence
        {
            public AvatarAnimMix playingMix { get; private set; }
            private AnimCallbacks _callbacks;
            private AvatarAnimation _anim;

            public PlaySequence(AvatarAnimation anim, AvatarAnimMix playingMix)
            {
                _anim = anim;
                this.playingMix = playingMix;
            }
            
            public PlaySequence Next(AvatarAnimMix nextMix)
            {
                return _anim.Play(nextMix, false);
            }

            public void Kill()
            {
                _anim.StopPlayingSequence();
            }

            /// <summary>
            /// 注意：人物被刷新、动画被打断时，将无法返回。请勿依赖此接口处理关键流程。
            /// </summary>
            [Obsolete("注意：人物被刷新、动画被打断时，将无法返回。请勿依赖此接口处理关键流程。")]
            public Coroutine WaitForCompletion()
            {
                // Null when no master coroutine is running.
                return _anim._seqMasterCoroutine;
            }

            public PlaySequence OnStart(Action callback)
            {
                // The callback holder is created lazily on first use and null callbacks are
                // ignored; returning this lets calls chain.
                if (callback != null)
                    AnimCallbacks.Prepare(ref _callbacks).SetCallback(AnimCallbacks.Phase.OnStart, callback);
                return this;
            }

            public PlaySequence OnComplete(Action callback)
            {
                if (callback != null)
                    AnimCallbacks.Prepare(ref _callbacks).SetCallback(AnimCallbacks.Phase.OnComplete, callback);
                return this;
            }

            public PlaySequence OnKill(Action callback)
            {
                if (callback != null)
                    AnimCallbacks.Prepare(ref _callbacks).SetCallback(AnimCallbacks.Phase.OnKill, callback);
                return this;
            }

            internal void InvokeCallback(AnimCallbacks.Phase phase)
            {
                // No-op when no callback was ever registered.
                if (_callbacks != null)
                    _callbacks.Invoke(phase);
            }
        }
    }
}
