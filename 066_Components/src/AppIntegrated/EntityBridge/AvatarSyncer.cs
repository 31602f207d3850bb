/*
 * Applies avatar appearance from Clojure entity data to the AvatarPlayer on the renderer's
 * transform. Sync picks a source from the shape of the data. A local :avatar map is parsed by
 * ParseAvatarData into a sex and an AvatarItemSet: each keyword in :parts becomes an item through
 * parseAvatarItem, and its namespace becomes a category through castCategory. Without :avatar, a
 * :host string is looked up in the global database's UserInfos. Sync returns null on every path,
 * so callers get no cleanup action.
 */
using System;
using Common;
using static Components.App;
using Components.Avatar;
using GameBase;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Prop;
using Nornerio.UI.Unity;
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
    public static class AvatarSyncer
    {
        public static Action Sync(Transform renderer, object data)
        {
            var avatarPlayer = renderer.GetComponent<AvatarPlayer>();
            // 优先按 data 形状自动区分：
            //   有 :avatar 键 → 本地 avatarData 原子（含 :gender/:parts/:fill-missing?）
            //   否则若有 :host → 走全局 userInfos
            var avatarData = Clj.Keyword("avatar");
            if (ClojureObjectConverter.Get(data, avatarData) is { } avatarMap)
            {
                var (sex, avatarSet) = ParseAvatarData(avatarMap);
                // A :gender that is not "female" or "male" skips the refresh entirely, so the
                // player keeps its previous look.
                if (sex == TSex.sxUnknown) return null;
                // The :fill-missing? flag is read with true as the fallback value.
                avatarPlayer.Refresh(sex, avatarSet, ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(avatarMap,
                        Clj.Keyword("fill-missing?")), true));
            }
            else
            {
                var host = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(data,
                    Clj.Keyword("host")));
                if (host != null)
                {
                    // The refresh runs only when the lookup yields an entry whose UserInfo is set;
                    // otherwise the avatar is left as it was.
                    if (database.UserInfos[host] is { } userData && userData.UserInfo is { } userInfo)
                    {
                        // The cast only picks the Refresh overload that takes a PropertyReward and
                        // passes no reward.
                        avatarPlayer.Refresh(userInfo, (PropertyReward)null);
                    }
                }
            }

            return null;
        }

        private static (TSex sex, AvatarItemSet) ParseAvatarData(object data)
        {
            var sex = castSex(ClojureObjectConverter.Get(data,
                Clj.Keyword("gender")));
            var avatarSet = new AvatarItemSet();
            var avatarItems = DataConverter.CastHashSet<IAvatarItem>(
                    ClojureObjectConverter.Get(data, Clj.Keyword("parts")), parseAvatarItem);
            if (avatarItems != null)
            {
                foreach (var item in avatarItems)
                {
                    // Items whose keyword namespace is not in castCategory's table come back as
                    // Unknown and are dropped here.
                    if (item.category == AvatarCategory.Unknown) continue;
                    avatarSet.SetItem(item);
                }
            }

            return (sex, avatarSet);
        }

        /// <summary>
        /// Splits the keyword name on dots. For example, :hair/h01 gives a game-object item with id
        /// "h01" and category Hair. :cloth/m3.t2 gives a mesh item with meshId "m3", matId "t2" and
        /// category Cloth. Names with two or more dots return null.
        /// </summary>
        private static IAvatarItem parseAvatarItem(this object data)
        {
            var s = ClojureObjectConverter.CastKeyword(data);
            
            var ss = s.Name.Split(".");
            switch (ss?.Length)
            {
                case 1:
                    return new AvatarGameObjectItem
                    {
                        id = s.Name,
                        category = s.Namespace.castCategory()
                    };
                case 2:
                    return new AvatarMeshItem
                    {
                        meshId = ss[0],
                        matId = ss[1],
                        category = s.Namespace.castCategory()
                    };
                default:
                    return null;
            }
        }

        private static TSex castSex(this object gender)
        {
            // Only the keyword's name is compared; its namespace is ignored.
            var sex = ClojureObjectConverter.CastKeyword(gender).Name switch
            {
                "female" => TSex.sxFemale,
                "male" => TSex.sxMale,
                _ => TSex.sxUnknown,
            };
            return sex;
        }

        private static AvatarCategory castCategory(this string key)
        {
            // Any key not listed, including null, maps to Unknown.
            return key switch
            {
                "head" => AvatarCategory.Head,
                "hair" => AvatarCategory.Hair,
                "eye" => AvatarCategory.Eyes,
                "eyelash" => AvatarCategory.Eyelashes,
                "body" => AvatarCategory.BodyUpper,
                "leg" => AvatarCategory.BodyLower,
                "cloth" => AvatarCategory.Cloth,
                "pants" => AvatarCategory.Pants,
                "shoes" => AvatarCategory.Shoes,
                "decoration" => AvatarCategory.Decorations,
                _ => AvatarCategory.Unknown
            };
        }
    }
}
