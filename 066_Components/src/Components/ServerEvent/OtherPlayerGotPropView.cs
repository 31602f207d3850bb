/*
 * Decides whether a server prop event about another player is shown, and builds the seat-indexed
 * view model for it. PropEventModelController filters the events and may play a halo effect for
 * gained props. The hubs supply the view prefab, and the use hub only accepts props whose effect
 * mode matches its own. Both builders return a finished Task whose result is null when the event
 * is rejected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using UnityEngine;

using Common;
using Nornerio.CoreData.Prop;
using Components.DataCenter;
using Components.Extend;
using UniRx;
using Components.GamePropsStore.Scripts.View.Halo;

namespace Components.ServerEvent
{
	public static class ExtendOtherPropEffectMode
	{
		/// <summary>
		/// Effect levels -11 and -12 map to NegativeAriseFromHalo, 14 and 15 map to AriseFromHalo,
		/// and every other level is Normal.
		/// </summary>
		public static OtherPropEffectMode GetOtherPropEffectMode(this Property property)
		{
			if (property.effectLevel == -11)
			{
				return OtherPropEffectMode.NegativeAriseFromHalo;
			}
			else if (property.effectLevel == -12)
			{
				return OtherPropEffectMode.NegativeAriseFromHalo;
			}
			else if (property.effectLevel == 14)
			{
				return OtherPropEffectMode.AriseFromHalo;
			}
			else if (property.effectLevel == 15)
			{
				return OtherPropEffectMode.AriseFromHalo;
			}
			else
			{
				return OtherPropEffectMode.Normal;
			}
		}
	}

	public class OtherPlayerGotPropViewHub : AttachPlayerViewHub<OtherNewPropEventModel, OtherPlayerGotPropViewModel>
	{
		public OtherPlayerGotPropViewHub()
		{
		}

		[SerializeField]
		OtherNewPropEventView viewPrefab;

		protected override ModelingViewObservable<OtherNewPropEventModel> GetPrefab()
		{
			return viewPrefab;
		}
	}

	[System.Serializable]
	public class OtherPlayerGotPropViewModel : AttachPlayerViewModel<OtherNewPropEventModel>
	{
		public OtherPlayerGotPropViewModel()
		{
		}
	}

	public class OtherPlayerUsePropViewHub : AttachPlayerViewHub<OtherNewPropEventModel, OtherPlayerUsePropViewModel>
	{
		public OtherPlayerUsePropViewHub()
		{
		}

		[SerializeField]
		OtherPropEffectMode mode = OtherPropEffectMode.Normal;

		[SerializeField]
		OtherNewPropEventView viewPrefab;

		protected override ModelingViewObservable<OtherNewPropEventModel> GetPrefab()
		{
			return viewPrefab;
		}

		protected override bool IsValid(OtherNewPropEventModel model)
		{
			// Lets several use hubs coexist, each set to one OtherPropEffectMode and showing only
			// props that map to it.
			return model.Property.GetOtherPropEffectMode() == mode;
		}
	}

	[System.Serializable]
	public class OtherPlayerUsePropViewModel : AttachPlayerViewModel<OtherNewPropEventModel>
	{
		public OtherPlayerUsePropViewModel()
		{
		}
	}

	public class PropEventModelController
	{
		static readonly string TAG = "#PropEventModelController# ";
		static readonly List<PropSource> propOps = new List<PropSource>
		{
			PropSource.Generate,
			PropSource.Reward,
			PropSource.Buy,
			PropSource.Accept,
		};

		public static bool IsSupport(RoomType roomType, bool isReplay)
		{
			// Only normal rooms outside replay support these views.
			return roomType == RoomType.NORMAL && !isReplay;
		}

		static bool CanPushModel(NewPropEvent e)
		{
			// Requires a server event about a player other than the current user who is in the
			// room, for a prop id not yet shown.
			return e.IsFromServer
				&& e.Username != App.database.CurrentUsername
				&& RoomDataAdapter.AllPlayers.Contains(e.Username)
				&& !App.database.ShowedPropIds.Contains(e.Prop.propId)
				;
		}

		public static Task<OtherPlayerGotPropViewModel> GetOtherPlayerGotPropModel(NewPropEvent e)
		{
			// Gains count only for the Generate, Reward, Buy and Accept sources; Use events go to
			// the use builder.
			if (!CanPushModel(e) || !propOps.Contains(e.PropSource))
			{
				return Task.FromResult<OtherPlayerGotPropViewModel>(null);
			}

			var seatIndex = RoomDataAdapter.GetViewSeatIndex(e.Username);
			// A halo-reward origin with a store id also plays the halo effect at that player's
			// seat while the model is built.
			if (e.GenerateOrigin is Nornerio.CoreData.Events.Extends.HaloRewardGenerateOrigin origin)
			{
				if (origin.HaloStoreId != null)
				{
					HaloListViewHub.Instance?.ShowHaloEffect(seatIndex, origin.HaloStoreId);
				}
			}
			return new OtherPlayerGotPropViewModel() {
				model = new OtherNewPropEventModel() {
					Property = e.Prop,
					UserName = e.Username,
					Message = e.Message,

					buttonModels = e.buttonModels,
					Duration = e.Duration,
				},
				index = seatIndex,
			}.ToFinishedTask();
		}

		public static Task<OtherPlayerUsePropViewModel> GetOtherPlayerUsePropModel(NewPropEvent e)
		{
			if (!CanPushModel(e) || e.PropSource != PropSource.Use)
			{
				return Task.FromResult<OtherPlayerUsePropViewModel>(null);
			}
			var index = RoomDataAdapter.GetViewSeatIndex(e.Username);

			return new OtherPlayerUsePropViewModel() {
				model = new OtherNewPropEventModel() {
					Property = e.Prop,
					UserName = e.Username,
					Message = e.Message,
					
					buttonModels = e.buttonModels,
					Duration = e.Duration,
				},
				index = index,
			}.ToFinishedTask();
		}
	}
}
