using Cysharp.Threading.Tasks;
using DG.Tweening;
using Nornerio.CoreData;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Nornerio.CoreData.User;
using Newtonsoft.Json;
using System;
using UnityEngine;

namespace Components.Audio.Gramophones.Scripts
{
	using Prop.View;
	using Nornerio.CoreData.ResourceDatabase.Extends;
	using System.Threading.Tasks;

	public class MusicDiscView : ModelingView<MusicDiscView.Model>
	{
		[Serializable]
		public struct Model
		{
			public UserAudioRightItemSeed ItemSeed;
			public PropertySeed Seed;
			public Action<PropertySeed> OnClickBuy;
			public bool afterBuy;
		}

		[SerializeField]
		StoredItemPrefabConfig storedItemPrefabConfig;
		[SerializeField]
		Transform rootTR;

		[SerializeField]
		public RingScroll3DItem ringScroll3DItem;
		[SerializeField]
		public Components.UI.FlagView vItemName;

		[SerializeField]
		public GameObject ownGO;
		[SerializeField]
		public GameObject buyGO;
		[SerializeField]
		public Components.UI.FlagView vPrice;
		[SerializeField]
		public Animator animator;

		[SerializeField]
		AudioClip clickAudio;

		bool _inited;

		Model _model;
		public Model MusicDiscModel => _model;

		public override Task UpdateView(Model model) {
			if (model.ItemSeed != null) {
				if (!_inited)
				{
					// The disc prefab is instantiated once per view; later updates only refresh
					// price and state.
					if (!storedItemPrefabConfig.TryGetValue(model.ItemSeed.Id, out var prefab))
					{
						prefab = storedItemPrefabConfig.Default;
					}
					Instantiate(prefab, rootTR);
					vItemName.Show(model.ItemSeed.RawName, true);
					_inited = true;
				}
				_model = model;
				// A non-null Seed means the track must be bought, so the price button is shown and
				// wired to OnClickBuy.
				if (model.Seed != null) {
					ownGO.SetActive(false);
					buyGO.SetActive(true);
					vPrice.Show($"{model.Seed.seedPrice}", false).SetSingleListener(() =>
					{
						model.OnClickBuy?.Invoke(model.Seed);
						App.audioPlayer.PlayOneShot(clickAudio, AudioSourceType.Sound);
					});
				} else {
					ownGO.SetActive(true);
					buyGO.SetActive(false);
					// afterBuy plays the disappear animation on the purchase indicator once the
					// track is owned.
					if (model.afterBuy)
					{
						animator.SetTrigger("disappear");
					}
				}
			}

			return Task.CompletedTask;
		}
	}
}
