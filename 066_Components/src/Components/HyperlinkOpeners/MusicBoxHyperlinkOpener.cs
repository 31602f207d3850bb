/*
 * Shows the music box from the global scene.
 */
using System.Threading.Tasks;
using Components.Audio.Gramophones.Scripts;
using Components.GlobalScene;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.HyperlinkOpeners {
	public class MusicBoxHyperlinkOpener : AHyperlinkOpener<MusicBoxHyperlink> {
		private readonly MusicBoxCtrl _ctrl;

		public MusicBoxHyperlinkOpener() {
			// The controller is looked up only once, here. If the GlobalDefault scene controller
			// is not a GlobalSceneController, the cast and ?. leave _ctrl null.
			_ctrl = (App.controllerHub.GetSceneController(SceneType.GlobalDefault) as GlobalSceneController)
				?.MusicBoxCtrl;
		}

		public override async Task<MusicBoxHyperlink> OpenAsync(MusicBoxHyperlink hyperlink) {
			await Task.Run(() => { });
			_ctrl.Show();
			return hyperlink;
		}
	}
}
