/*
 * Builds and fills a selection panel for trash-talk lines and interactive props, using data read
 * from TrashTalkManager.Instance. UpdateTrashTalk clears and rebuilds the groupings: lines are
 * grouped by region name, and props and seeds are grouped by prop type name, with an owned prop
 * taking the place of a seed that has the same seedId. InstantiateGroup then orders the group
 * names and either shows a tab bar or fills the list directly. InstantiateButton fills the list
 * for one group. UpdateProp refreshes a single prop button while its group is on screen, and each
 * click sends an analytics event before forwarding to the manager.
 */
using Components.Prop;
using Components.UI;
using Nornerio.CoreData.Prop;
using Prop.SeedShowcase;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;
using Debug = UnityEngine.Debug;
// ReSharper disable InconsistentNaming

namespace Common
{
    public class TrashTalkCanvas : MonoBehaviour
    {
        public bool IsShowing => root.activeSelf;
        public GameObject root;
        public GameObject TalkButtonPrefab;
        public GameObject TalkBasicButtonPrefab;
        public TrashTalkSeedButton SeedButtonPrefab;
        public ScrollRectContainer scrollRectContainer;
        /// <summary>
        /// Fallback group name for props whose sorted types give no type name.
        /// </summary>
        [SerializeField] private string SeedGroupName = "互动";

        [SerializeField] private GameObject TabBarTransform;
        [SerializeField] private Button CloseBtn;
        [SerializeField] private Button BuyBtn;

        [SerializeField] private TabGroupView regionTabGroupView;
        [SerializeField] private Transform buttonListTransform;

        private Dictionary<string, List<TrashTalkWithRegion>> _regions = new Dictionary<string, List<TrashTalkWithRegion>>();
        /// <summary>
        /// Keyed by PropType objects. GetPropType reuses the first existing key with the same
        /// typeName, so each name ends up with a single entry. The lists mix PropertySeed entries
        /// with owned Property entries.
        /// </summary>
        private Dictionary<PropType, List<Property>> _categorys = new Dictionary<PropType, List<Property>>();
        /// <summary>
        /// Holds the number of interactive props for each seedId. It is not cleared on rebuild;
        /// SetUpProp overwrites the entries instead.
        /// </summary>
        private Dictionary<string, int> _counts = new Dictionary<string, int>();
        /// <summary>
        /// Maps a seedId to the button currently in the list. It is emptied whenever
        /// InstantiateButton rebuilds the list.
        /// </summary>
        private Dictionary<string, TrashTalkSeedButton> _seedViews = new Dictionary<string, TrashTalkSeedButton>();
        
        public static TrashTalkCanvas Instance;
        /// <summary>
        /// Name of the group shown in the list, set by InstantiateButton and checked by UpdateProp.
        /// </summary>
        private string _group;
        
        public void Awake()
        {
            Instance = this;
            CloseBtn.onClick.AddListener(Hide);
            BuyBtn.onClick.AddListener(() =>
                                       {
                                           Hide();
                                           TrashTalkManager.Instance.onClickPropStore?.Invoke(null);
                                       });
        }
        
        /// <summary>
        /// Props are added before seeds so that SetUpSeed skips any seed whose seedId is already
        /// covered by an owned prop.
        /// </summary>
        public void UpdateTrashTalk()
        {
            _regions.Clear();
            _categorys.Clear();
            scrollRectContainer.Clear();
            foreach (var trashTalk in TrashTalkManager.Instance.UserTrashTalks)
            {
                SetUpTrashTalk(trashTalk);
            }
            
            foreach (var prop in TrashTalkManager.Instance.InteractiveProps)
            {
                SetUpProp(prop);   
            }

            foreach (var seed in TrashTalkManager.Instance.InteractiveSeeds)
            {
                SetUpSeed(seed);
            }
            InstantiateGroup();
        }

        /// <summary>
        /// Returns unless the panel is visible and the prop's group name equals the shown group.
        /// That name is worked out the same way as in GetPropType. If the seedId already has a
        /// button, that button is shown again with the new count; otherwise a new button is
        /// appended to the list.
        /// </summary>
        public void UpdateProp(Property prop)
        {
            if (!IsShowing) return;
            if ((prop.types?.GetSortedTypes().LastOrDefault()?.typeName ?? SeedGroupName) != _group) return;
            
            SetUpProp(prop);
            if (_seedViews.ContainsKey(prop.propSeed.seedId))
            {
                _seedViews[prop.propSeed.seedId].ShowUI(prop, _counts[prop.propSeed.seedId], OnPropUseClicked);                
                return;
            }
            
            var button = Instantiate(SeedButtonPrefab, buttonListTransform);
            _seedViews[prop.propSeed.seedId] = button;
            button.ShowUI(prop, _counts[prop.propSeed.seedId], OnPropUseClicked);
        }
        
        private void SetUpTrashTalk(TrashTalkWithRegion trashTalk)
        {
            if (!_regions.ContainsKey(trashTalk.regionName))
            {
                _regions[trashTalk.regionName] = new List<TrashTalkWithRegion>();
            }
            
            _regions[trashTalk.regionName].Add(trashTalk);
        }

        private void SetUpSeed(PropertySeed seed)
        {
            var type = GetPropType(seed);
            // Skips the seed if an entry with a matching propSeed seedId is already in its type's
            // list.
            if (_categorys[type].Any(p => p.propSeed?.seedId == seed.seedId)) return;
            _categorys[type].Add(seed);
        }
        
        private void SetUpProp(Property prop)
        {
            var type = GetPropType(prop);
            // The count covers the whole InteractiveProps list. For example, three props with
            // seedId "a" give _counts["a"] = 3, while only the first of them is added to the
            // category.
            _counts[prop.propSeed.seedId] = TrashTalkManager.Instance.InteractiveProps.Count(p => p.propSeed.seedId == prop.propSeed.seedId);
            if (_categorys[type].Any(p => p.propSeed?.seedId == prop.propSeed.seedId)) return;
            // Removes the seed placeholder for this seedId so that the owned prop replaces it, not
            // sits next to it.
            _categorys[type].RemoveAll(p => p is PropertySeed s && s.seedId == prop.propSeed.seedId);
            _categorys[type].Add(prop);            
        }

        /// <summary>
        /// Uses the last entry of the sorted types. A missing type or type name falls back to
        /// SeedGroupName. As a side effect, an empty list is registered the first time a type name
        /// is seen.
        /// </summary>
        private PropType GetPropType(Property prop)
        {
            var type = prop.types?.GetSortedTypes().LastOrDefault();
            if (type?.typeName == null) type = new PropType { typeName = SeedGroupName };
            if (_categorys.Keys.Any(t => t.typeName == type.typeName))
            {
                type = _categorys.Keys.First(t => t.typeName == type.typeName);
            }
            else
            {
                _categorys[type] = new List<Property>();
            }
            
            return type;
        }

        /// <summary>
        /// Clears the list, then rebuilds it from either the prop category or the trash-talk region
        /// named by group. Category names are checked first, so if a region shares a name with a
        /// prop type, the props are shown.
        /// </summary>
        private async void InstantiateButton(string group)
        {
            ComponentExtensions.DestroyAllChildren(buttonListTransform);
            scrollRectContainer.Clear();
            _seedViews.Clear();
            _group = group;
            if (_categorys.Keys.Any(t => t.typeName == group))
            {
                var trashTalks = _categorys.First(c => c.Key.typeName == group);
                foreach (var match in trashTalks.Value)
                {
                    var button = Instantiate(SeedButtonPrefab, buttonListTransform);
                    if (match is PropertySeed seed)
                    {
                        button.ShowUI(seed, OnSeedBuyClicked);
                        _seedViews[seed.seedId] = button;
                    }
                    else
                    {
                        button.ShowUI(match, _counts[match.propSeed.seedId], OnPropUseClicked);
                        _seedViews[match.propSeed.seedId] = button;
                    }

                    // Each button's 3D masks are registered with the scroll container so that
                    // Update3DMasks can process them below.
                    foreach (var scrollRect3DMask in button.scrollRect3DMasks)
                    {
                        scrollRectContainer.AddScrollRect3DMask(scrollRect3DMask);
                    }
                }

                // The Buy button is hidden on prop tabs and shown on trash-talk tabs.
                BuyBtn.gameObject.SetActive(false);
            }
            else if (_regions.ContainsKey(group))
            {
                foreach (var trashTalk in _regions[group])
                {
                    var button = Instantiate(trashTalk.isBasic ?   TalkBasicButtonPrefab: TalkButtonPrefab, buttonListTransform);
                    button.GetComponentInChildren<Text>().text = trashTalk.text;
                    button.GetComponent<Button>().onClick.AddListener(() =>
                                                                      {
                                                                          OnTrashTalkClicked(trashTalk);
                                                                      });
                }
                BuyBtn.gameObject.SetActive(true);
            }

            // (0, 1) moves the scroll view back to its top.
            scrollRectContainer.scrollRect.normalizedPosition = new Vector2(0, 1);

            // The mask update runs only after waiting for a fixed update, not in the same pass
            // that created the buttons.
            await new WaitForFixedUpdate();
            scrollRectContainer.Update3DMasks();
        }

        /// <summary>
        /// Tab order is: types with sortIdx above 0 in PropType.Compare order, then region names,
        /// then the remaining types. For example, type A (sortIdx 2), the fallback type (sortIdx 0)
        /// and region R give [A, R, fallback].
        /// </summary>
        private void InstantiateGroup()
        {
            var keys = _categorys.Keys.ToList();
            keys.Sort(PropType.Compare);
            var sortedKeys = keys.Where(t => t.sortIdx > 0).Select(t => t.typeName).ToList();
            var unsortedKeys = keys.Where(t => t.sortIdx <= 0).Select(t => t.typeName).ToList();

            sortedKeys.AddRange(_regions.Keys);
            sortedKeys.AddRange(unsortedKeys);            
            // A tab bar appears only when there is more than one group. With a single group, the
            // bar is hidden and that group is shown directly.
            if (sortedKeys.Count > 1)
            {
                regionTabGroupView.ShowGroup(sortedKeys.ToArray(), sortedKeys.First(), r =>
                                             {
                                                 InstantiateButton(r);
                                             });
                TabBarTransform.SetActive(true);
                regionTabGroupView.UpdateFocusElementIndex(0);
            }
            else
            {
                TabBarTransform.SetActive(false);
                InstantiateButton(sortedKeys.FirstOrDefault());
            }
        }
        
        /// <summary>
        /// The analytics event is sent before the line itself, and then the panel closes.
        /// </summary>
        private void OnTrashTalkClicked(TrashTalk trashTalk)
        {
            GAImportRoom.TrashTalk(trashTalk.id);
            TrashTalkManager.Instance.Send(trashTalk);
            Hide();
        }

        /// <summary>
        /// Buying leaves the panel open, whereas sending a line or using a prop hides it.
        /// </summary>
        private void OnSeedBuyClicked(PropertySeed seed)
        {
            GAImportRoom.TrashTalkSeedBuy(seed.seedId);
            TrashTalkManager.Instance.Buy(seed);
        }
        
        private void OnPropUseClicked(Property prop)
        {
            GAImportRoom.TrashTalkPropUse(prop.propSeed.seedId);
            TrashTalkManager.Instance.Use(prop);
            Hide();
        }

        /// <summary>
        /// The content is rebuilt before root is activated.
        /// </summary>
        public void Show()
        {
            UpdateTrashTalk();
            root.SetActive(true);
        }

        public void Hide()
        {
            root.SetActive(false);
        }
    }
}
