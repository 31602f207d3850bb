using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AppIntegrated.EntityBridge;
using Common.GameModel;
using Components;
using Components.Avatar;
using Components.Avatar.SoftBone;
using Components.DataCenter;
using Components.Friends;
using Components.GlobalScene;
using Components.Parsers.Json;
using Components.PlayerInfo;
using Components.PropSystem;
using Components.User;
using GameBase;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UnityEngine;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The player's avatar: the outfit built from the user's items the server sends over the defaults of the user's
    /// gender, the avatar spawned from it (the UI's avatar entity, a reward shown on it), the player info model the
    /// room views get, and the friend-home messages kept per user.
    /// </summary>
    [Collection("Unity engine")]
    public class AvatarTests
    {
        static AvatarTests()
        {
            AppCoreTests.RegisterGameConfig();
            Clj.Boot(Clj.Mode._JIT);
            // The database App.CreateSubmodules hands the updater (its Init also starts network syncs, left out here).
            typeof(DataBaseUpdater).GetField("DB", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(App.dataUpdater, App.database);
            Dress(AvatarCharacter.femaleGeneric, ("head_0", "mat1"), ("head_3", "mat4"), ("cloth_7", "mat2"), ("cloth_9", "mat2"),
                ("hair_2", "mat1"), ("hair_4", "mat3"), ("pants_1", "mat7"), ("body_0", "head0_1"), ("body_0", "head3_4"));
            Dress(AvatarCharacter.maleGeneric, ("head_7", "mat2"), ("cloth_6", "mat1"), ("hair_5", "mat0"), ("pants_2", "mat1"));
        }

        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(target, value);

        static GameObject Asset(string path, string name, int vertices)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            go.AddComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh { vertices = new Vector3[vertices] };
            Resources.Register(path, go);
            return go;
        }

        /// <summary>A character's avatar assets as its Resources folder holds them: the skeleton, one prefab per
        /// mesh (in its category's pool), the material manifest, the skin binding (head_3 wears only hair_4) and
        /// the fill-empty, soft bone and POI configs.</summary>
        static void Dress(AvatarCharacter chr, params (string mesh, string mat)[] meshes)
        {
            var dir = $"Avatar/{chr}/";
            var prefabs = ScriptableObject.CreateInstance<AvatarPrefabs>();
            prefabs.bonePrefab = Asset(dir + "bones", "bones", 0);
            new GameObject("Hips").transform.SetParent(prefabs.bonePrefab.transform, false);
            foreach (var mesh in meshes.Select(m => m.mesh).Distinct())
            {
                var part = Asset(dir + mesh, mesh, 10 + mesh.Length);
                var element = part.AddComponent<AvatarElement>();
                element.rootBone = "Hips";
                element.boneNames.Add("Hips");
                prefabs.AddPrefabToCategory(AvatarUtils.ParseCategoryAndStandardMeshId(mesh).Item1, part);
            }
            Resources.Register(dir + "AvatarPrefabs", prefabs);
            var binding = ScriptableObject.CreateInstance<AvatarSkinBinding>();
            binding.binds.Add(new AvatarSkinBinding.Bind { Skin = "head_3", category = AvatarCategory.Hair, Allows = new[] { "hair_4" } });
            Resources.Register(dir + "AvatarSkinBinding", binding);
            var manifest = new MaterialManifest { configs = meshes.GroupBy(m => m.mesh)
                .Select(g => new MaterialManifest.MaterialConfig { mesh = g.Key, materials = g.Select(m => m.mat).ToArray() }).ToArray() };
            Assert.True(manifest.ToJson(out var json, out _));
            Resources.Register(dir + "MaterialManifest", new TextAsset(json));
            Resources.Register(dir + "AvatarPoiConfig", new TextAsset(@"{""WaistSpine"":""Hips""}"));
            var bones = ScriptableObject.CreateInstance<MeshSoftBoneConfig>();
            Set(bones, "_meshBoneList", new List<MeshSoftBoneConfig.MeshBoneCfg>());
            Resources.Register(dir + "MeshSoftBoneConfig", bones);
            if (Resources.Load<AvatarFillEmptyConfig>("Avatar/人物形象补全配置") != null) return;
            var fill = ScriptableObject.CreateInstance<AvatarFillEmptyConfig>();
            var configType = typeof(AvatarFillEmptyConfig).GetNestedType("FillEmptyConfig", BindingFlags.NonPublic)!;
            var all = Activator.CreateInstance(configType, true);
            Set(all, "FillEmpty", true);
            Set(fill, "DefaultConfig", all);
            Set(fill, "Configs", Array.CreateInstance(typeof(AvatarFillEmptyConfig).GetNestedType("FillEmptyConfigs", BindingFlags.NonPublic)!, 0));
            Resources.Register("Avatar/人物形象补全配置", fill);
        }

        static UserPropInfo FromServer(string json) => JsonSmartParser.Parse<UserPropInfo>(json);

        static string Item(string type, string id, long created, string extra = "") =>
            $@"{{""entity/created-at"":{created},""reward/store"":{{""store/type"":""store.type/{type}"",""store/id"":""{id}""{extra}}}}}";

        static AvatarMeshItem Mesh(AvatarCharacter chr, AvatarCategory category, string mesh, string mat) =>
            new AvatarMeshItem { character = chr, category = category, meshId = mesh, matId = mat };

        const AvatarCharacter Female = AvatarCharacter.femaleGeneric, Male = AvatarCharacter.maleGeneric;

        [Fact]
        public void TheUsersItemsDressTheAvatarOverTheDefaultsOfTheirGender()
        {
            var info = FromServer(@"{""user/name"":""ava"",""user/avatar-gender"":""user.avatar-gender/female"",""user/items"":[" + string.Join(",",
                Item("avatar-face", "femaleGeneric.face_3.mat4", 1),
                Item("clothes-upper", "femaleGeneric.cloth_7.mat2", 1, @",""store/identity"":""c7"""),
                Item("clothes-upper", "femaleGeneric.cloth_9.mat2", 2, @",""store/identity"":""c9"""),
                Item("avatar-hair", "maleGeneric.hair_5.mat0", 3),
                Item("clothes-lower", "femaleGeneric.pants_1.mat9", 4, @",""entity/duration"":1"),
                Item("avatar-decoration", "femaleGeneric.glasses", 1, @",""avatar-decoration/type"":""face"""),
                Item("avatar-decoration", "femaleGeneric.bow", 2, @",""avatar-decoration/type"":""neck"""),
                Item("avatar-decoration", "femaleGeneric.scarf", 1, @",""avatar-decoration/type"":""neck"""),
                // A decoration bound to a cloth is worn only while that cloth is the one worn.
                Item("avatar-decoration", "femaleGeneric.pin", 1, @",""avatar-decoration/type"":""chest"",""store/binding"":{""store/identity"":""c9""}"),
                Item("avatar-decoration", "femaleGeneric.belt", 1, @",""avatar-decoration/type"":""waist"",""store/binding"":{""store/identity"":""c7""}")) + "]}");
            var set = info.GetAvatarItemSet(App.database);
            // The face's mesh is the head's; the newest cloth is worn; the male hair and the expired pants are not.
            Assert.Equal(Mesh(Female, AvatarCategory.Head, "head_3", "mat4"), set[AvatarCategory.Head]);
            Assert.Equal(Mesh(Female, AvatarCategory.Cloth, "cloth_9", "mat2"), set[AvatarCategory.Cloth]);
            Assert.Equal(Mesh(Female, AvatarCategory.Hair, "hair_2", "mat1"), set[AvatarCategory.Hair]);
            Assert.Equal(Mesh(Female, AvatarCategory.Pants, "pants_1", "mat7"), set[AvatarCategory.Pants]);
            // One decoration of each decoration type, the newest, all worn together.
            Assert.Equal(new[] { "femaleGeneric.bow", "femaleGeneric.glasses", "femaleGeneric.pin" }, set.Artifacts().Select(a => a.GetCombineId()).OrderBy(s => s));

            // A user with no gender is dressed as a male, in the male defaults.
            var plain = FromServer(@"{""user/name"":""bo""}").GetAvatarItemSet(App.database);
            Assert.Equal(Mesh(Male, AvatarCategory.Head, "head_7", "mat2"), plain[AvatarCategory.Head]);
            Assert.Equal(Mesh(Male, AvatarCategory.Pants, "pants_2", "mat1"), plain[AvatarCategory.Pants]);
            Assert.True(plain[AvatarCategory.Decorations].GetIsEmpty());
        }

        static AvatarPlayer Player()
        {
            var go = new GameObject("avatar");
            return go.AddComponent<AvatarPlayer>();
        }

        static string[] Worn(AvatarPlayer player) =>
            player.avatar.GetComponent<SkinnedMeshRenderer>().sharedMaterials.Select(m => m.name).ToArray();

        [Fact]
        public void TheUisAvatarEntityIsSpawnedAsOneMeshOfItsPartsFilledWithDefaults()
        {
            var player = Player();
            AvatarSyncer.Sync(player.transform, Clj.Read("{:avatar {:gender :female :parts #{:cloth/cloth_9.mat2 :head/head_3.mat4 :hair/hair_2.mat1}}}"));
            Assert.True(player.isValid);
            Assert.Equal(Female, player.character);
            Assert.Equal("character", player.avatar.name);
            // Empty parts take the gender's default; the upper body wears the head's skin; head_3 binds the hair to hair_4.
            Assert.Equal(new[] { "mat4", "mat2", "mat3", "mat7", "head3_4" }, Worn(player));
            var mesh = player.avatar.GetComponent<SkinnedMeshRenderer>().sharedMesh;
            Assert.Equal(new[] { "head_3", "cloth_9", "hair_4", "pants_1", "body_0" }.Sum(m => 10 + m.Length), mesh.vertexCount);
            Assert.Equal(Mesh(AvatarCharacter.Unknown, AvatarCategory.Cloth, "cloth_9", "mat2"), player.itemSet[AvatarCategory.Cloth]);

            // Without filling, only the parts given are built; an unknown gender changes nothing.
            AvatarSyncer.Sync(player.transform, Clj.Read("{:avatar {:gender :female :fill-missing? false :parts #{:cloth/cloth_7.mat2}}}"));
            Assert.Equal(new[] { "mat2" }, Worn(player));
            AvatarSyncer.Sync(player.transform, Clj.Read("{:avatar {:gender :other :parts #{:cloth/cloth_9.mat2}}}"));
            Assert.Equal(new[] { "mat2" }, Worn(player));
            Assert.Equal("cloth_7", ((AvatarMeshItem)player.itemSet[AvatarCategory.Cloth]).meshId);
            UnityEngine.Object.DestroyImmediate(player.gameObject);
        }

        [Fact]
        public void ARewardIsShownOnItsGendersOutfit()
        {
            var player = Player();
            var info = FromServer(@"{""user/name"":""cy"",""user/avatar-gender"":""user.avatar-gender/male""}");
            PropertyReward Reward(string gender, string id) => JsonSmartParser.Parse<PropertyReward>(
                $@"{{""reward/type"":""reward.type/store"",""user/avatar-gender"":""user.avatar-gender/{gender}"",""user/items"":[{{""store/type"":""store.type/clothes-upper"",""store/id"":""{id}""}}]}}");
            player.Refresh(info, Reward("male", "maleGeneric.cloth_6.mat1"));
            Assert.Equal(Male, player.character);
            // A reward for the other gender is shown on that gender's default outfit.
            player.Refresh(info, Reward("female", "femaleGeneric.cloth_9.mat2"));
            Assert.Equal(Female, player.character);
            Assert.Equal(Mesh(Female, AvatarCategory.Cloth, "cloth_9", "mat2"), player.itemSet[AvatarCategory.Cloth]);
            Assert.Equal(Mesh(Female, AvatarCategory.Head, "head_0", "mat1"), player.itemSet[AvatarCategory.Head]);
            UnityEngine.Object.DestroyImmediate(player.gameObject);
        }

        [Fact]
        public void ItemSetsHoldOneItemPerCategoryAndDecorationsAddUp()
        {
            var set = new AvatarItemSet();
            set.SetItem(Mesh(Female, AvatarCategory.Hair, "hair_2", "mat1"));
            set.SetItem(Mesh(Female, AvatarCategory.Hair, "hair_4", "mat3"));
            set.SetItem(new AvatarGameObjectItem { id = "a", category = AvatarCategory.Decorations });
            set.SetItem(new AvatarGameObjectItem { id = "b", category = AvatarCategory.Decorations });
            set.SetItem(Mesh(Female, AvatarCategory.Unknown, "x_1", "m"));
            Assert.Equal("hair_4", ((AvatarMeshItem)set[AvatarCategory.Hair]).meshId);
            Assert.Equal(new[] { "a", "b" }, set.Artifacts().Select(a => a.GetCombineId()));
            // Sets compare by look, ignoring decoration order and the case of ids; a copy is its own.
            var copy = set.Copy();
            Assert.True(copy == set);
            var other = new AvatarItemSet();
            other.SetItem(Mesh(Female, AvatarCategory.Hair, "HAIR_4", "MAT3"));
            other.SetItem(new AvatarGameObjectItem { id = "b", category = AvatarCategory.Decorations });
            other.SetItem(new AvatarGameObjectItem { id = "a", category = AvatarCategory.Decorations });
            Assert.True(other == set);
            copy.SetItem(Mesh(Female, AvatarCategory.Head, "head_0", "mat1"));
            Assert.False(copy == set);
            Assert.Equal("femaleGeneric/head_0/mat1", copy[AvatarCategory.Head].GetCombineId());

            // Asset names map to their category, aliases to the first prefix.
            Assert.Equal((AvatarCategory.Head, "head_01"), AvatarUtils.ParseCategoryAndStandardMeshId("skin_01"));
            Assert.Equal((AvatarCategory.Cloth, "cloth_3"), AvatarUtils.ParseCategoryAndStandardMeshId("yifu_3"));
            Assert.Equal((AvatarCategory.BodyLower, "legs_2"), AvatarUtils.ParseCategoryAndStandardMeshId("leg_2"));
            Assert.Equal((AvatarCategory.Unknown, "hat"), AvatarUtils.ParseCategoryAndStandardMeshId("hat"));
            var faceProp = AvatarUtils.GetFacePropMatId(Male, "skin_7", "mat2");
            Assert.Equal("maleGeneric.face_7.mat2", faceProp);
            Assert.Equal(Male, AvatarUtils.ParseCharacterFromFacePropMatId(faceProp));
        }

        [Fact]
        public void AnExpiredItemOfTheOutfitFallsBackToItsDefaultAndAsksForASave()
        {
            var info = FromServer(@"{""user/items"":[" + Item("avatar-hair", "maleGeneric.hair_9.mat1", 1, @",""entity/duration"":1") + "]}");
            var set = new AvatarItemSet();
            set.SetItem(Mesh(Male, AvatarCategory.Hair, "hair_9", "mat1"));
            Assert.True(AvatarHelper.UpdateAvatarUsingStoreData(TSex.sxMale, ref set, info.items));
            Assert.Equal(Mesh(Male, AvatarCategory.Hair, "hair_5", "mat0"), set[AvatarCategory.Hair]);
            // Kept as it is when not cleared; an item of the other gender is left out.
            set.SetItem(Mesh(Male, AvatarCategory.Hair, "hair_9", "mat1"));
            Assert.False(AvatarHelper.UpdateAvatarUsingStoreData(TSex.sxMale, ref set, info.items, null, false));
            var female = FromServer(@"{""user/items"":[" + Item("avatar-hair", "femaleGeneric.hair_4.mat3", 1) + "]}");
            Assert.False(AvatarHelper.UpdateAvatarUsingStoreData(TSex.sxMale, ref set, female.items));
            Assert.Equal("hair_9", ((AvatarMeshItem)set[AvatarCategory.Hair]).meshId);
        }

        [Fact]
        public void APlayersInfoModelIsMadeFromTheUserDataTheServerSent()
        {
            var info = FromServer(@"{""user/name"":""dot"",""user/nick-name"":""Dotty"",""user/balance"":50,""user/gem"":3,
                ""user/avatar-gender"":""user.avatar-gender/female"",""user/levels"":{""all"":{""level/value"":7}},""user/region"":{""region/name"":""Isle""},
                ""user/items"":[" + Item("clothes-upper", "femaleGeneric.cloth_9.mat2", 1) + "]}");
            PlayerInfoViewModel model = new PlayerModel(2, UserData.GetUpdater(info)(null));
            Assert.Equal(("dot", "Dotty", 50L, 3L, 7, "Isle"), (model.Name, model.WeiXinName, model.Money, model.Gem.Value, model.grade, model.Region));
            Assert.Equal(TSex.sxFemale, model.Sex);
            Assert.Equal("cloth_9", ((AvatarMeshItem)model.Avatar[AvatarCategory.Cloth]).meshId);
            Assert.False(model.IsDealer || model.IsXianJia);
            // A seat with no user data shows an empty model.
            PlayerInfoViewModel empty = new PlayerModel(1, null);
            Assert.True(empty.IsEmpty);
        }

        [Fact]
        public void FriendHomeMessagesAreKeptPerUserCountedAndDroppedWhenClosed()
        {
            var friends = new FriendsViewCtrler();
            ServerFriendHomeEventData Message(string from, long expires) => JsonSmartParser.Parse<ServerFriendHomeEventData>(
                $@"{{""event/message"":""hi from {from}"",""event/from"":{{""hyperlink/type"":""hyperlink.type/user"",""hyperlink/username"":""{from}""}},
                ""event/show"":{{""show/expired-at"":{expires}}},""seed/id"":""s-1""}}");
            try
            {
                App.database.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("eve", null));
                App.dataUpdater.UpdateUserPropInfo(FromServer(@"{""user/name"":""eve"",""user/friends"":[""gil"",""fox"",""jo""]}"), PropServiceId.Backend);
                foreach (var name in new[] { "gil", "fox", "jo" })
                    App.dataUpdater.UpdateUserPropInfo(FromServer($@"{{""user/name"":""{name}""}}"), PropServiceId.Backend);
                var later = App.database.NowMsInPropSvr + 60_000;
                var first = Message("fox", later);
                Assert.Equal(1, ((FriendNewMessageMarkView.Model)friends.ReceiveFriendHomeMessage(first)).number);
                // A message from a stranger or one past its time is kept but not counted.
                friends.ReceiveFriendHomeMessage(Message("hal", later));
                friends.ReceiveFriendHomeMessage(Message("gil", 1));
                var second = Message("fox", later);
                Assert.Equal(2, ((FriendNewMessageMarkView.Model)friends.ReceiveFriendHomeMessage(second)).number);
                Assert.Equal(new[] { first, second }, App.dataUpdater.GetFriendHomeMessages("fox"));
                // Friends are listed online first, then by their unread messages.
                App.dataUpdater.UpdateUserActivity(new UserActivity { UserName = "jo", Type = UserActivityType.OnlineInLobby });
                Assert.Equal(new[] { ("jo", 0L), ("fox", 2L), ("gil", 0L) }, friends.GetAllFriends().Result.Select(f => (f.Username, f.NewMessageCount)));

                // Another user sees none of them; back again, closing one drops it.
                App.database.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("ian", null));
                Assert.Empty(App.dataUpdater.GetFriendHomeMessages("fox"));
                App.database.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("eve", null));
                App.dataUpdater.RemoveFriendHomeMessage(first);
                Assert.Equal(new[] { second }, App.dataUpdater.GetFriendHomeMessages());
            }
            finally
            {
                App.database.SetLoginInfo(default);
            }
        }
    }
}
