/*
 * Extension methods on PropService that call the prop backend and keep the service's Database in
 * step with the answers. Every async method first awaits the user token. It then builds a request
 * on the service Uri plus an endpoint suffix, with a pull pattern naming the keys to return, and
 * sends it through CommMiddleware with a short or long timeout. Most results are then written to
 * Props or Seeds, either through a WriteToDB overload or with Update and Dissoc. The GetOrSync
 * methods treat Database as a cache and go to the network only on a miss. WriteToDB for props also
 * publishes NewPropEvent when it judges that the owner has changed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.Protocol.API.Prop;
using Nornerio.CoreData.Prop;
using Zalnotia;

using System.Linq;
using UnityEngine;
using Components.DataCenter;
using Components.Network;
using Components.Pay;
using Components.Prop.CustomComparers;
using Common;
using Components.Parsers.Json;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pattern.Extends.Prop;
using Nornerio.Protocol;
using Nornerio.Protocol.PullAPI;
using static Zalnotia.Edn;

namespace Components.PropSystem
{
	public static class PropServiceDataSyncer
	{
		/// <summary>
		/// Only builds the request. The caller supplies the token and does the sending.
		/// </summary>
		public static SystemInfoRequest BuildSystemInfoRequest(this PropService service, string token)
		{
			return new SystemInfoRequest(
				service.Uri.WithSuffix("system-info"),
				EdnHelper.GeneratePullStr<Nornerio.CoreData.SystemContext.SystemInfo>(false) as EVector,
				token,
				service.AcceptType
			);
		}

		//now  prop data are synced when user use the prop, or when open ui or select to recycle, make some extra behaviours to update the prop
		public static async Task<Property> GetPropNewInfoWhenUse(this PropService service, Property prop)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();
			// Pulls only the keys PropPullPattern picks for using this prop, looked up by its
			// prop/id UUID. Guid.Parse throws for a propId that is not a GUID, so no request is
			// sent in that case.
			var resp = await CommMiddleware.StandardRequireWithType<Property>(new DataEntityByIdRequest(
				requestUri: service.Uri.WithSuffix("data-entity-by-id"),
				pkAndId: VecOf(EdnHelper.ToKw("prop/id"), NewEUuid(Guid.Parse(prop.propId))) as EVector,
				body: PropPullPattern.PropertyNewInfoKeysToPullWhenUse(prop) as EVector,
				token: token,
				acceptType: service.AcceptType
			), CommMiddleware.ShortTimeout, service.MinGzipSize);

			// The response is merged into the given prop rather than replacing it. The Sync write
			// then raises an event only if the prop was not stored before or its owner changed.
			var updatedProp = prop.UpdateNewInfoWhenUse(resp);
			return service.WriteToDB(updatedProp, PropSource.Sync);
		}

		public static async Task<Property> SyncProp(this PropService service, string propId)
		{
			GA.Report(GADesigns.DB_SyncProp);
			var token = await App.dataUpdater.GetUserTokenAsync();
			var syncedProp = await CommMiddleware.StandardRequireWithType<Property>(new DataEntityByIdRequest(
				requestUri: service.Uri.WithSuffix("data-entity-by-id"),
				pkAndId: VecOf(EdnHelper.ToKw("prop/id"), NewEUuid(Guid.Parse(propId))) as EVector,
				body: PropPullPattern.PropertyAllKeysToPull(),
				token: token,
				acceptType: service.AcceptType
			), CommMiddleware.ShortTimeout, service.MinGzipSize);
			// Reached only when the request returns without throwing. A failure skips both this
			// report and the database write.
			GA.Report(GADesigns.DB_SyncPropSuccess);
			return service.WriteToDB(syncedProp, PropSource.Sync);
		}

		public static Task<Property> GetOrSyncProp(this PropService service, string propId)
		{
			var prop = service.Database.Props[propId];
			// A null entry counts as a miss. On a hit, the stored prop is returned without any
			// network call.
			var hit = prop != null;
			GA.Report(GADesigns.DB_UpdaterHitProp, $"{hit}");
			return hit ?
				Task.FromResult(prop) : service.SyncProp(propId);
		}

		public static PropUseableRequest BuildPropUseableRequest(this PropService service, string token,
			string username = null)
		{
			return new PropUseableRequest(
				service.Uri.WithSuffix("prop-useable"),
				username,
				instruction: PropPullPattern.PropertyAllKeysToPull(),
				token: token,
				acceptType: service.AcceptType
			);
		}

		public static async Task<Property[]> SyncUseableProps(this PropService service, string username = null)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();
			// The response stands for the full set of usable props and replaces the local one in
			// WritePropPackageToDB.
			var resp = await CommMiddleware.StandardRequire<Property[]>(
				service.BuildPropUseableRequest(token, username),
				CommMiddleware.LongTimeout, service.MinGzipSize
			);

			return service.WritePropPackageToDB(resp);
		}

		public static Property[] WritePropPackageToDB(this PropService service, Property[] resp)
		{
            // A null response is treated as empty. With an empty response, every locally usable
            // prop is removed.
            resp = resp ?? new Property[0];

	        // Props are compared by id only. ToArray completes the query before Dissoc changes
	        // Props. Example: stored usable A and B with response B and C removes A, then writes B
	        // and C. Stored props that are not usable are left alone.
	        var removeProps = service.Database.Props.Values
	            .Where(p => p.IsUseable(service.GlobalDB) && !resp.Contains(p, PropIdEqualityComparer.Instance))
	            .ToArray(); //these props might be transfered to other or recycled

	        foreach (var p in removeProps)
	        {
	            service.Database.Props.Dissoc(p.propId);
	        }

            foreach (var p in resp)
            {
                // Written with the Sync source, so events fire only for props that are new locally
                // or whose owner name differs.
                service.WriteToDB(p, PropSource.Sync);
            }

            return resp;
		}

		public static async Task<Property> RecycleProp(this PropService service, Property prop, string addressId = null,
			string phoneNumber = null, string nickName = null)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();

			// A missing addressId is sent as an empty Guid? rather than parsed.
			var resp = await CommMiddleware.StandardRequire<Property>(new PropRecycleRequest(
					requestUri: service.Uri.WithSuffix("prop-recycle"),
					propId: Guid.Parse(prop.propId),
					propActionContext: new PropActionContext(
						receiverAddressId: addressId != null ? Guid.Parse(addressId) : new Guid?(),
						receiverCellphoneNumber: phoneNumber,
						receiverNickname: nickName
					),
					body: PropPullPattern.PropertyNewInfoKeysToPullWhenRecycle(prop) as EVector,
					token: token,
					acceptType: service.AcceptType
				),
				CommMiddleware.LongTimeout, service.MinGzipSize);

			// The response is merged into the caller's prop. Inside Update it is merged again into
			// the stored copy, or into the caller's prop when none is stored.
			var respProp = prop.UpdateNewInfoWhenRecycle(resp);
			service.Database.Props.Update(prop.propId, p => (p ?? prop).UpdateNewInfoWhenRecycle(respProp));
			// Read back before Dissoc, so the caller still receives the recycled state after the
			// entry leaves the database.
			var recycledProp = service.Database.Props[prop.propId];
			service.Database.Props.Dissoc(prop.propId); //once recycled, should not able to use anymore
			return recycledProp;
		}

		public static async Task<PayTrade> PrepareBuyProp(this PropService service, string seedId)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();
			// Only requests the trade with all trade keys; nothing is written locally. BuyProp
			// sends this trade's tradeId.
			return await CommMiddleware.StandardRequireWithType<PayTrade>(new PropPrepareBuyRequest(
				requestUri: service.Uri.WithSuffix("prop-prepare-buy"),
				seedId: seedId,
				tradeKeys: PayTrade.AllKeysToPull() as EVector,
				token: token,
				acceptType: service.AcceptType
			), CommMiddleware.ShortTimeout, service.MinGzipSize);
		}

		public static async Task<Property> BuyProp(this PropService service, PropertySeed seed, PayTrade trade)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();
			// A null trade sends no trade id.
			var resp = await CommMiddleware.StandardRequire<Property>(new PropBuyRequest(
					requestUri: service.Uri.WithSuffix("prop-buy"),
					seedId: seed.seedId,
					tradeId: trade != null ? Guid.Parse(trade.tradeId) : new Guid?(),
					body: PropPullPattern.PropertyAllKeysToPull(true),
					token: token,
					acceptType: service.AcceptType
				),
				CommMiddleware.ShortTimeout, service.MinGzipSize);
			// The Buy source always counts as an owner change, so a response carrying an id
			// publishes NewPropEvent.
			service.WriteToDB(resp, PropSource.Buy);
			return resp;
		}

		public static async Task<Property> UseProp(this PropService service, Property prop,
			PropActionContext propActionContext)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();

			var respProp = await CommMiddleware.StandardRequire<Property>(
				new PropUseRequest(
					requestUri: service.Uri.WithSuffix("prop-use"),
					propId: Guid.Parse(prop.propId),
					propActionContext: propActionContext,
					body: PropPullPattern.PropertyNewInfoKeysToPullWhenUse(prop) as EVector,
					token: token,
					acceptType: service.AcceptType
				),
				CommMiddleware.LongTimeout, service.MinGzipSize);

			var resp = prop.UpdateNewInfoWhenUse(respProp);
			// Same double merge as RecycleProp, but the prop stays in the database. This path goes
			// through Update, not WriteToDB, so no NewPropEvent is published. The caller gets the
			// merge into its own prop, not the stored result.
			service.Database.Props.Update(prop.propId, p => (p ?? prop).UpdateNewInfoWhenUse(resp));
			return resp;
		}

		public static async Task<Property> TransferProp(this PropService service, string propId)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();
			var respProp = await CommMiddleware.StandardRequire<Property>(new PropTransferRequest(
				requestUri: service.Uri.WithSuffix("prop-transfer"),
				propId: Guid.Parse(propId),
				body: PropPullPattern.PropertyAllKeysToPull(),
				token: token,
				acceptType: service.AcceptType
			), CommMiddleware.ShortTimeout, service.MinGzipSize);

			// A null source stores the prop without publishing any event.
			return service.WriteToDB(respProp, null);
		}

		public static async Task<Property> AcceptProp(this PropService service, string propId)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();
			var respProp = await CommMiddleware.StandardRequire<Property>(
				new PropAcceptTransferRequest(
					requestUri: service.Uri.WithSuffix("prop-accept"),
					propId: Guid.Parse(propId),
					body: PropPullPattern.PropertyAllKeysToPull(),
					token: token,
					acceptType: service.AcceptType
				),
				CommMiddleware.ShortTimeout, service.MinGzipSize);
			// The Accept source always publishes NewPropEvent for a stored prop.
			return service.WriteToDB(respProp, PropSource.Accept);
		}

		public static async Task<Property> PushProp(this PropService service, string username, string seedId)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();
			var resp = await CommMiddleware.StandardRequire<Property>(new PropGenerateRequest(
				requestUri: service.Uri.WithSuffix("prop-generate"),
				username: username,
				seedId: seedId,
				body: PropPullPattern.PropertyAllKeysToPull(true),
				token: token,
				acceptType: service.AcceptType
			), CommMiddleware.ShortTimeout, service.MinGzipSize);
			// As with transfer, the null source stores silently. The response is returned even
			// when it had no id and was not stored.
			service.WriteToDB(resp, null);
			return resp;
		}

		//SEED related

		public static DataEntityByIdRequest BuildSyncSeedRequest(this PropService service, string seedId, string token)
		{
			// Seeds are keyed by a plain string id, unlike props, which use a UUID.
			return new DataEntityByIdRequest(
				requestUri: service.Uri.WithSuffix("data-entity-by-id"),
				pkAndId: VecOf(EdnHelper.ToKw("seed/id"), NewEString(seedId)) as EVector,
				body: PropPullPattern.PropertySeedAllKeysToPull(),
				token: token,
				acceptType: service.AcceptType
			);
		}

		public static async Task<PropertySeed> SyncSeed(this PropService service, string seedId)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();
			var seed = await CommMiddleware.StandardRequireWithType<PropertySeed>(
				service.BuildSyncSeedRequest(seedId, token), CommMiddleware.ShortTimeout, service.MinGzipSize);
			return service.WriteToDB(seed);
		}

		public static async Task<IEnumerable<PropertySeed>> BatchSyncSeed(this PropService service, IEnumerable<string> seedIds)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();

			// Select is lazy, so these requests are built when BatchRequest enumerates them, all
			// reusing the single token.
			var requests = seedIds.Select(seedId => service.BuildSyncSeedRequest(seedId, token));
			var resps =
				await CommMiddleware.StandardRequireWithType<PropertySeed[]>(
					new BatchRequest(
						service.Uri.WithSuffix("batch"),
						requests,
						token: token,
						acceptType: service.AcceptType
					),
					CommMiddleware.LongTimeout, service.MinGzipSize);

			// Seeds without an id are skipped by WriteToDB but are still included in the returned
			// sequence.
			resps.ForEach(seed => service.WriteToDB(seed));
			return resps;
		}

		public static Task<PropertySeed> GetOrSyncSeed(this PropService service, string seedId)
		{
			var seedInfo = service.Database.Seeds[seedId];
			var hitted = seedInfo != null;
			GA.Report(GADesigns.DB_UpdaterHitSeed, $"{hitted}");
			// Same cache rule as GetOrSyncProp: a null entry triggers a network sync.
			return hitted ? Task.FromResult(seedInfo) : service.SyncSeed(seedId);
		}

		//this should only be done once when app startup
		public static async Task<PropertySeed[]> SyncSeedsForSale(this PropService service)
		{
			var token = await App.dataUpdater.GetUserTokenAsync();

			var config = App.database.gameConfig.App;

			var appType = config.AppType.EnumToJsonString();
			var appChannel = config.AppDeliveryChannel.EnumToJsonString();
			var platform = FeatureConfig.GetPlatformStr();

			// Each entry of the where map limits seeds to those matching this client. App type,
			// channel and platform must each be in a one-element enum set. The seed's
			// min-sale-version must fall in a range from "0" up to the app's Version.
			var whereCondition = MapOf(
				EnumCondition(Kw("client", "app-type"), Kw("app.type", appType)),
				EnumCondition(Kw("client", "app-channel"), Kw("app.channel", appChannel)),
				EnumCondition(Kw("client", "platform"), Kw("platform", platform)),
				new Tuple<Edn, Edn>(Kw("seed", "min-sale-version"),
					EdnHelper.KwMap("version-range", VecOf(NewEString("0"), NewEString(config.Version))))
			);

			var resp = await CommMiddleware.StandardRequire<PropertySeed[]>(new SeedForSaleRequest(
				requestUri: service.Uri.WithSuffix("seeds-for-sale"),
				whereCondition: whereCondition,
				body: PropPullPattern.PropertySeedAllKeysToPull(),
				token: token,
				acceptType: service.AcceptType
			), CommMiddleware.LongTimeout, service.MinGzipSize);
			return service.WriteSeedsForSaleForCurrentUserToDB(resp);
		}

		public static PropertySeed[] WriteSeedsForSaleForCurrentUserToDB(this PropService service, PropertySeed[] seeds)
		{
			// A null or empty answer leaves the previous sale list and its seeds in place.
			if (!seeds.IsNullOrEmpty())
			{
				var db = service.Database;

				// Seeds from the old sale list are dropped from Seeds first, so seeds no longer on
				// sale do not linger. Null entries and entries without an id are kept out of the
				// new list.
				db.SeedsForSale.ForEach(s => { db.Seeds.Dissoc(s.seedId); });
				db.SeedsForSale = seeds.Where(s => s != null && s.seedId != null).ToArray();

				foreach (var s in db.SeedsForSale) //ensure only and all seedsForSale are synced
				{
					service.WriteToDB(s);
				}
			}

			// Returns the input as given, including any entries the filter above removed.
			return seeds;
		}

		//-----
		internal static Tuple<Edn, Edn> EnumCondition(Edn key, Edn value)
		{
			// Produces one where-map entry: the key mapped to a map from the enum keyword to a set
			// holding only value.
			return new Tuple<Edn, Edn>(
				key,
				EdnHelper.KwMap("enum", SetOf(value))
			);
		}

		//-----
		public static Property WriteToDB(this PropService service, Property prop, PropSource? propSource)
		{
			// Ignores a null prop or one without an id, and returns the argument either way. The
			// event rule depends on the source. Sync raises an event only on a new entry or a
			// changed owner. Any other non-null source always raises one. A null source never
			// does. That means propSource.Value below is only read when a value is present.
			if (prop != null && prop.propId != null)
			{
				var ownerChange = false;
				if (propSource == PropSource.Sync)
				{
					// The comparison must happen before Assoc, which overwrites the stored copy.
					var local_prop = service.Database.Props[prop.propId];
					// Example: stored owner "a" and incoming owner "b" gives true. Two null owners
					// compare equal and give false.
					ownerChange = local_prop == null || local_prop.owner?.userName != prop.owner?.userName;
				}
				else if (propSource != null)
				{
					ownerChange = true;
				}

				service.Database.Props.Assoc(prop.propId, prop);

				if (ownerChange)
				{
					App.Topics.Publish(new NewPropEvent(propSource.Value, prop,
						App.database.GetPropGenerateOrigin(prop.propId)));
				}
			}

			return prop;
		}

		static PropertySeed WriteToDB(this PropService service, PropertySeed seed)
		{
			if (seed != null && seed.seedId != null)
			{
				// Seeds without an id are skipped, and no event is published for seeds.
				service.Database.Seeds.Assoc(seed.seedId, seed);
			}

			return seed;
		}

		public static string TAG { get; } = nameof(PropServiceDataSyncer);
	}
}
