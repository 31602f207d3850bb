/*
 * Asset that maps a pair of game type and rule index to a texture, returning defaultTexture when
 * there is no usable match.
 */
using System.Linq;
using Common;
using UnityEngine;

namespace Components.Table.Scripts
{
    [CreateAssetMenu(fileName = "ServerGameResourceConfig", menuName = "ServerGameResourceConfig", order = 0)]
    public class ServerGameResourceConfig : ScriptableObject
    {
        [SerializeField]
        private Texture defaultTexture;

        [SerializeField]
        private ResourcesModel[] res;

        public Texture GetTexture(GameType serverGameType, int ruleIndex)
        {
            // The first entry matching both fields wins. A null res array, no match, or a match
            // with a null texture all fall back to defaultTexture, which may itself be null.
            var texture = res?.FirstOrDefault(r => r.gameType == serverGameType && r.ruleIndex == ruleIndex)?.texture;
            if (texture == null)
                return defaultTexture;
            return texture;
        }

        [System.Serializable]
        public class ResourcesModel
        {
            public GameType gameType;
            public int ruleIndex;
            public Texture texture;
        }
    }
}
