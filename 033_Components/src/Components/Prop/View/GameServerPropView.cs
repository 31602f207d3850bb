/*
 * Shows a game-server prop from the game hyperlink the prop opens after use: the game logo, the
 * server name, the server's bet and a color effect. A data provider, set in the inspector as a
 * GameObject or as an object implementing the interface, lists the servers of a game type with
 * their bets. The bet's place among all listed bets picks a color between the configured HSV
 * bounds, applied through a cached material.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using UnityEngine;
using ViewComponents.Data;

namespace Components.Prop.View
{
    public class GameServerPropView : PropAndRewardObject
    {
        public interface IServerDataProvider
        {
            IEnumerable<(long bet, string best)> GetServers(ServerGameType gameType);

            GameObject GetGameLogoPrefab(ServerGameType gameType);
        }

        [SerializeField] private UnityEngine.Object serverDataProvider;
        [SerializeField] private TextMesh serverNameText;
        [SerializeField] private TextMesh betText;
        [SerializeField] private MeshRenderer serverEffectRenderer;
        [SerializeField] private string serverEffectMatPropName = "_AlbedoColor";
        [SerializeField, Header("范围 0～255")] private IntRange colorRange_H;
        [SerializeField] private IntRange colorRange_S;
        [SerializeField] private IntRange colorRange_V;
        private GameObject logoInstance;

        private IServerDataProvider ParseDataProvider(UnityEngine.Object obj)
        {
            // A GameObject is searched for a component implementing the interface; any other
            // object is used only if it implements the interface itself.
            if (obj is GameObject go)
            {
                return go.GetComponent<IServerDataProvider>();
            }
            return obj as IServerDataProvider;
        }

        protected override void UpdateAppr(PropertyAppearance appr)
        {
            // When afterUse is not a GameHyperlink, the cast gives null and nothing changes.
            UpdateWithGameHyperlink(PropToShow?.afterUse as GameHyperlink);
        }

        public void UpdateWithGameHyperlink(GameHyperlink hyperlink)
        {
            var dataProvider = ParseDataProvider(serverDataProvider);
            if (hyperlink == null || dataProvider == null) { return; }

            UpdateGameLogo(dataProvider, hyperlink.gameType);
            UpdateGameName(hyperlink.serverName);
            var servers = dataProvider.GetServers(hyperlink.gameType);
            // Servers are matched by their best field against the hyperlink's server name. With no
            // match the default tuple makes the bet 0.
            var bet = servers.FirstOrDefault(s => s.best == hyperlink.serverName).bet;
            var allBets = servers.Select(server => server.bet);
            // With no listed servers the range falls back to 200–1000000, and bets are cast to int
            // to build the IntRange.
            var range = allBets.Any() ? new IntRange((int)allBets.Min(), (int)allBets.Max()) : new IntRange(200, 1000000);
            UpdateGameBet(bet);
            UpdateBetEffect(bet, range);
        }

        private void UpdateGameLogo(IServerDataProvider dataProvider, ServerGameType gameType)
        {
            // The old instance is destroyed first, so a game without a logo prefab ends up with no
            // logo.
            if (logoInstance != null) { Destroy(logoInstance); logoInstance = null; }
            var parentGo = dataProvider.GetGameLogoPrefab(gameType);
            if (parentGo == null) { return; }
            // Each call replaces the previous logo instance under this object.
            logoInstance = Instantiate(parentGo, transform, false);
        }

        private void UpdateGameName(string name)
        {
            serverNameText.text = name;
        }

        private void UpdateGameBet(long bet)
        {
            betText.text = bet.ToString();
        }

        private void UpdateBetEffect(long bet, IntRange betRange)
        {
            // Places the bet within the range. In 200–1000, a bet of 600 gives 0.5. Equal min and
            // max give 0.
            var span = betRange.Max - betRange.Min;
            var normal = span == 0 ? 0f : (float)(bet - betRange.Min) / span;
            // Mathf.Lerp clamps its factor to 0–1, so bets outside the range get the bound colors.
            // Dividing by 255 turns the 0–255 settings into the 0–1 values HSVToRGB needs.
            var h = Mathf.Lerp(colorRange_H.Min, colorRange_H.Max, normal) / 255;
            var v = Mathf.Lerp(colorRange_V.Min, colorRange_V.Max, normal) / 255;
            var s = Mathf.Lerp(colorRange_S.Min, colorRange_S.Max, normal) / 255;
            var targetColor = Color.HSVToRGB(h, s, v);

            // The cache key holds the color, and for a new key the factory takes a copy of the
            // renderer's material. Each distinct color thus gets its own material, assigned
            // through sharedMaterial.
            var mat = MaterialCacheMgr.Get(nameof(GameServerPropView)).GetCachedMat($"ServerEffect-Color-{targetColor}", () => serverEffectRenderer.material);
            // The material's alpha is kept; only hue, saturation and value change.
            targetColor.a = mat.GetColor(serverEffectMatPropName).a;
            mat.SetColor(serverEffectMatPropName, targetColor);
            serverEffectRenderer.sharedMaterial = mat;
        }
    }
}
