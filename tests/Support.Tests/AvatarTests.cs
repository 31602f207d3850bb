/*
 * Tests for the player's avatar. The static constructor registers fake avatar assets in the test
 * host's Resources for the female and male characters, and points the data updater at the app
 * database. The tests then parse server-style JSON with FromServer and Item, and check four things
 * against those assets: the item set built from it, an avatar spawned from Clojure data or a
 * reward, the player info model, and friend messages. App.database, App.dataUpdater and the
 * registered assets are shared by every test, so each test restores or destroys what it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AppIntegrated.EntityBridge;
using Common;
using Common.GameModel;
using Components;
using Components.Avatar;
using Components.Avatar.SoftBone;
using Components.DataCenter;
using Components.Friends;
using Components.GlobalScene;
using Components.UI;
using Components.Parsers.Json;
using Components.PlayerInfo;
using Components.PropSystem;
using Components.User;
using GameBase;
using GameBase.EngineImport;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UnityEngine;
using Xunit;
using static Support.Tests.UnityTestHost;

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
        /// <summary>
        /// Runs once before any test in the class, so the assets and the updater's database are in
        /// place before the first Fact uses them.
        /// </summary>
        static AvatarTests()
        {
            AppCoreTests.RegisterGameConfig();
            // The Clojure runtime must be up before Clj.Read parses the avatar data in the spawn
            // test.
            Clj.Boot(Clj.Mode._JIT);
            // The database App.CreateSubmodules hands the updater (its Init also starts network syncs, left out here).
            typeof(DataBaseUpdater).GetField("DB", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(App.dataUpdater, App.database);
            // body_0 is listed twice, so it gets one prefab and two materials, head0_1 and
            // head3_4; each body material is named for the head mesh and material it matches.
            Dress(AvatarCharacter.femaleGeneric, ("head_0", "mat1"), ("head_3", "mat4"), ("cloth_7", "mat2"), ("cloth_9", "mat2"),
                ("hair_2", "mat1"), ("hair_4", "mat3"), ("pants_1", "mat7"), ("body_0", "head0_1"), ("body_0", "head3_4"));
            // The male set has no body and no decorations, which is enough for the male defaults
            // the tests expect.
            Dress(AvatarCharacter.maleGeneric, ("head_7", "mat2"), ("cloth_6", "mat1"), ("hair_5", "mat0"), ("pants_2", "mat1"));
        }

        /// <summary>A part's prefab: its mesh, skinned to the skeleton's root.</summary>
        static GameObject Asset(string path, string name, int vertices)
        {
            var go = new GameObject(name);
            // A mesh with an array of that many vertices reports that vertexCount, which lets the
            // spawn test sum the parts it expects.
            go.AddComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh { vertices = new Vector3[vertices] };
            var element = go.AddComponent<AvatarElement>();
            (element.rootBone, element.boneNames) = ("Hips", new List<string> { "Hips" });
            // Registers the prefab under its path so that Resources.Load finds it during the
            // build.
            Resources.Register(path, go);
            return go;
        }

        /// <summary>A character's avatar assets as its Resources folder holds them: the skeleton, one prefab per
        /// mesh (in its category's pool), the material manifest, the skin binding (head_3 wears only hair_4) and
        /// the fill-empty, soft bone and POI configs.</summary>
        static void Dress(AvatarCharacter chr, params (string mesh, string mat)[] meshes)
        {
            // The character's folder, for example "Avatar/femaleGeneric/".
            var dir = $"Avatar/{chr}/";
            var prefabs = ScriptableObject.CreateInstance<AvatarPrefabs>();
            // The skeleton has no vertices, so it adds nothing to a built mesh's vertex count.
            prefabs.bonePrefab = Asset(dir + "bones", "bones", 0);
            // Gives the skeleton a Hips child, matching the rootBone and bone names each part
            // prefab declares.
            new GameObject("Hips").transform.SetParent(prefabs.bonePrefab.transform, false);
            // Distinct keeps body_0 to one prefab. Each part has 10 plus its name's length
            // vertices, so cloth_9 gets 17.
            foreach (var mesh in meshes.Select(m => m.mesh).Distinct())
                prefabs.AddPrefabToCategory(AvatarUtils.ParseCategoryAndStandardMeshId(mesh).Item1, Asset(dir + mesh, mesh, 10 + mesh.Length));
            Resources.Register(dir + "AvatarPrefabs", prefabs);
            var binding = ScriptableObject.CreateInstance<AvatarSkinBinding>();
            // The binding that swaps any hair worn with head_3 for hair_4.
            binding.binds.Add(new AvatarSkinBinding.Bind { Skin = "head_3", category = AvatarCategory.Hair, Allows = new[] { "hair_4" } });
            Resources.Register(dir + "AvatarSkinBinding", binding);
            // Materials are grouped per mesh, in listed order, so body_0 gets ["head0_1",
            // "head3_4"].
            var manifest = new MaterialManifest { configs = meshes.GroupBy(m => m.mesh)
                .Select(g => new MaterialManifest.MaterialConfig { mesh = g.Key, materials = g.Select(m => m.mat).ToArray() }).ToArray() };
            Assert.True(manifest.ToJson(out var json, out _));
            Resources.Register(dir + "MaterialManifest", new TextAsset(json));
            // The POI config maps the WaistSpine point onto the Hips bone.
            Resources.Register(dir + "AvatarPoiConfig", new TextAsset(@"{""WaistSpine"":""Hips""}"));
            Resources.Register(dir + "MeshSoftBoneConfig", ScriptableObject.CreateInstance<MeshSoftBoneConfig>());
            // The soft bone config's private list is set to an empty list.
            Set(Resources.Load<MeshSoftBoneConfig>(dir + "MeshSoftBoneConfig"), "_meshBoneList", new List<MeshSoftBoneConfig.MeshBoneCfg>());
            // Both characters share the fill-empty config, so the second Dress call stops here
            // once the first has registered it.
            if (Resources.Load<AvatarFillEmptyConfig>("Avatar/人物形象补全配置") != null) return;
            // The config's nested types are not public, so they are built by reflection with the
            // nonPublic flag.
            var (fill, all) = (ScriptableObject.CreateInstance<AvatarFillEmptyConfig>(), Activator.CreateInstance(Nested("FillEmptyConfig"), true));
            // The default config fills every empty category; the per-category Configs array is
            // left empty.
            Set(all, "FillEmpty", true);
            Set(fill, "DefaultConfig", all);
            Set(fill, "Configs", Array.CreateInstance(Nested("FillEmptyConfigs"), 0));
            Resources.Register("Avatar/人物形象补全配置", fill);
        }

        static Type Nested(string name) => typeof(AvatarFillEmptyConfig).GetNestedType(name, BindingFlags.NonPublic)!;

        static UserPropInfo FromServer(string json) => JsonSmartParser.Parse<UserPropInfo>(json);

        /// <summary>
        /// Builds one user item as the server sends it. The extra text is placed inside the
        /// reward/store object, so Item("avatar-hair", "maleGeneric.hair_5.mat0", 3) yields store
        /// type "store.type/avatar-hair" with created-at 3.
        /// </summary>
        static string Item(string type, string id, long created, string extra = "") =>
            $@"{{""entity/created-at"":{created},""reward/store"":{{""store/type"":""store.type/{type}"",""store/id"":""{id}""{extra}}}}}";

        static AvatarMeshItem Mesh(AvatarCharacter chr, AvatarCategory category, string mesh, string mat) =>
            new AvatarMeshItem { character = chr, category = category, meshId = mesh, matId = mat };

        const AvatarCharacter Female = AvatarCharacter.femaleGeneric, Male = AvatarCharacter.maleGeneric;

        [Fact]
        public void TheUsersItemsDressTheAvatarOverTheDefaultsOfTheirGender()
        {
            // Created-at values decide which item wins. cloth_9 (2) beats cloth_7 (1), and bow (2)
            // beats scarf (1) on the neck. The pants carry a duration of 1, and the belt is bound
            // to cloth c7, which loses.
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
            // The male hair is refused, so the female default hair_2.mat1 fills the category.
            Assert.Equal(Mesh(Female, AvatarCategory.Hair, "hair_2", "mat1"), set[AvatarCategory.Hair]);
            // The pants are the default pants_1 in mat7, not the item's mat9.
            Assert.Equal(Mesh(Female, AvatarCategory.Pants, "pants_1", "mat7"), set[AvatarCategory.Pants]);
            // One decoration of each decoration type, the newest, all worn together.
            Assert.Equal(new[] { "femaleGeneric.bow", "femaleGeneric.glasses", "femaleGeneric.pin" }, set.Artifacts().Select(a => a.GetCombineId()).OrderBy(s => s));

            // A user with no gender is dressed as a male, in the male defaults.
            var plain = FromServer(@"{""user/name"":""bo""}").GetAvatarItemSet(App.database);
            Assert.Equal(Mesh(Male, AvatarCategory.Head, "head_7", "mat2"), plain[AvatarCategory.Head]);
            Assert.Equal(Mesh(Male, AvatarCategory.Pants, "pants_2", "mat1"), plain[AvatarCategory.Pants]);
            // The male assets have no decorations, so the default decoration slot stays empty.
            Assert.True(plain[AvatarCategory.Decorations].GetIsEmpty());
        }

        static AvatarPlayer Player() => new GameObject("avatar").AddComponent<AvatarPlayer>();

        /// <summary>
        /// The combined renderer's material names, one per part in build order.
        /// </summary>
        static string[] Worn(AvatarPlayer player) =>
            player.avatar.GetComponent<SkinnedMeshRenderer>().sharedMaterials.Select(m => m.name).ToArray();

        [Fact]
        public void TheUisAvatarEntityAndARewardAreSpawnedAsOneMeshOfTheirPartsFilledWithDefaults()
        {
            var player = Player();
            // The parts have no gender prefix; the EDN map's :gender picks the character.
            AvatarSyncer.Sync(player.transform, Clj.Read("{:avatar {:gender :female :parts #{:cloth/cloth_9.mat2 :head/head_3.mat4 :hair/hair_2.mat1}}}"));
            // The spawned avatar is a child named "character" on the player's transform.
            Assert.Equal((true, Female, "character"), (player.isValid, player.character, player.avatar.name));
            // Empty parts take the gender's default; the upper body wears the head's skin; head_3 binds the hair to hair_4.
            Assert.Equal(new[] { "mat4", "mat2", "mat3", "mat7", "head3_4" }, Worn(player));
            var mesh = player.avatar.GetComponent<SkinnedMeshRenderer>().sharedMesh;
            // Worked sum: head_3 16, cloth_9 17, hair_4 16, pants_1 17, body_0 16, for 82 vertices
            // in one mesh.
            Assert.Equal(new[] { "head_3", "cloth_9", "hair_4", "pants_1", "body_0" }.Sum(m => 10 + m.Length), mesh.vertexCount);
            // Parts read from Clojure data keep the Unknown character in the item set.
            Assert.Equal(Mesh(AvatarCharacter.Unknown, AvatarCategory.Cloth, "cloth_9", "mat2"), player.itemSet[AvatarCategory.Cloth]);

            // Without filling, only the parts given are built; an unknown gender changes nothing.
            AvatarSyncer.Sync(player.transform, Clj.Read("{:avatar {:gender :female :fill-missing? false :parts #{:cloth/cloth_7.mat2}}}"));
            // Only cloth_7 is built, with its single material.
            Assert.Equal(new[] { "mat2" }, Worn(player));
            AvatarSyncer.Sync(player.transform, Clj.Read("{:avatar {:gender :other :parts #{:cloth/cloth_9.mat2}}}"));
            // The :other gender is ignored: the material list and the cloth_7 item from the
            // previous sync stay as they were.
            Assert.Equal(new[] { "mat2" }, Worn(player));
            Assert.Equal("cloth_7", ((AvatarMeshItem)player.itemSet[AvatarCategory.Cloth]).meshId);

            // A reward is shown on the user's outfit, or on the default outfit of the other gender it is for.
            var info = FromServer(@"{""user/name"":""cy"",""user/avatar-gender"":""user.avatar-gender/male""}");
            // Builds a store reward of one upper cloth for the given gender.
            PropertyReward Reward(string gender, string id) => JsonSmartParser.Parse<PropertyReward>(
                $@"{{""reward/type"":""reward.type/store"",""user/avatar-gender"":""user.avatar-gender/{gender}"",""user/items"":[{{""store/type"":""store.type/clothes-upper"",""store/id"":""{id}""}}]}}");
            // The user is male and the reward is male, so the reward's cloth replaces the cloth on
            // the user's outfit.
            player.Refresh(info, Reward("male", "maleGeneric.cloth_8.mat3"));
            Assert.Equal((Male, Mesh(Male, AvatarCategory.Cloth, "cloth_8", "mat3")), (player.character, player.itemSet[AvatarCategory.Cloth]));
            // A female reward switches the character, and the other parts come from the female
            // defaults, such as head_0.mat1.
            player.Refresh(info, Reward("female", "femaleGeneric.cloth_9.mat2"));
            Assert.Equal((Female, Mesh(Female, AvatarCategory.Cloth, "cloth_9", "mat2"), Mesh(Female, AvatarCategory.Head, "head_0", "mat1")),
                (player.character, player.itemSet[AvatarCategory.Cloth], player.itemSet[AvatarCategory.Head]));
            UnityEngine.Object.DestroyImmediate(player.gameObject);
        }

        [Fact]
        public void ADestroyedPortraitDestroysTheCameraAndRenderTextureItMade()
        {
            // The portrait needs the engine host running so that Engine.Step can advance a frame.
            StartEngine();
            var prefab = Player();
            prefab.OnSpawnComplete = new AvatarPlayerEvent();
            var portrait = new GameObject("portrait").AddComponent<Components.Portrait.AvatarPortrait>();
            // The portrait's private serialized fields are set by reflection, as a scene would set
            // them.
            Set(portrait, "avatarWithLightPrefab", prefab);
            Set(portrait, "renderTextureView", portrait.gameObject.AddComponent<Components.Portrait.RenderTextureViewHandler>());
            Set(portrait, "cameraSettings", new UI3DRenderer.CameraSettings());
            portrait.Show(FromServer(@"{""user/name"":""eli""}"));
            // The camera and texture that Show made are read from the portrait's private _camera
            // field.
            var made = (Components.Portrait.CameraWithRenderTexture)typeof(Components.Portrait.AvatarPortrait)
                .GetField("_camera", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(portrait);
            var (camera, texture) = (made.RenderCamera, made.RenderTexture);
            Assert.True(camera != null && texture != null);
            // A panel closed while its scene stays: what the portrait made goes with it.
            UnityEngine.Object.DestroyImmediate(portrait.gameObject);
            // A frame is stepped so that what the portrait destroys on its own destruction is gone
            // before the check.
            Engine.Step();
            // Unity's overloaded == reports destroyed objects as null.
            Assert.True(camera == null && texture == null);
            UnityEngine.Object.DestroyImmediate(prefab.gameObject);
        }

        [Fact]
        public void APlayersInfoModelIsMadeFromTheUserDataTheServerSent()
        {
            var info = FromServer(@"{""user/name"":""dot"",""user/nick-name"":""Dotty"",""user/balance"":50,""user/gem"":3,
                ""user/avatar-gender"":""user.avatar-gender/female"",""user/levels"":{""all"":{""level/value"":7}},""user/region"":{""region/name"":""Isle""},
                ""user/items"":[" + Item("clothes-upper", "femaleGeneric.cloth_9.mat2", 1) + "]}");
            // GetUpdater returns a function that, applied to null, builds the UserData for the
            // info; the model sits in seat 2.
            PlayerInfoViewModel model = new PlayerModel(2, UserData.GetUpdater(info)(null));
            // Level comes from the "all" entry of user/levels, region from region/name, and the
            // WeiXinName property carries the nick-name.
            Assert.Equal(("dot", "Dotty", 50L, 3L, 7, "Isle"), (model.Name, model.WeiXinName, model.Money, model.Gem.Value, model.grade, model.Region));
            Assert.Equal(TSex.sxFemale, model.Sex);
            Assert.Equal("cloth_9", ((AvatarMeshItem)model.Avatar[AvatarCategory.Cloth]).meshId);
            Assert.False(model.IsDealer || model.IsXianJia);
            // A seat with no user data shows an empty model.
            PlayerInfoViewModel empty = new PlayerModel(1, null);
            // A seat given null user data gives a model whose IsEmpty is true.
            Assert.True(empty.IsEmpty);
        }

        /// <summary>
        /// Makes a child FlagView with its own Button and Text, and stores it in the named private
        /// field of the root's view, found through its ModelingView base.
        /// </summary>
        static FlagView Flag(GameObject root, string field)
        {
            var go = new GameObject(field);
            go.transform.SetParent(root.transform, false);
            var flag = go.AddComponent<FlagView>();
            (flag.goActive, flag.btn, flag.txtInfo) = (go, go.AddComponent<UnityEngine.UI.Button>(), go.AddComponent<UnityEngine.UI.Text>());
            Set(root.GetComponent<ModelingView>(), field, flag);
            return flag;
        }

        [Fact]
        public void ClosingAFriendMessageReportsItAndShowsTheNextOne()
        {
            var root = new GameObject("messages");
            var list = root.AddComponent<FriendNewMessageListView>();
            var (close, next, prev) = (Flag(root, "vCloseBtn"), Flag(root, "vNextBtn"), Flag(root, "vPrevBtn"));
            var inner = new GameObject("message");
            inner.transform.SetParent(root.transform, false);
            var view = inner.AddComponent<FriendNewMessageView>();
            Set(list, "friendNewMessageView", view);
            // title and propName are made only so that the view has every field it fills; only
            // content is checked.
            var (content, _, _) = (Flag(inner, "content"), Flag(inner, "title"), Flag(inner, "propName"));
            // Both button and prop roots point at the message's own transform.
            foreach (var tr in new[] { "btnRootTR", "propRootTR" }) Set(view, tr, inner.transform);
            var (closed, messages) = (new List<string>(), new[] { "a", "b", "c" }.Select(m => new FriendNewMessageView.Model { Message = m }).ToArray());
            // Index 7 with three messages is pulled back to the last index, 2.
            list.UpdateView(new FriendNewMessageListView.Model { show = true, index = 7, messages = messages, OnClose = m => closed.Add(m.Message) });
            // The index is held in range: the last message shows, with a way back and none forward.
            Assert.Equal(("c", true, false), (content.txtInfo.text, prev.gameObject.activeSelf, next.gameObject.activeSelf));
            // The previous button moves from index 2 to index 1, message b.
            prev.btn.onClick.Invoke();
            Assert.Equal(("b", true, true), (content.txtInfo.text, prev.gameObject.activeSelf, next.gameObject.activeSelf));
            // Closing reports the message and shows the one after it, or else the one before.
            var shown = new List<string>();
            // Trace from b: closing reports b and shows the next one, c. Closing c, which has no
            // next, shows the previous one, a. Closing a, the last, leaves its text and hides the
            // view.
            for (var i = 0; i < 3; i++) { close.btn.onClick.Invoke(); shown.Add(content.txtInfo.text); }
            Assert.Equal(new[] { "c", "a", "a" }, shown);
            Assert.Equal(new[] { "b", "c", "a" }, closed);
            Assert.False(inner.activeSelf);
            UnityEngine.Object.DestroyImmediate(root);
        }

        [Fact]
        public void FriendHomeMessagesAreKeptPerUserCountedAndDroppedWhenClosed()
        {
            var friends = new FriendsViewCtrler();
            // The app's controller, which tells the archive the user logged in (its start is not run here).
            var (host, instance) = (new GameObject("AppController"), typeof(AppController).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static)!);
            // The host is inactive, so adding the AppController runs none of its Unity callbacks.
            host.SetActive(false);
            // The controller's static instance is set by reflection and cleared in finally.
            instance.SetValue(null, host.AddComponent<AppController>());
            // Builds a friend-home event from the given user, expiring at the given server time in
            // ms, with seed id s-1.
            ServerFriendHomeEventData Message(string from, long expires) => JsonSmartParser.Parse<ServerFriendHomeEventData>(
                $@"{{""event/message"":""hi from {from}"",""event/from"":{{""hyperlink/type"":""hyperlink.type/user"",""hyperlink/username"":""{from}""}},
                ""event/show"":{{""show/expired-at"":{expires}}},""seed/id"":""s-1""}}");
            try
            {
                // Logs in as eve, so messages are kept under her name.
                App.database.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("eve", null));
                // eve's friends are gil, fox and jo; each friend's own info is registered next.
                App.dataUpdater.UpdateUserPropInfo(FromServer(@"{""user/name"":""eve"",""user/friends"":[""gil"",""fox"",""jo""]}"), PropServiceId.Backend);
                foreach (var name in new[] { "gil", "fox", "jo" }) App.dataUpdater.UpdateUserPropInfo(FromServer($@"{{""user/name"":""{name}""}}"), PropServiceId.Backend);
                // One minute after the prop server's clock, so these messages have not expired.
                var later = App.database.NowMsInPropSvr + 60_000;
                var first = Message("fox", later);
                Assert.Equal(1, ((FriendNewMessageMarkView.Model)friends.ReceiveFriendHomeMessage(first)).number);
                // A message from a stranger or one past its time is kept but not counted.
                friends.ReceiveFriendHomeMessage(Message("hal", later));
                // An expiry of 1 ms is long past on the server clock.
                friends.ReceiveFriendHomeMessage(Message("gil", 1));
                var second = Message("fox", later);
                Assert.Equal(2, ((FriendNewMessageMarkView.Model)friends.ReceiveFriendHomeMessage(second)).number);
                Assert.Equal(new[] { first, second }, App.dataUpdater.GetFriendHomeMessages("fox"));
                // Friends are listed online first, then by their unread messages.
                App.dataUpdater.UpdateUserActivity(new UserActivity { UserName = "jo", Type = UserActivityType.OnlineInLobby });
                // jo is online and comes first; fox leads gil with two unread messages.
                Assert.Equal(new[] { ("jo", 0L), ("fox", 2L), ("gil", 0L) }, friends.GetAllFriends().Result.Select(f => (f.Username, f.NewMessageCount)));

                // Another user sees none of them; back again, closing one drops it.
                App.database.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("ian", null));
                Assert.Empty(App.dataUpdater.GetFriendHomeMessages("fox"));
                App.database.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("eve", null));
                // Back as eve, closing the first message removes it from her store.
                App.dataUpdater.RemoveFriendHomeMessage(first);
                Assert.Equal(new[] { second }, App.dataUpdater.GetFriendHomeMessages());
                // The friends' messages are saved for the user and read back at the next login.
                App.database.FriendMessageMap.Assoc("eve", null);
                App.dataUpdater.LoadFriendHomeMessages();
                var kept = Assert.Single(App.dataUpdater.GetFriendHomeMessages());
                // The reloaded message is a new object, so it is compared field by field.
                Assert.Equal((second.Message, "s-1", second.Show.ExpiredAt), (kept.Message, kept.SeedId, kept.Show.ExpiredAt));
            }
            finally
            {
                // Resets the login, clears the controller instance and deletes eve's archive file,
                // so other tests start without them.
                App.database.SetLoginInfo(default);
                instance.SetValue(null, null);
                UnityEngine.Object.DestroyImmediate(host);
                System.IO.File.Delete(UnityImport.getValidFileName("PlayerArchives_eve.dat"));
            }
        }
    }
}
