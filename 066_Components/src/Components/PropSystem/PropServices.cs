/*
 * Holds two PropService instances, a backend one on an HTTP URI and a local one on a local URI,
 * and picks which service handles a prop or seed. The constructor sets up the local prop system
 * through ExtendProp.System before creating the local service, and makes the backend the Default.
 * GetByPropId and GetBySeed search Instances backend first and fall back to Default when no
 * database matches.
 */
using System;
using System.Linq;
using Components.DataCenter;
using Components.Prop.CustomComparers;
using Common;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;

namespace Components.PropSystem
{
	public class PropServices
	{
		public PropServices(
			GlobalDataCenter globalDataCenter
		)
		{
			//predefined systemId
			PropBackend = new PropService(
				id: PropServiceId.Backend,
				uri: new Uri("https://prop.service.example/newprop/"),
				minGzipSize: 0,
				acceptType: AcceptType.Edn,
				globalDb: globalDataCenter
			);

			ExtendProp.System(
				"LocalPropDB.dat",
				"{:seed {\r\n" + //<- the first kv pair will be the default seed in AssetDB
				"                      }}",
				new LocalPropLogHandler()
			);

			PropLocal = new PropService(
				id: PropServiceId.Local,
				uri: new Uri("local://prop.service.example/newprop/"),
				minGzipSize: -1,
				acceptType: AcceptType.Edn,
				globalDb: globalDataCenter
			);

			Instances = new[]
			{
				PropBackend, PropLocal
			};

			Default = PropBackend; //default default
		}

		PropService PropBackend { get; }
		PropService PropLocal { get; }
		public PropService[] Instances { get; }

		public PropService Default { get; set; }

		public PropService GetByPropId(string propId)
		{
			return Instances.FirstOrDefault(service => service.Database.Props.ContainsKey(propId)) ?? Default;
		}

		public PropService GetBySeed(PropertySeed seed)
		{
			return Instances.FirstOrDefault(service =>
				{
					var localSeed = service.Database.Seeds[seed.seedId];
					// The stored seed must agree on name, price, price type, validity window and
					// description. An id match alone does not select a service.
					return localSeed != null &&
					       seed.name.Equals(localSeed.name) &&
					       seed.seedPrice == localSeed.seedPrice &&
					       seed.seedPriceType == localSeed.seedPriceType &&
					       seed.seedValidStart == localSeed.seedValidStart &&
					       seed.seedValidStop == localSeed.seedValidStop &&
					       seed.description == localSeed.description;
				}) ??
			       Default;
		}

		public PropService Get(PropServiceId serviceId)
		{
			// Unlike the lookups above, this has no Default fallback and yields null for an id no
			// instance has.
			return Instances.FirstOrDefault(service => service.ID == serviceId);
		}
	}
}
