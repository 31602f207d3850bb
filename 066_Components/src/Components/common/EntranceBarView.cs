/*
 * Shows a bar of entrance buttons driven by configuration data. Refresh calls the db-kv function
 * from the app's Clojure context with :user-session and :home-entrance and publishes the result in
 * a Model. UpdateView filters the entries by platform, sorts them, and fills a pool of item views
 * by index. It reuses a view only when its recorded style matches and instantiates a prefab
 * otherwise. Each item gets its name, a click handler that opens the entry's on-click hyperlinks,
 * and, for the icon style, an image. Views beyond the entry count are hidden for later reuse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.Attributes;
using Components.UI;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using UnityEngine;
using AppIntegrated;

namespace Components.common
{
    public class EntranceBarItemView : MonoBehaviour
    {
        // general
        public FlagView icon;
        [AllowNone] public Nornerio.UI.Unity.BasicViews.ImageView imageIcon;
        
        // state
        [System.NonSerialized] public string Style;
    }

    public class EntranceBarView : ModelingView<EntranceBarView.Model>
    {
        public class Model
        {
            public bool IsShow;
            public object Data;
        }
        
        public EntranceBarItemView[] prefabs;
        public Transform root;

        private readonly List<EntranceBarItemView> _views = new List<EntranceBarItemView>();

        public static void Refresh()
        {
            var entranceConfig = ClojureObjectConverter.CastFn(ClojureObjectConverter.Get(App.CljSystem.Context, Clj.Keyword("db-kv")))
                .invoke(Clj.Keyword("user-session"), Clj.Keyword("home-entrance"));
            
            App.viewModelPubsub.Publish(
                new EntranceBarView.Model
                    {
                        IsShow = true,
                        Data = entranceConfig,
                    });
        }
        
        public override Task UpdateView(EntranceBarView.Model model)
        {
            var isShow = model.IsShow;
            gameObject.SetActive(isShow);
            if (isShow)
            {
                // Without an :entrances value the built-in DefaultData list is used.
                var entranceConfig = (ClojureObjectConverter.Get(model.Data, Clj.Keyword("entrances")) ?? DefaultData).CastEnumerable()
                    .Where((e) =>
                        {
                            var platforms = e.Get(Clj.Keyword("platforms"));
                            // Entries without :platforms show everywhere; others show only when
                            // FeatureConfig.IsInPlatformRange accepts their list.
                            return platforms == null || FeatureConfig.IsInPlatformRange(platforms.CastEnumerable().Cast<string>().ToArray());
                        })
                    .OrderBy((e) =>
                    {
                        var sortIndex = e.Get(Clj.Keyword("sort-index")).CastLong(0);
                        // Negating the value sorts by descending sort-index, with 0 supplied as
                        // the default; the defaults 1 and 99 put the entry with 99 first.
                        return -sortIndex;
                    })
                    .ToArray();

                for (int i = 0; i < entranceConfig.Length; i++)
                {
                    var config = entranceConfig[i];
                    var style = config.Get(Clj.Keyword("entrance-style"))?.CastKeyword()?.Name;
                    var itemView = (EntranceBarItemView)null;
                    if (i < _views.Count)
                    {
                        itemView = _views[i];
                        if (itemView.Style != style)
                        {
                            // A style mismatch leaves the old view in the list; inserting the new
                            // one at i shifts it one slot later, where it can be reused or hidden.
                            itemView = null;
                        }
                    }
                    if (itemView == null)
                    {
                        // Falls back to the first prefab when no prefab is named after the style,
                        // including when the style is null.
                        itemView = Instantiate(prefabs.FirstOrDefault((p) => p.name == style) ?? prefabs[0], root);
                        _views.Insert(i, itemView);
                    }
                    
                    // Moving each view to the end in loop order keeps the sibling order equal to
                    // the sorted order.
                    itemView.transform.SetAsLastSibling();
                    itemView.gameObject.SetActive(true);
                    itemView.icon.Show(config.Get(Clj.Keyword("name")).CastString())
                        .SetSingleListener(() =>
                        {
                            HyperlinkContext.OpenHyperlinks(config.Get(Clj.Keyword("on-click")));
                        });
                    itemView.Style = style;
                    
                    // imageIcon is optional, so the image is only synced when it is assigned.
                    if (style == "icon" && itemView.imageIcon != null)
                    {
                        var icon = config.Get(Clj.Keyword("icon"));
                        Nornerio.UI.Unity.Components.TransformComponents.UpdateRectTransform(itemView.imageIcon.image.rectTransform, icon, true);
                        UIContext.SyncerImage.Sync(icon, itemView.imageIcon);
                    }
                }

                for (int i = entranceConfig.Length; i < _views.Count; i++)
                {
                    _views[i].gameObject.SetActive(false);
                }
            }
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Two built-in entries; the second is limited to the windows platform.
        /// </summary>
        private static readonly object DefaultData = Clj.Read(
            "\r\n[{:type           :entrance\r\n" +
            "  :entrance-style :entrance-style/record\r\n" +
            "  :name           \"牌局回放\"\r\n" +
            "  :sort-index     1\r\n" +
            "  :on-click       {:hyperlink/type :hyperlink.type/record-manager}}\r\n" +
            " {:type           :entrance\r\n" +
            "  :entrance-style :entrance-style/nornerio-2d\r\n" +
            "  :name           \"黄金岛经典版\"\r\n" +
            "  :sort-index     99\r\n" +
            "  :platforms      [\"windows\"]\r\n" +
            "  :on-click       {:hyperlink/type :hyperlink.type/nornerio-2d}}]");
    }
}
