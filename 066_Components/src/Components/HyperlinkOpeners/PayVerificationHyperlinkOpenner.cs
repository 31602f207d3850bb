/*
 * Resolves the seed and the prop named by a pay-verification link, then starts the
 * payment-verification request through PropBuyCtrler with the link's couponId.
 */
using Components.DataCenter;
using Components.ExceptionUtils;
using Components.Prop;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;
using UniRx;

namespace Components.HyperlinkOpeners
{
	public class PayVerificationHyperlinkOpenner : AHyperlinkOpener<PayVerificationHyperlink>
	{
		private readonly PropBuyCtrler _propBuyCtrler;
		private readonly DataBaseUpdater _dataBaseUpdater;

		public PayVerificationHyperlinkOpenner(
			PropBuyCtrler propBuyCtrler,
			DataBaseUpdater dataBaseUpdater)
		{
			_propBuyCtrler = propBuyCtrler;
			_dataBaseUpdater = dataBaseUpdater;
		}

		public override async Task<PayVerificationHyperlink> OpenAsync(PayVerificationHyperlink hyperlink)
		{
			// The seed and then the prop are fetched one after the other; each UniRx observable is
			// awaited through ToTask. If either fetch fails, the exception leaves OpenAsync before
			// any request starts.
			var propSeedById = await _dataBaseUpdater.GetOrSyncSeed(hyperlink.seedId).ToTask();
			var propsById = await _dataBaseUpdater.GetOrSyncProp(hyperlink.propId).ToTask();
			// ForceRun only starts the verification request, so the link is reported as opened
			// without waiting for it.
			GameBase.Http.ObservableHttp.ForceRun(_propBuyCtrler.InitPayVerificationRequest(propSeedById, propsById, hyperlink.couponId));
			return hyperlink;
		}
	}
}
