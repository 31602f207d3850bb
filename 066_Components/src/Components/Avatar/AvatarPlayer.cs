/*
 * Drives one player's avatar on a Unity object. The public Refresh overloads turn user info,
 * rewards, or a character and item set into a call to Spawn. Spawn loads an AvatarRuntime, passes
 * it to a lazily created AvatarSpawner, zeroes blend shapes and enables soft bones for the worn
 * meshes. NotifyCharacterLoaded and NotifySpawnComplete are the entry points that, once a
 * character object exists, build the point-of-interest resolver, record the neck rest pose,
 * initialise animation, IK and audio, and raise the public events. The same component also feeds
 * halo, honour, highlight and name views. It also runs auto-rotation from Update, a look-at target
 * with an optional timeout, one-shot particle effects, and disposal that clears the spawned
 * character.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cheers;
using Components.Attributes;
using Components.Avatar.IK;
using Components.DataCenter;
using Components.GamePropsStore.Scripts.Ctrler;
using Components.Honor.Script;
using Components.HonorLevel;
using Components.InteractiveProp.Scripts;
using Components.Prop.View;
using Components.Topic;
using Components.User;
using Components.UserStoreInfo;
using Nornerio.Bamboo;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Nornerio.CoreData.User;
using Zalnotia;
using UniRx;
using UnityEngine;
using GameBase;
using GameBase.EngineImport;
using Random = UnityEngine.Random;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.Avatar
{
    /// <summary>
    /// 控制并管理玩家头像
    /// </summary>
    public class AvatarPlayer : MonoBehaviour, IDisposable
    {
        [SerializeField] 
        public bool ApplyRootMotion = true;
        /// <summary>
        /// When false, UpdateSoftBone disables every soft bone on the spawner instead of enabling
        /// the ones named by the worn meshes.
        /// </summary>
        public bool EnableSoftBone = true;
        /// <summary>
        /// Multiplied by Time.deltaTime to give the Slerp fraction in UpdateNeckRotation. At 5 and
        /// 60 fps, each frame covers about 0.083 of the remaining turn. Unity's Slerp clamps the
        /// fraction to 1, so a large enough value snaps straight to the target.
        /// </summary>
        public float neckTurnSpeed = 5f;

        #region Spawner 生成器

        /// <summary>
        /// Runtime of the last accepted Spawn. The character and isValid properties read it, and it
        /// stays null until the first spawn.
        /// </summary>
        private AvatarRuntime _runtime;
        private AvatarItemSet _itemSet;

        private AvatarSpawner _spn;
        private AvatarPoi _poi;
        private AvatarAnimation _anim;
        private AvatarAudioPlayer _audioPlayer;
        /// <summary>
        /// Serialized and allowed to be empty; exposed as the IAvatarIK interface through AvatarIk
        /// and initialised in NotifyCharacterLoaded.
        /// </summary>
        [SerializeField, AllowNone] private AvatarIK _ik;
        [SerializeField, AllowNone] private HaloMultiView halos;
        [SerializeField, AllowNone] private AvatarHonorLevelView honorLevel;
        [SerializeField, AllowNone] private EffectShowView flowerShowView;
        [SerializeField, AllowNone] private EffectShowView highlightShowView;
        [SerializeField, AllowNone] private HonorOnAvatarView honorOnAvatarView;
        /// <summary>
        /// Created on the first read of HonorRoot and reused on later reads.
        /// </summary>
        private Transform _honorRoot;
        
        /// <summary>
        /// 玩家自己的语音对话声源
        /// </summary>
        [SerializeField, AllowNone] private AudioSource playerVoiceSource;

        /// <summary>
        /// 头像名字的UI
        /// </summary>
        [SerializeField, AllowNone] private AvatarName avatarName;


        /// <summary>
        /// Created lazily with a reference to this player and then kept, so spawning, bone lookup
        /// and Clear all go through the same spawner instance.
        /// </summary>
        AvatarSpawner spawner => _spn ??= new AvatarSpawner(this);

        /// <summary>
        /// 角色加载后的游戏对象，不一定合法。不合法时返回 null
        /// </summary>
        public GameObject avatar => spawner.avatarGo;

        /// <summary>
        /// 当前角色类型
        /// </summary>
        public AvatarCharacter character => _runtime?.character ?? AvatarCharacter.Unknown;

        /// <summary>
        /// 头像是否合法，合法即是已生成并且没有被摧毁
        /// </summary>
        public bool isValid => avatar != null && _runtime != null && _runtime.character != AvatarCharacter.Unknown;

        /// <summary>
        /// 当前套装
        /// </summary>
        public AvatarItemSet itemSet { get; private set; }

        /// <summary>
        /// 感兴趣点解释器
        /// </summary>
        public AvatarPoi poi => _poi ?? AvatarPoi.Empty;

        private EffectShowView.Model _model;
        /// <summary>
        /// 角色动画控制器
        /// </summary>
        public AvatarAnimation anim
        {
            // Looks up the AvatarAnimation component on every read and adds one if none exists.
            // The first access therefore creates it, and later reads return that same component.
            // The _anim field is overwritten on each read rather than consulted.
            get
            {
                _anim = GetComponent<AvatarAnimation>();
                
                if (_anim == null)
                {
                    _anim = gameObject.AddComponent<AvatarAnimation>();
                }

                return _anim;
            }
        }

        /// <summary>
        /// The negation uses Unity's object truth test, so a destroyed cached component counts as
        /// missing and is fetched or added again through GetOrAddComponent.
        /// </summary>
        private AvatarAudioPlayer AudioPlayer => !_audioPlayer ? _audioPlayer = gameObject.GetOrAddComponent<AvatarAudioPlayer>() : _audioPlayer;
        /// <summary>
        /// Subscription for the pending highlight effect. ShowHighlightEffect disposes the previous
        /// one before starting another, so at most one is pending.
        /// </summary>
        private IDisposable _disposable;
        
        /// <summary>
        /// 获取骨骼节点
        /// </summary>
        /// <param name="boneId"></param>
        /// <returns></returns>
        public Transform GetBoneById(string boneId) => spawner.GetBoneById(boneId);

        /// <summary>
        /// 角色的逆向动力学
        /// </summary>
        public IAvatarIK AvatarIk => _ik;

        /// <summary>
        /// 角色名字
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// Optional trail effect that victory methods instantiate for epic wins and attach to the
        /// left index fingertip. When it is unset, those gestures play without a trail.
        /// </summary>
        [SerializeField, AllowNone] private Transform _winTrailFxPrefab;


        /// <summary>
        /// 头像生成后事件
        /// </summary>
        public AvatarPlayerEvent OnCharacterLoaded;

        /// <summary>
        /// 头像加载完成，准备就绪事件
        /// </summary>
        public AvatarPlayerEvent OnSpawnComplete;

        /// <summary>
        /// 清除当前角色游戏对象
        /// </summary>
        [ContextMenu(nameof(Clear)), ClickMe]
        public void Clear()
        {
            // The anim getter adds the component when it is missing, so this check passes on a
            // live object, and any running sequence is stopped before the character is destroyed.
            if(this.anim != null)
                 this.anim.StopPlayingSequence();

            // Only the spawned character is removed here; _runtime and itemSet keep their last
            // values.
            this.spawner.Destroy();

            //注意:编辑模式下，可能没有真正引用到topic,所以会发布失败
            App.Topics.Publish(new AvatarPlayerClearTopic(){AvatarPlayer = this});
        }

        /// <summary>
        /// 创建荣誉勋章的挂载点,并且返回节点Transform引用
        /// </summary>
        public Transform HonorRoot
        {
            get
            {
                // Unity's null test also becomes true if the old parent was destroyed along with
                // this child, in which case the node is rebuilt under the current waist-spine
                // point.
                if (_honorRoot == null)
                {
                    _honorRoot = new GameObject("HonorRoot").transform;
                    // worldPositionStays is false, so the new node sits at the local origin of the
                    // waist-spine point of interest.
                    _honorRoot.SetParent(poi[AvatarPoi.Interest.WaistSpine],false);
                }

                return _honorRoot;
            }
        }

        /// <summary>
        /// 获取玩家的声道
        /// </summary>
        /// <returns></returns>
        public AudioSource GetVoiceSource()
        {
            return playerVoiceSource;
        }

        /// <summary>
        /// 根据玩家信息中可推断出的数据信息显示玩家头像
        /// </summary>
        /// <param name="info">玩家个人信息</param>
        /// <param name="appendedReward">(新生成)的头像奖励</param>
        /// <param name="allRewards">玩家拥有的所有奖励</param>
        public void Refresh(UserPropInfo info, PropertyReward appendedReward = null, IEnumerable<PropertyReward> allRewards = null , bool showName = false)
        {
            // Set first because the flower view below and the highlight subscription's stop
            // condition both read UserName.
            UserName = info.userName;
            
            if (flowerShowView != null)
                flowerShowView.userName = UserName;
            
            ShowHighlightEffect(info);
            
            //头像生成的同时会生成光环.在appendedReward有值的情况下,根据更换头像前的头像光环seed来生成光环
            UserHaloItemSeed oldHSeed = appendedReward?.GetHaloSeeds().FirstOrDefault();

            //除新增奖励外包含头像物品的奖励
            var otherRewards = allRewards?.Where(r => r != appendedReward && r.GetAvatarSeeds().Any());
                
            //新增奖励不含光环时,根据奖励生成头像
            if (appendedReward != null && oldHSeed == null)
            {
                // Example: a male user whose appended reward fails the gender check takes the else
                // branch. There, standardGender flips to female and a default female set is
                // loaded. Only the other rewards that also fail the male check are merged into it,
                // together with the appended reward.
                var avatarGender = info.SafeGender();
                var standardGender = avatarGender.ToSex(); //特别注意:avatarGender与standardGender定义有差别
                gameObject.SetActive(true); //默认头像未显示

                AvatarItemSet itemSet = null;

                // Evaluated against otherRewards as it is now, so the Except in the else branch
                // still subtracts from the original sequence after otherRewards is reassigned.
                var remainingRewards = otherRewards?.Where(r => IsRewardMatchGender(r, avatarGender));
                
                //新增奖励与当前性别匹配时使用玩家当前套装
                if (IsRewardMatchGender(appendedReward, avatarGender))
                {
                    itemSet = info.GetAvatarItemSet(App.database);
                    otherRewards = remainingRewards;
                }
                else //否则使用另一性别的默认套装
                {
                    // Flips the sex; any value other than male becomes male.
                    standardGender = standardGender == TSex.sxMale ? TSex.sxFemale : TSex.sxMale;
                    itemSet = AvatarItemSet.MakeDefault(AvatarRuntimeManager.Load(AvatarRuntime.GetCharacterBySex(standardGender)));

                    otherRewards = otherRewards?.Except(remainingRewards);
                }
                
                // The appended reward is appended last, so its seeds follow those of the other
                // rewards in the sequence handed to the update helper.
                var seeds = (otherRewards ?? Enumerable.Empty<PropertyReward>()).Append(appendedReward).SelectMany(r => r.GetSafeItemSeeds());
                
                //用奖励中的头像物品更新套装
                AvatarHelper.UpdateAvatarUsingStoreData(standardGender, ref itemSet, seeds
                    .Where(seed => ExtendStoredItemType.IsAvatarItem(seed.Type)).Select(seed =>
                        new UserItem {Seed = seed, CreatedMs = DateTime.Now.ToEpochTime()}),
                    x => true, true);

                // This path always requests auto-fill of empty slots.
                Refresh(standardGender, itemSet, true);
            }

            else /*头像替换的情况*/
            {
                // Uses the user's own sex and stored item set. The halos are rebuilt with
                // oldHSeed, which is the appended reward's first halo seed, or null when no reward
                // was appended.
                var newGender = info.GetSex();
                var newItemSet = info.GetAvatarItemSet(App.database);
                Refresh(newGender, newItemSet);

                //光环更新
                if (halos != null)
                    halos.UpdateHalos(HaloController.BuildHaloList(info, oldHSeed), poi[AvatarPoi.Interest.WaistSpine]);
            }
                        //荣誉等级更新
            if (honorLevel != null)
                honorLevel.UpdateView(HonorLevelController.GetHonorLevelModel(info), poi[AvatarPoi.Interest.WaistSpine]);
            
            // The honour view gets two callbacks. The first fires on a click on a 3D honour item;
            // the second fires on its detail button. Each publishes an action topic tagged with
            // the owner's user name and the statistic id, and the second also adds the button
            // title.
            if (honorOnAvatarView != null)
                honorOnAvatarView.UpdateView(info.GetValidHonorItemsShowingOnAvatar(App.database).ToArray(), HonorRoot,statisticId =>
                {
                    App.Topics.Publish(App.database.BuildActionClickTopic(ActionTopic.ClickId.ClickHonorItem3D,new RawEdnKeyValues(
                        Tuple.Create(EdnHelper.ParseKw("item/owner"), Edn.NewEString(info.userName)),
                        Tuple.Create(EdnHelper.ParseKw("event/statistic-id"), Edn.NewEString(statisticId))
                    )));
                }, (statisticId, title) =>
                {
                    App.Topics.Publish(App.database.BuildActionClickTopic(ActionTopic.ClickId.ClickHonorItemDetailButton,new RawEdnKeyValues(
                        Tuple.Create(EdnHelper.ParseKw("item/owner"), Edn.NewEString(info.userName)),
                        Tuple.Create(EdnHelper.ParseKw("event/statistic-id"), Edn.NewEString(statisticId)),
                        Tuple.Create(Edn.Kw("click", "button"),Edn.MapOf(Tuple.Create(EdnHelper.ParseKw("button/title"),Edn.NewEString(title))))
                    )));
                });
            
            // Runs on every Refresh, whichever branch spawned the avatar.
            RefreshCustomContent(info);
            
            // A non-null nickname wins over the user name, and the label is anchored at the head
            // point; showName defaults to false.
            if(avatarName != null)
                avatarName.UpdateView(showName, info.nickName??info.userName,poi[AvatarPoi.Interest.Head]);
        }

        /// <summary>
        /// Schedules a single highlight effect lasting the longest remaining highlight time among
        /// the user's avatar items with an AUserItemSeed.
        /// </summary>
        private void ShowHighlightEffect(UserPropInfo info)
        {
            if (highlightShowView == null)
                return;
            
            var highlightAvatars = info.GetValidAvatarItems(App.database).Where(i => i?.Seed is AUserItemSeed);
            // Reuses the sequence if it is already an array, so the query is enumerated only once
            // for Any and Max.
            var userItems = highlightAvatars as UserItem[] ?? highlightAvatars.ToArray();
            long duration = 0;

            if (!userItems.Any())
                return;

            //当需要显示多个高亮特效时,使用剩余时长最长的特效
            duration = userItems.Max(item => 
                Math.Max(0, ((AUserItemSeed) item.Seed).HighlightDurationMs - (DateTime.Now.ToEpochTime() - item.CreatedMs)));
            
            _disposable?.Dispose();
            // TakeWhile lets frames through only while the game is idle or the shown user is not
            // the local user. If the condition fails first, the stream completes without showing
            // anything. Otherwise the first passing frame updates the view once and disposes the
            // subscription. Subscribe returns before any frame is emitted, so _disposable already
            // holds it by then.
            _disposable = Observable.EveryUpdate().TakeWhile(l => App.database.CurrentGameStatus == GameStatus.Idle || App.database.UserInfo.userName != UserName)
                .Subscribe(_ =>
                {
                    highlightShowView.UpdateView(new EffectShowView.Model()
                    {
                        ShowType = EffectShowType.HighlightCloth,
                        Duration = duration
                    });
                
                    _disposable?.Dispose();
                });
        }
        /// <summary>
        /// 根据每个玩家显示私有化定制
        /// </summary>
        /// <param name="info"></param>
        private void RefreshCustomContent(UserPropInfo info)
        {
            // Keeps only items whose seed is an AUserItemSeed applicable to the user's gender; the
            // type test also drops null items.
            var avatarItems = info.GetValidAvatarItems(App.database).Where(item =>
                    item?.Seed is AUserItemSeed && item.Seed.IsApplicable(info.SafeGender()))
                .Select(item => item.Seed).ToArray();
            
            App.viewModelPubsub.Publish(new AvatarStoredView.Model()
            {
                itemDatas = avatarItems,
                targetPlayer = this
            });
        }

        /// <summary>
        /// 根据GameBase.TSex与套装刷新头像
        /// </summary>
        /// <param name="sex">头像性别</param>
        /// <param name="itemSet">套装</param>
        /// <param name="isAutoFillEmpty">是否自动补全</param>
        public void Refresh(TSex sex, AvatarItemSet itemSet, bool isAutoFillEmpty = true)
        {
            this.Refresh(AvatarRuntime.GetCharacterBySex(sex), itemSet, isAutoFillEmpty);
        }

        /// <summary>
        /// 根据角色类型和头像套装刷新头像
        /// </summary>
        /// <param name="chr">角色类型</param>
        /// <param name="itemSet">头像套装</param>
        /// <param name="isAutoFillEmpty">是否自动补全</param>
        public void Refresh(AvatarCharacter chr, AvatarItemSet itemSet, bool isAutoFillEmpty = true)
        {
            // A null or Unknown runtime from this load is handled in Spawn by logging and
            // clearing.
            Spawn(AvatarRuntimeManager.Load(chr), itemSet, isAutoFillEmpty);
        }

        private void Spawn(AvatarRuntime runtime, AvatarItemSet itemSet, bool isAutoFillEmpty)
        {
            // Both rejection paths clear the current avatar, so a failed refresh leaves no stale
            // character on screen.
            if (runtime == null)
            {
                PrettyLog.Error("An avatar runtime is required for spawning.");
                Clear();
                return;
            }

            if (runtime.character == AvatarCharacter.Unknown)
            {
                PrettyLog.Error("Avatar failed to spawn: Unknown avatar character.");
                Clear();
                return;
            }

            // Forces a full respawn when nothing valid is shown or the character type changes.
            // isValid and character must be read before _runtime is replaced on the next line, or
            // the comparison would always see the new character.
            bool forceSpawn = !isValid || runtime.character != character;
            _runtime = runtime;
            // Stores a new AvatarItemSet built from the argument, while the spawner and
            // UpdateSoftBone receive the argument itself.
            this.itemSet = new AvatarItemSet(itemSet);

            spawner.Spawn(_runtime, itemSet, isAutoFillEmpty, forceSpawn);

            //初始化设置时重置BlendShape为0
            var avatarSkin = spawner.avatarGo.GetComponent<SkinnedMeshRenderer>();
            // The spawned root must carry a SkinnedMeshRenderer with a shared mesh, since it is
            // read directly. Every weight is reset to 0, so values set through SetBlendSharpWeight
            // do not carry over into a new spawn.
            for (int i = 0; i < avatarSkin.sharedMesh.blendShapeCount; i++)
            {
                avatarSkin.SetBlendShapeWeight(i, 0f);
            }
            
            // Runs after spawning so the enabled soft bones match the meshes of the item set just
            // applied.
            UpdateSoftBone(runtime, itemSet);
        }

        /// <summary>
        /// 创建一个随机头像
        /// </summary>
        [ContextMenu("Create Random (Random Sex)"), ClickMe]
        public void CreateRandomAnySex()
        {
            // Integer Random.Range excludes its upper bound, so the cast yields TSex 0 or 1.
            CreateRandomBySex((TSex) Random.Range(0, 2));
        }

        /// <summary>
        /// 创建一个随机女性头像
        /// </summary>
        [ContextMenu("Create Random Female"), ClickMe]
        public void CreateRandomFemale() => CreateRandomByCharacter(AvatarCharacter.femaleGeneric);

        /// <summary>
        /// 创建一个随机男性头像
        /// </summary>
        [ContextMenu("Create Random Male"), ClickMe]
        public void CreateRandomMale() => CreateRandomByCharacter(AvatarCharacter.maleGeneric);

        /// <summary>
        /// 根据头像性别创建一个随机头像
        /// </summary>
        /// <param name="sex">头像性别</param>
        public void CreateRandomBySex(TSex sex)
        {
            CreateRandomByCharacter(AvatarRuntime.GetCharacterBySex(sex));
        }

        /// <summary>
        /// 根据角色类型创建一个随机头像
        /// </summary>
        /// <param name="chr">角色类型</param>
        public void CreateRandomByCharacter(AvatarCharacter chr)
        {
            var runtime = AvatarRuntimeManager.Load(chr);
            Spawn(runtime, AvatarItemSet.MakeRandom(runtime), true);
        }

        /// <summary>
        /// 播放默认动画
        /// </summary>
        public void Init(bool needIdle)
        { 
            // Plays a looping standing idle; unlike the result animations below, it does not check
            // isValid first.
            anim.Play(
                AvatarAnimMix.Make(AvatarGesture.Idle, AvatarStance.Standing), true);
        }

        void Update()
        {
            // Auto-rotation runs only while a valid character is shown.
            if(isValid)
                rotator.Update(avatar.transform,Time.deltaTime);
        }

        /// <summary>
        /// 播放默认循环站立动画
        /// </summary>
        public void PlayIdle()
        {
            // No stance is given here, unlike Init, which asks for Standing.
            anim.Play(AvatarAnimMix.Make(AvatarGesture.Idle), true);
        }

        /// <summary>
        /// 播放通用胜利动作
        /// </summary>
        public AvatarAnimation.PlaySequence PlayGeneralVictory(bool isSitDown = true, bool isEpic = false)
        {
            if (!isValid)
                return null;

            // The trail is instantiated hidden, shown when the gesture starts and destroyed when
            // the gesture is killed. If attaching to the left index fingertip fails, it is
            // destroyed at once and the gesture plays without it.
            Transform winFx = null;
            if (isEpic && _winTrailFxPrefab != null)
            {
                winFx = Instantiate(_winTrailFxPrefab);
                if (!poi.Attach(AvatarPoi.Interest.IndexFingerTipL, winFx))
                {
                    DestroyImmediate(winFx.gameObject);
                    winFx = null;
                }
                else
                {
                    winFx.gameObject.SetActive(false);
                }
            }
            
            //播放胜利动作.
            var standStance = isSitDown ? AvatarStance.TableTalk : (AvatarStance?)null;

            // Returns the sequence so callers can chain or wait on it; after the blow kiss, the
            // avatar returns to idle in the same stance.
            return anim
                .Play(AvatarAnimMix.Make(AvatarGesture.BlowKiss,standStance , AvatarEmotion.JustWon, isEpic ? "epic" : null)
                    .OnStart(()=> { if (winFx != null) winFx.gameObject.SetActive(true); })
                    .OnKill((_)=> { if (winFx != null) Destroy(winFx.gameObject); }), true)
                .Next(AvatarAnimMix.Make(AvatarGesture.Idle, standStance));
        }

        /// <summary>
        /// 播放通用失败动作
        /// </summary>
        public AvatarAnimation.PlaySequence PlayGeneralDefeat(bool isSitDown = true)
        {
            // Returns null when no character is valid, so callers chaining on the result must
            // check for null.
            if (!isValid)
                return null;

            //根据是否坐下选择姿态
            var standStance = isSitDown ? AvatarStance.TableTalk : (AvatarStance?)null;

            //播放失败动作
            return anim
                .Play(AvatarAnimMix.Make(AvatarGesture.Yawning,standStance, AvatarEmotion.Sorry), true)
                .Next(AvatarAnimMix.Make(AvatarGesture.Idle, standStance));
        }

        /// <summary>
        /// 播放通用坐姿闲置动作
        /// </summary>
        public void PlayGeneralSittingIdle()
        {
            if (!isValid)
                return;
            anim.Play(AvatarAnimMix.Make(AvatarGesture.Idle, AvatarStance.TableTalk), true);
        }

        /// <summary>
        /// 播放胜利动作
        /// </summary>
        public void PlayVictory(bool isEpic = false)
        {
            // Only epic victories play anything here; a non-epic call returns before the validity
            // check.
            if(!isEpic)
                return;
            
            if (!isValid)
                return;
            
            Transform winFx = null;
            // isEpic is already true at this point, so only the prefab field decides whether a
            // trail is added.
            if (isEpic && _winTrailFxPrefab != null)
            {
                winFx = Instantiate(_winTrailFxPrefab);
                if (!poi.Attach(AvatarPoi.Interest.IndexFingerTipL, winFx))
                {
                    DestroyImmediate(winFx.gameObject);
                    winFx = null;
                }
                else
                {
                    winFx.gameObject.SetActive(false);
                }
            }
            
            //胜利动作
            anim
                .Play(AvatarAnimMix.Make(AvatarGesture.BlowKiss)
                    .OnStart(()=> { if (winFx != null) winFx.gameObject.SetActive(true); })
                    .OnKill((_)=> { if (winFx != null) Destroy(winFx.gameObject); }), true);
        }

        /// <summary>
        /// 播放失败动作
        /// </summary>
        public void PlayDefeat()
        {
            // The stance is null and nothing is chained after the gesture, unlike
            // PlayGeneralDefeat, which can seat the avatar and return to idle.
            if (!isValid)
                return;
            
            //失败动作
            anim.Play(AvatarAnimMix.Make(AvatarGesture.Yawning, null,AvatarEmotion.Sorry), true);
        }

        /// <summary>
        /// 播放平局动作
        /// </summary>
        public AvatarAnimation.PlaySequence PlayDraw()
        {
            // Always uses the TableTalk stance and returns the sequence, or null when no character
            // is valid.
            if (!isValid)
                return null;
            return anim.Play(AvatarAnimMix.Make(
                AvatarGesture.Enthusastic, AvatarStance.TableTalk, AvatarEmotion.EyeToEye), true);
        }

        /// <summary>
        /// 设置角色BS值
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetBlendSharpWeight(int index, float value)
        {
            // The index goes straight to SetBlendShapeWeight, and the next Spawn resets all
            // weights to 0.
            spawner.avatarGo.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(index,value);
        }

        #endregion

        #region Rotator 旋转器

        /// <summary>
        /// The rotator is built from rotateSettings on first use, so assigning a new value to
        /// rotateSettings afterwards does not reach the existing rotator.
        /// </summary>
        private AvatarRotator rotator=> _rtr??=new AvatarRotator(rotateSettings);
        AvatarRotator _rtr;
        public AvatarRotator.Settings rotateSettings;

        /// <summary>
        /// Reading or writing this property creates the rotator if it does not exist yet.
        /// </summary>
        public bool isAutoRotating
        {
            get => rotator.isAutoRotating;
            set => rotator.SetAuto(value);
        }

        #endregion

        #region Neck Rotation 脖子旋转

        /// <summary>
        /// Before the first NotifyCharacterLoaded, poi falls back to AvatarPoi.Empty, so the Neck
        /// lookup goes through that object until then.
        /// </summary>
        public Transform neck => poi == null ? null : poi[AvatarPoi.Interest.Neck];

        /// <summary>
        /// Records the neck's local rotation as the rest pose that UpdateNeckRotation composes with
        /// the look direction, or identity when no neck is found.
        /// </summary>
        private void ResetNeckRot()
        {
            _origNeckRot = (neck != null) ? neck.localRotation : Quaternion.identity;
        }
        
        private Transform _lookingTarget;
        /// <summary>
        /// Last rotation written while the neck is still turning. It is null once the neck has
        /// settled, so the next frame starts again from the transform's rotation.
        /// </summary>
        private Quaternion? _tweeningNeckRot = null;
        /// <summary>
        /// Timeout coroutine from LookAt; each call stops the previous one, so at most one is
        /// pending.
        /// </summary>
        private UnityEngine.Coroutine _cWaitToStopLooking = null;
        private Quaternion _origNeckRot;
        /// <summary>
        /// 看着某个物体
        /// </summary>
        /// <param name="target">物体Transform对象</param>
        /// <param name="duration">时长，单位(秒)</param>
        public void LookAt(Transform target, float duration = -1f)
        {
            if (poi == null)
                return;
            // A new call replaces the target and cancels any earlier timeout. A non-null target
            // with a positive duration schedules LookAt(null) after that many seconds. The default
            // of -1 keeps looking until the next call.
            _lookingTarget = target;

            if (_cWaitToStopLooking != null)
            {
                this.StopCoroutine(_cWaitToStopLooking);
                _cWaitToStopLooking = null;
            }

            if (target != null && duration > 0)
                _cWaitToStopLooking = this.StartCoroutine(PureCoroutine.Delay(() =>
                {
                    LookAt(null);
                }, duration));
        }

        private void UpdateNeckRotation()
        {
            if (neck == null)
                return;

            var neckTransform = neck;
            var targetNeckRotation = Quaternion.identity;
            var currentNeckRotaion = neckTransform.rotation;

            if (_lookingTarget)
            {
                var dir = _lookingTarget.position - neckTransform.position;
                dir = dir.normalized;

                // Turns the body's forward axis onto the direction to the target. With no target
                // this stays identity, which blends the neck back to its rest pose.
                targetNeckRotation = Quaternion.FromToRotation(transform.forward, dir);
            }

            // While a turn is in progress, interpolation continues from the last written value
            // instead of re-reading the transform.
            if (_tweeningNeckRot.HasValue)
                currentNeckRotaion = _tweeningNeckRot.Value;

            var wsp = neckTransform.parent == null ? Quaternion.identity : neckTransform.parent.rotation;
            // Target world rotation is look rotation times parent world rotation times rest local
            // rotation. For example, with no target and an identity parent, it equals the recorded
            // rest rotation.
            var nextNeckRotation = targetNeckRotation * wsp * _origNeckRot;
            nextNeckRotation = Quaternion.Slerp(currentNeckRotaion, nextNeckRotation, neckTurnSpeed * Time.deltaTime);

            // Once the difference from the transform's rotation drops below 0.001 degrees, the
            // turn counts as settled and the cached value is cleared.
            if (Quaternion.Angle(nextNeckRotation, neckTransform.rotation) < 0.001f)
                _tweeningNeckRot = null;
            else
                _tweeningNeckRot = nextNeckRotation;

            neckTransform.rotation = nextNeckRotation;
        }

        #endregion

        #region Avatar Fx 角色特效

        /// <summary>
        /// The player needs a parent transform, since both spawn branches and the layer copy read
        /// it. The effect becomes the parent's child or is placed at its position and rotation, and
        /// PlayFx then plays it and destroys it.
        /// </summary>
        public void PlayAvatarFx(ParticleSystem fxPrefab, bool asChild)
        {
            if (fxPrefab == null || !isValid)
                return;

            var parent = transform.parent;
            ParticleSystem fxGo;

            if (asChild)
                fxGo = Instantiate(fxPrefab, parent, false);
            else
                fxGo = Instantiate(fxPrefab, parent.transform.position, parent.transform.rotation);

            fxGo.gameObject.SetLayerRecursively(parent.gameObject.layer);

            this.StartCoroutine(PlayFx(fxGo));
        }

        IEnumerator PlayFx(ParticleSystem ps)
        {
            // Waits one frame before calling Play. It then polls IsAlive each frame and destroys
            // the object once no particles remain.
            yield return null;

            ps.Play();

            while (ps.IsAlive())
                yield return null;

            Destroy(ps.gameObject);
        }

        #endregion
        
        
        #region SoftBone 角色拖尾

        private void UpdateSoftBone(AvatarRuntime runtime, AvatarItemSet itemSet)
        {
            if (!EnableSoftBone)
            {
                spawner.DisableAllSoftBones();
                return;
            }
            
            // Collects, across every category, the soft bone ids configured for each mesh of the
            // equipped items. For example, meshes mapped to ids a,b and to c give the list a,b,c;
            // duplicates are kept.
            var softBoneIds = new List<string>();
            foreach (var category in AvatarUtils.ForeachCategory)
            {
                //加载时启用的SoftBone,,依赖itemSet
                softBoneIds = softBoneIds.Concat(itemSet[category].MeshItems()
                    .SelectMany(mam => runtime.softBoneConfig[mam.meshId])).ToList();
            }

            //根据Mesh配置文件动态使能对应的Softbone
            spawner.EnableSoftBones(softBoneIds);
        }

        #endregion

        #region Inteface Methods 接口方法

        /// <summary>
        /// 通知角色生成，同时建立POI解释器，并且调用事件
        /// </summary>
        /// <param name="characterObj">当前角色游戏对象</param>
        /// <param name="genderType">当前角色类型</param>
        public void NotifyCharacterLoaded(GameObject characterObj, AvatarCharacter genderType)
        {
            //生成感兴趣点的解释器
            _poi = AvatarPoi.Load(character, this);

            //重新建立基础姿态
            ResetNeckRot();

            //告知动画控制器角色生成，可以对一些变量进行初始化了
            anim.OnCharacterChanged();

            //告知角色生成的回调事件
            this.OnCharacterLoaded?.Invoke(this, characterObj, genderType);
            
            // Runs after the OnCharacterLoaded event, so listeners are invoked before IK is
            // initialised.
            AvatarIk?.Init(characterObj, genderType);

            if(AudioPlayer!= null)
            {
                // On every character load, the audio player is initialised with the animation
                // controller's play events and the voice source.
                AudioPlayer.Init(anim.PlayEvents, GetVoiceSource());
            }
        }

        /// <summary>
        /// 通知角色加载完成，准备就绪
        /// </summary>
        /// <param name="characterObj">当前角色游戏对象</param>
        /// <param name="genderType">当前角色类型</param>
        public void NotifySpawnComplete(GameObject characterObj, AvatarCharacter genderType)
        {
            //告知动画控制器角色已启动完成，可以播放初始动画了
            anim.OnAvatarSpawned(this);
            //告知角色加载完成的回调事件
            this.OnSpawnComplete?.Invoke(this, characterObj, genderType);
        }

        #endregion

        #region Debug and Test 调试与测试

        [ClickMe]
        void TestEpicVictory()
        {
            this.PlayGeneralVictory(true,false);
        }

        [ClickMe]
        void TestNormalVictory()
        {
            this.PlayGeneralVictory(false, false);
        }

        /// <summary>
        /// Seated yawn without the Sorry emotion or a follow-up idle.
        /// </summary>
        [ClickMe]
        void TestSitDownDefeat()
        {
            anim.Play(AvatarAnimMix.Make(AvatarGesture.Yawning, AvatarStance.TableTalk), true);
        }

        [ClickMe]
        void TestSitDownVictoryThenStandup()
        {
            // Chains three steps: a seated blow kiss, a change to standing with no gesture, then
            // another blow kiss.
            anim
                .Play(AvatarAnimMix.Make(AvatarGesture.BlowKiss, AvatarStance.TableTalk), true)
                .Next(AvatarAnimMix.Make(null, AvatarStance.Standing))
                .Next(AvatarAnimMix.Make(AvatarGesture.BlowKiss));

        }

        [ClickMe]
        void TestSequenceCoroutine()
        {
            StartCoroutine(TestSeqLifeCo());
        }

        IEnumerator TestSeqLifeCo()
        {
            // co1 waits for the first group, and the BlowKiss gesture is started before the
            // coroutine yields on it, so that gesture runs while the group is still pending.
            var co1 = anim.Play(AvatarAnimMix.Make(AvatarGesture.Victory)
                .OnComplete(()=>Debug.Log("完成第一个动作")), true)
                .Next(AvatarAnimMix.Make(AvatarGesture.Yawning)
                    .OnStart(()=>Debug.Log("开始第二个动作"))
                    .OnComplete(()=>Debug.Log("完成第二个动作"))
                    .OnKill(_=>Debug.Log("第二个动作被杀")))
                .OnComplete(()=>Debug.Log("完成第一组"))
                .OnComplete(()=>Debug.Log("第一组被杀"))
                .WaitForCompletion();

            anim.PlayGesture(AvatarGesture.BlowKiss, null, false);
            yield return co1;

            anim
                .Play(AvatarAnimMix.Make(AvatarGesture.Enthusastic, AvatarStance.Standing)
                    .OnComplete(()=>Debug.Log("第四个动作完成"))
                    .OnKill(_=>Debug.Log("第四个动作被杀")), true)
                .Next(AvatarAnimMix.Make(AvatarGesture.Idle)
                    .OnStart(()=>Debug.Log("开始第五个动作"))
                    .OnComplete(()=>Debug.Log("第五个动作完成"))
                    .OnKill(_=>Debug.Log("第五个动作被杀")));

            // After three seconds, another BlowKiss starts with the last flag set to true, where
            // the earlier one passed false.
            yield return new WaitForSeconds(3f);

            anim.PlayGesture(AvatarGesture.BlowKiss, null, true);
        }

        [ClickMe]
        public void PlayTrashTalk()
        {
            anim.SetIsPlayTrashTalk(true);
        }

        [ClickMe]
        public void StopTrashTalk()
        {
            anim.SetIsPlayTrashTalk(false);
        }

        #endregion

        /// <summary>
        /// 释放AvatarPlayer的资源
        /// </summary>
        public void Dispose()
        {
            // The flag makes second and later calls return at once, including the call from
            // OnDestroy after a manual Dispose.
            if (_disposed)
                return;

            // Clear also publishes AvatarPlayerClearTopic, so disposal notifies its subscribers.
            Clear();

            // The AudioPlayer getter adds the component when none exists, before it is disposed
            // here.
            if (AudioPlayer != null)
            {
                AudioPlayer.Dispose();
            }
            _disposed = true;
        }

        bool _disposed = false;

        /// <summary>
        /// Unity calls this when the component or its object is destroyed; routing through Dispose
        /// shares the cleanup and its guard.
        /// </summary>
        private void OnDestroy()
        {
            Dispose();
        }

        /// <summary>
        /// 奖励是否与指定性别匹配
        /// </summary>
        internal static bool IsRewardMatchGender(PropertyReward reward, StoredAvatarGenderType gender)
        {
            // Both helper checks must pass. In Refresh, a reward that fails either one is grouped
            // with the rewards of the other gender.
            return AvatarHelper.IsGenderRewardMatchGender(reward, gender) && AvatarHelper.IsAvatarRewardMatchGender(reward, gender);
        }
    }
}
