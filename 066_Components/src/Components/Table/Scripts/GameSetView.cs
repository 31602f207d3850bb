/*
 * Shows a textured mesh only for the listed game types and only while ClearShow is false. The
 * texture comes from a ServerGameResourceConfig, looked up by game type and rule index.
 */
using System.Linq;
using System.Threading.Tasks;
using Common;
using UnityEngine;

namespace Components.Table.Scripts
{
    public class GameSetView : ModelingView<GameSetView.Model>
    {
        [SerializeField]
        private ServerGameResourceConfig config;
        [SerializeField]
        private MeshRenderer meshRenderer;

        [SerializeField]
        private GameType[] showSetInGameTypes;

        public class Model
        {
            public bool ClearShow;
            public GameType GameType;
            public int RuleIndex;
        }

        public override Task UpdateView(Model model)
        {
            // A listed GameType with ClearShow set to true still hides the object.
            var show = showSetInGameTypes.Contains(model.GameType) && !model.ClearShow;
            gameObject.SetActive(show);
            if (!show)
                return Task.CompletedTask;
            
            // Without a config the object is shown but keeps its current texture. Reading
            // .material gives this renderer its own material instance, so other renderers that
            // share the material are not changed.
            if (config != null)
                meshRenderer.material.mainTexture = config.GetTexture(model.GameType, model.RuleIndex);

            return Task.CompletedTask;
        }
    }
}
