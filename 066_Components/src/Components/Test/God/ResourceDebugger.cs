/*
 * A debug tool that steps through preset item keys, one list per stored-item type. For the chosen
 * key it builds a view model, publishes it through App.viewModelPubsub and logs the step. Host
 * room items patch one cached HostRoomViewModel. Its item list is loaded once from the user's
 * valid host room items, so earlier switches to other types stay in later models. Avatar items get
 * a new one-item UserPropInfo each time, wrapped for the home or non-home player view.
 */
using System;
using System.Linq;
using Components.RoomStoredItems;
using Cheers;
using Components.Extend;
using com.prideria.zalnora;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Extends.Avatar;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Nornerio.CoreData.User;
using UnityEngine;
using UnityEngine.UI;
using Components.UserStoreInfo;

namespace Components.Test.God
{
    public class ResourceDebugger : MonoBehaviour
    {
        [SerializeField] private Components.Test.LogListView logView;
        [SerializeField] private Dropdown typesDropdown;
        /// <summary>
        /// The dropdown value indexes this array directly, so dropdown options must be in the same
        /// order as the switchers.
        /// </summary>
        [SerializeField] private ResourceSwitcher[] themeSwitchers;

        [ClickMe]
        public void SwitchRoomTheme()
        {
            Switch(StoredItemType.roomTheme);
        }

        [ClickMe]
        public void SwitchPlayerCloth()
        {
            Switch(StoredItemType.clothesUpper);
        }

        [ClickMe]
        public void SwitchPlayerFace()
        {
            Switch(StoredItemType.avatarFace);
        }

        [ClickMe]
        public void SwitchMahjongTheme()
        {
            Switch(StoredItemType.mahjongTheme);
        }

        public void Switch(StoredItemType type)
        {
            // First throws when no switcher has this type, so each ClickMe button needs a matching
            // entry in themeSwitchers.
            Switch(themeSwitchers.First((s) => s.Type == type));
        }

        public void Switch()
        {
            // A dropdown value beyond the array length throws IndexOutOfRangeException.
            var switcher = themeSwitchers[typesDropdown.value];
            Switch(switcher);
        }

        private void Switch(ResourceSwitcher switcher)
        {
            // The key collection starts at index -1, so the first press selects key 0 rather than
            // skipping it.
            var resourceKey = switcher.Next();
            var viewModel = BuildViewModel(switcher.Type, resourceKey);

            App.viewModelPubsub.Publish(viewModel).Ignore("Switch");

            // With three keys the first press logs "(1 / 3)", because Index is zero-based.
            logView.Log($"switch {switcher.Type} to {resourceKey} ({switcher.Index + 1} / {switcher.Count})");
        }

        [Serializable] 
        class ResourceSwitcher : ISerializationCallbackReceiver
        {
            public StoredItemType Type;
            [SerializeField, HideInInspector]
            private string[] keys;
            private KeyCollection _keyCollection;
            /// <summary>
            /// Built lazily from the serialized keys on first access and kept afterwards, so the
            /// cursor position lives only in memory.
            /// </summary>
            private KeyCollection Keys
            {
                get { return _keyCollection ?? (_keyCollection = new KeyCollection(keys)); }
            }

            public string Next()
            {
                return Keys.Next();
            }

            public int Count { get { return Keys.Count; }}
            public int Index { get { return Keys.Index; } }
            public string Current { get { return Keys.Current; } }

            public void OnBeforeSerialize()
            {
            }

            public void OnAfterDeserialize()
            {
            }
        }
        private object BuildViewModel(StoredItemType type, string key)
        {
            // Host room types are tested first; a type matching neither group throws
            // NotImplementedException.
            if (type.IsHostRoomItem())
            {

                return BuildHostRoomViewModel(type, key);
            }

            if (type.IsAvatarItem())
            {
                return BuildAvatarViewModel(type, key);
            }

            throw new NotImplementedException("not implemented");
        }

        private object BuildHostRoomViewModel(StoredItemType type, string key)
        {
            AUserItemSeed BuildSeed()
            {
                AUserItemSeed seed;
                // Mahjong themes take the key as ThemeName; every other host room type uses it as
                // Id.
                if (type == StoredItemType.mahjongTheme)
                    seed = new UserMahjongThemeItemSeed { ThemeName = key };
                else
                    seed = new UserSimpleItemSeed { Id = key };
                seed.RawType = type;
                return seed;
            }

            // The database is queried only on the first host room switch; later switches edit this
            // cached array in place.
            if (_cachedHostRoomViewModel.itemDatas == null)
            {
                _cachedHostRoomViewModel.itemDatas = App.database.UserInfo.GetValidHostRoomItems(App.database).ToArray();
            }
            // Replaces the first item of the same type, or appends a new item when none exists, so
            // the other entries keep their values.
            var index = Array.FindIndex(_cachedHostRoomViewModel.itemDatas, (i) => i.Seed.Type == type);
            if (index == -1)
            {
                _cachedHostRoomViewModel.itemDatas = _cachedHostRoomViewModel.itemDatas.Append(
                    new UserItem
                    {
                        Seed = BuildSeed(),
                    }).ToArray();
            }
            else
            {
                _cachedHostRoomViewModel.itemDatas[index] = new UserItem { Seed = BuildSeed() };
            }
            return _cachedHostRoomViewModel;
        }
        /// <summary>
        /// Holds the item list between switches, so changes made for one type persist when another
        /// type is switched.
        /// </summary>
        private HostRoomViewModel _cachedHostRoomViewModel;

        private object BuildAvatarViewModel(StoredItemType type, string key)
        {
            // Gender comes from the key prefix: a key starting with "female" gives Female, and
            // anything else gives Male.
            var userInfo = new UserPropInfo { userName = "doggy", avatarGender = key.StartsWith("female") ? StoredAvatarGenderType.Female : StoredAvatarGenderType.Male, items = new[] { new UserItem { Seed = new UserAvatarItemSeed { Id = key, RawType = type } } } };
            // In the home scene a HomePlayerAvatarView model is returned with Clear false.
            // Elsewhere the user info becomes UserData wrapped in a PlayerModel.
            if (App.database.isInHome)
            {
                return new Home2.HomePlayerAvatarView.Model { Clear = false, UserInfo = userInfo, };
            }
            else
            {
                Components.User.UserData playerData = Components.User.UserData.GetUpdater(userInfo, null).Invoke(null);
                return new Common.GameModel.PlayerModel(playerData);
            }
        }
    }

    /// <summary>
    /// A wrap-around cursor over a copy of the given keys.
    /// </summary>
    [Serializable]
    internal class KeyCollection
    {
        [SerializeField]
        private string[] keys;
        public int Index { get; private set; }

        public KeyCollection(System.Collections.Generic.IEnumerable<string> keys)
        {
            this.keys = keys.ToArray();
            // -1 means nothing is selected yet; reading Current before the first Next throws
            // IndexOutOfRangeException.
            Index = -1;
        }

        public int Count { get { return keys.Length; } }

        public string Next()
        {
            // With three keys Index goes 0, 1, 2, 0 and so on. An empty key array makes the modulo
            // throw DivideByZeroException.
            Index = (Index + 1) % keys.Length;

            return keys[Index];
        }

        public string Current { get { return keys[Index]; } }
    }
}
