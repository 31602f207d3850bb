/*
 * Adapts the model's visibility callback to IActiveDelegate, so that a GameObjectGroup can toggle
 * the entrance through it; UpdateView must run before SetActive.
 */
using Components;
using System.Threading.Tasks;

namespace Home3D
{
	public class EntraneVisibilityDelegateView : ModelingView<EntranceVisibilityDelegateModel>, IActiveDelegate
	{
		private EntranceVisibilityDelegateModel m_model;
		public override Task UpdateView(EntranceVisibilityDelegateModel model)
		{
			m_model = model;
			return Task.CompletedTask;
		}

		public void SetActive(bool active)
		{
			m_model.SetEntranceVisibilityDelegate(active);
		}

	}
}
