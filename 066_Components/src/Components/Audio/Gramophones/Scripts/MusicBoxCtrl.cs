/*
 * Drives the music box. It listens to login, scene, camera, BGM and item-use topics, and shows or
 * hides the entrance through EntityEnterView models. While _isShowing is set, it shows a 3D
 * carousel of the default, owned and for-sale tracks. Focusing a track plays it as looping BGM and
 * saves its id per user under _key. Closing re-checks that the playing track is still owned and
 * otherwise falls back to the default.
 */
using Common;
using Components.Audio.Gramophones.Scripts;
using Components.Cam;
using Components.DataCenter;
using Components.Friends;
using Components.GlobalScene;
using Components.HighlightEffect.Scripts;
using Components.Prop;
using Components.Prop.View;
using Components.ResourceDatabase;
using Components.Topic;
using Components.UserStoreInfo;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.User;
using LitJson;
using Newtonsoft.Json;
using Zalnotia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.Audio.Gramophones.Scripts
{
	using Nornerio.CoreData.Pattern.Extends;

	public class MusicBoxCtrl : SubCtrler
	{
		/// <summary>
		/// Archive key under which the id of the playing BGM is stored for each user.
		/// </summary>
		static string _key = $"now_play_audio_id";

		PubSub _viewPubSub;

		GlobalSceneController _globalSceneController;

		bool _isShowing;

		string _currentBgmId;

		/// <summary>
		/// Built fresh on each read. It is the fallback track: always first in BuildData, and used
		/// by CheckBgm when the current track is no longer owned.
		/// </summary>
		static UserAudioRightItemSeed DefaultUserAudioRightItemSeed { get {


				var result = new UserAudioRightItemSeed();
				result.AudioTags = new string[] { "bgm", "default", "background-music1" };
				result.Id = "background-music1";
				result.RawName = "黄金岛经典";
				return result;
			}
		}

		public MusicBoxCtrl Init(PubSub viewPubSub, GlobalDataCenter dataCenter, 
			GlobalSceneController globalSceneController)
		{
			_viewPubSub = viewPubSub;
			_globalSceneController = globalSceneController;
			return this;
		}

		/// <summary>
		/// Each subscription is yielded as an IDisposable to the base class.
		/// </summary>
		protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
		{
			yield return topics.Subscribe<LoginSuccessTopic>(Handle);

			yield return topics.Subscribe<ChangeBGMTopic>(Handle);

			yield return topics.Subscribe<CameraStatus>(Handle);

			yield return topics.Subscribe<UsePropertyEvent>(Handle);

			yield return topics.Subscribe<UserSceneUpdatedTopic>(Handle);
		}

		void Handle(LoginSuccessTopic obj) {
			SetEnterVisible(true, true);
		}

		/// <summary>
		/// Calling Show again while open rebuilds the carousel, so DefaultId picks up the id just
		/// saved.
		/// </summary>
		void Handle(ChangeBGMTopic obj)
		{
			ChangeBGM(obj.ItemSeed);
			if (_isShowing)
			{
				Show();
			}
		}

		/// <summary>
		/// Order matters. Entering XiaoXiaoLe hides the entrance and leaving it shows it; only
		/// otherwise does arriving at Home with a logged-in user show it. Other transitions change
		/// nothing.
		/// </summary>
		void Handle(UserSceneUpdatedTopic topic) {

			if (topic.NewScene.SceneType == SceneType.XiaoXiaoLe)
			{
				SetEnterVisible(false, false);
			}
			else if (topic.OldScene.SceneType == SceneType.XiaoXiaoLe)
			{
				SetEnterVisible(true, true);
			}
			else if (topic.NewScene.SceneType == SceneType.Home && App.database.CurrentUsername != null) {
				SetEnterVisible(true, true);
			}
		}

		void Handle(CameraStatus obj)
		{
			// Only the MusicBoxFlowerCloseup preset counts as open. The return button follows that
			// state and closes with the entrance shown; any other preset also hides the MusicBox
			// ring scroll.
			var open = obj.Preset.type == CameraPresetType.MusicBoxFlowerCloseup;

			// 退出
			_viewPubSub.Publish(new MusicReturnView.Model() { IsShow = open, OnClose = () => Close(true) });

			if (!open)
			{
				// 也需要退出
				_viewPubSub.Publish(new RingScrollView.Model() { IsShow = false, Type = RingScrollView.Type.MusicBox });
			}
		}

		void Handle(UsePropertyEvent obj)
		{
			// Viewing another user's home gives onlySave true, and so does being in game with a
			// host other than the current user. In that case the new track id is only stored, not
			// played.
			var onlySave = !App.database.IsShowingSelf;

			if (App.database.NowUserScene.IsInGame && !string.IsNullOrEmpty(App.database.CurrentHostUserName) && App.database.CurrentUsername != App.database.CurrentHostUserName) {
				onlySave = true;
			}

			obj.UseEffect.FinalRewards.ForEach(r => {
				var userItem = r.GetFirstValidStore(StoredItemType.audioRight) as UserAudioRightItemSeed;
				
				if (userItem != null) {
					if (onlySave) {
						PlayerArchiveHelper.instance().SetGlobalValue(Username, _key, userItem.Id, false);
					} else
					{
						ChangeBGM(userItem, true);
					}
				}
			});
		}

		/// <summary>
		/// Publishes the entrance with the camera released. If the carousel is open, Close then
		/// republishes the entrance with IsShow equal to showEntrance and re-checks the BGM.
		/// </summary>
		void SetEnterVisible(bool visible, bool showEntrance) {
			_viewPubSub.Publish(new EntityEnterView.Model()
			{
				EntityName = EntityEnterView.EntityName.MusicBox,
				IsShow = visible,
				OnEnter = Show,
				OnExit = () => Close(true),
				ActiveCamera = false,
			});
			if (_isShowing)
			{
				Close(showEntrance);
			}
		}

		public void Show()
		{
			_isShowing = true;

			// The stored id, or null if none, becomes the carousel's DefaultId.
			var playingId = PlayerArchiveHelper.instance().GetGlobalValue<string>(Username, _key, null);
			_viewPubSub.Publish(new MusicRingScroll3DView.Model()
			{
				ItemSeeds = BuildData(),
				FocusOn = ChangeBGM,
				OnClickBuy = OnClickBuy,
				OnClick = OnClick,
				OnDrag = OnDrag,
				IsShow = true,
				DefaultId = playingId
			});
			// ActiveCamera true makes EntityEnterView require the music box camera.
			_viewPubSub.Publish(new EntityEnterView.Model()
			{
				EntityName = EntityEnterView.EntityName.MusicBox,
				IsShow = true,
				OnEnter = Show,
				OnExit = () => Close(true),
				ActiveCamera = true
			});
			App.viewModelPubsub.Publish(new FeatureTip.Model()
			{
				ID = "MusicBox",
				IsShow = false
			});
			App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.MusicBox, new RawEdnKeyValues(
					Tuple.Create(EdnHelper.ParseKw($"event/statistic-id"), Edn.NewEString($"music-box"))
				)));
		}

		void OnClickBuy(PropertySeed seed) {
			if (seed == null)
				return;

			_globalSceneController.PropStoreCtrler.ShowSeedPanel(seed, PropEffectMode.Store, "背景音乐", true);

			App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.MusicBoxBuy, seed.seedId));
		}

		void OnClick(UserAudioRightItemSeed seed) {
			if (seed == null)
				return;

			App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.MusicBoxClick, seed.Id));
		}

		void OnDrag() {
			App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.MusicBoxDrag, "music-box-on-drag"));
		}

		/// <summary>
		/// Acts only while open, and only when the first reward is a store reward whose first item
		/// seed is an audio right. The carousel then receives the bought item instead of a rebuilt
		/// list.
		/// </summary>
		public void ShowMusicDiscView(PropUseEffect useEffect) {
			var reward = useEffect.FinalRewards?.FirstOrDefault();
			if (_isShowing && reward != null && reward.type == Nornerio.CoreData.Prop.PropertyRewardType.store) {
				var userItem = (reward.itemSeeds?.FirstOrDefault()) as UserAudioRightItemSeed;
				if (userItem != null) {
					_viewPubSub.Publish(new MusicRingScroll3DView.Model()
					{
						broughtItemSeed = userItem,
						FocusOn = ChangeBGM,
						OnClickBuy = OnClickBuy,
						OnClick = OnClick,
						OnDrag = OnDrag,
						IsShow = true
					});
				}
			}
		}

		void Close(bool showEntrance) {
			_isShowing = false;
			_viewPubSub.Publish(new MusicRingScroll3DView.Model()
			{
				IsShow = false,
			});
			_viewPubSub.Publish(new EntityEnterView.Model()
			{
				EntityName = EntityEnterView.EntityName.MusicBox,
				IsShow = showEntrance,
				OnEnter = Show,
				OnExit = () => Close(true),
				ActiveCamera = false,
			});

			CheckBgm();
		}

		void CheckBgm() {
			// If a time-limited track expired while the box was open, it drops out of
			// OwnAudioItems, so the default track is played and saved immediately. Otherwise only
			// a statistic topic is published.
			if (OwnAudioItems().Any(item => item.Seed is UserAudioRightItemSeed seed && _currentBgmId == seed.Id)) { // 当前背景音乐仍可用, 因为有时间限制, 可能该bgm已经不可用了
				App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.MusicBoxSetBgm, _currentBgmId));
			} else {	// 需要重置bgm
				ChangeBGM(DefaultUserAudioRightItemSeed, true);
			}
		}

		/// <summary>
		/// Keeps seeds whose first reward is a store reward granting an audio right tagged "bgm". A
		/// missing audio entry or tag list yields false through the == true comparison.
		/// </summary>
		IEnumerable<PropertySeed> SeedForSale() {
			return App.database.SeedsForSale.Where(seed => {
				var reward = seed?.rewards?.FirstOrDefault();
				if (reward != null && reward.type == Nornerio.CoreData.Prop.PropertyRewardType.store) {
					var userItem = (reward.itemSeeds?.FirstOrDefault()) as UserAudioRightItemSeed;
					if (userItem != null) {
						var audioData = AudioDatabase.Instance.GetAudioItem((userItem.AudioId).GetBindName());
						return audioData?.tags?.Contains("bgm") == true;
					}
				}

				return false;
			});
		}

		/// <summary>
		/// With no user info there are no owned tracks. Otherwise only valid audio rights whose
		/// audio entry is tagged "bgm" remain.
		/// </summary>
		IEnumerable<UserItem> OwnAudioItems() {
			var userInfo = App.database.UserInfo;
			if (userInfo == null)
				return Enumerable.Empty<UserItem>();

			return userInfo.GetValidAudioRightUserItems(App.database).Where(u => {
				var data = AudioDatabase.Instance.GetAudioItem(((UserAudioRightItemSeed)u.Seed).Id);
				return data != null && data.tags.Contains("bgm");
			});
		}

		/// <summary>
		/// Builds the carousel list in the order default, owned, for sale, and the ids set skips
		/// repeats, so an owned track is never also offered for sale. Example: owned {A} and for
		/// sale {A, B} give [default, A with a null seed, B with its PropertySeed]. The local own
		/// holds the for-sale seeds and sale holds the owned items.
		/// </summary>
		private Tuple<UserAudioRightItemSeed, PropertySeed>[] BuildData()
		{
			List<Tuple<UserAudioRightItemSeed, PropertySeed>> result = new List<Tuple<UserAudioRightItemSeed, PropertySeed>>();
			HashSet<string> ids = new HashSet<string>();

			var own = SeedForSale();  // 售卖
			var sale = OwnAudioItems();

			// 默认曲目
			result.Add(new Tuple<UserAudioRightItemSeed, PropertySeed>(DefaultUserAudioRightItemSeed, null));
			ids.Add(DefaultUserAudioRightItemSeed.Id);

			// 可用曲目
			foreach (var userItem in sale)
			{
				if (!(userItem.Seed is UserAudioRightItemSeed seed))
				{
					continue;
				}
				if (ids.Contains(seed.Id))
					continue;

				result.Add(new Tuple<UserAudioRightItemSeed, PropertySeed>(seed, null));
				ids.Add(seed.Id);
			}

			// 可购买的
			foreach (var seedForSale in own)
			{
				var firstRw = seedForSale.rewards.FirstOrDefault();
				// A reward that is not a StoredItemSeedHub gives a null seed, which fails the
				// pattern check and is skipped.
				var itemSeedRw = firstRw as StoredItemSeedHub;
				var seed = itemSeedRw?.itemSeeds.FirstOrDefault();
				if (!(seed is UserAudioRightItemSeed buyAudioItemSeed))
				{
					continue;
				}

				if (ids.Contains(buyAudioItemSeed.Id))
					continue;

				result.Add(new Tuple<UserAudioRightItemSeed, PropertySeed>(buyAudioItemSeed, seedForSale));
				ids.Add(buyAudioItemSeed.Id);
			}

			return result.ToArray();
		}

		static string Username => AppController.Instance.getUserLoginInfo().userName;

		/// <summary>
		/// Used as the carousel's FocusOn callback; it passes immediately as false.
		/// </summary>
		void ChangeBGM(UserAudioRightItemSeed seed) {
			ChangeBGM(seed, false);
		}

		/// <summary>
		/// Records the id for CheckBgm, loops the clip found by the seed id on the BGM source, then
		/// saves the id for the logged-in user.
		/// </summary>
		void ChangeBGM(UserAudioRightItemSeed seed, bool immediately) {
			_currentBgmId = seed.Id;
			var audioItem = AudioDatabase.Instance.GetAudioClip(seed.Id);
			App.audioPlayer.PlayLoop(audioItem, AudioSourceType.BGM);
			PlayerArchiveHelper.instance().SetGlobalValue<string>(Username, _key, seed.Id, immediately);
		}
	}
}
