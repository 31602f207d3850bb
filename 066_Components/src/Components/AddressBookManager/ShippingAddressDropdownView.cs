/*
 * Drives a four-level province, city, area and town dropdown chain from ChinaAreaConfig data, and
 * can preselect it from a free-text address. SetUpDropdowns loads the provinces, puts a
 * placeholder at option 0 of every dropdown and wires each level's change to DropdownValueChanged,
 * which refills the next level's options and its backing array. UpdateView resets the province,
 * makes sure setup has run, then MatchAddressSelectors walks the levels in order, choosing entries
 * whose names start the address and reporting each consumed length to the caller. GetAddress and
 * CheckValid read the current selections back.
 */
using Components.Prop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Async;

namespace Components.AddressBookManager
{
    public class ShippingAddressDropdownView : ModelingView<ShippingAddressDropdownView.Model>
    {

        [SerializeField]
        private ChinaAreaConfig chinaAreaConfig;
        [SerializeField]
        private Dropdown provinceDropdown;
        [SerializeField]
        private string provincePlaceholder;
        [SerializeField]
        private Dropdown cityDropdown;
        [SerializeField]
        private string cityPlaceholder;
        [SerializeField]
        private Dropdown areaDropdown;
        [SerializeField]
        private string areaPlaceholder;
        [SerializeField]
        private Dropdown townDropdown;
        [SerializeField]
        private string townPlaceholder;
        [SerializeField]
        private string[] prioritizedProvinces;

        /// <summary>
        /// Backing arrays for each level. Entry i shows as option i+1, because option 0 is always
        /// the placeholder.
        /// </summary>
        private ChinaAreaConfig.Data[] _provinces;
        private ChinaAreaConfig.Data[] _cities;
        private ChinaAreaConfig.Data[] _areas;
        private ChinaAreaConfig.Data[] _towns;

        /// <summary>
        /// Receives the length of each name prefix that MatchAddressSelectors strips from the
        /// address.
        /// </summary>
        private Action<int> _changeCallBack;

        private void Start()
        {
            SetUpDropdowns();
        }


        public override async Task UpdateView(Model model)
        {
            _changeCallBack = model.ChangeCallBack;

            // Resetting the province first lets its change listener clear the lower levels before
            // matching. If setup has not run yet, no listener is attached and only the value
            // changes.
            provinceDropdown.value = 0;

            await SetUpDropdowns();

            // The order of this list matters: each level's array is filled by the selection made
            // at the level before it.
            await MatchAddressSelectors(model.address, new List<Dropdown>() { provinceDropdown, cityDropdown, areaDropdown, townDropdown });
        }

        [Serializable]
        public class Model
        {
            public string address;
            public Action<int> ChangeCallBack;
        }

        /// <summary>
        /// With a null or empty address, no selector is touched. Otherwise each level takes the
        /// first entry whose full name, or failing that its ShortName, starts the remaining text.
        /// It strips that prefix and passes its length to _changeCallBack. Example: if the fourth
        /// province's name has 3 characters and starts the text, the province value becomes 4, 3
        /// characters are removed and 3 is reported. If no entry matches, the text goes on to the
        /// next level unchanged.
        /// </summary>
        private async Task MatchAddressSelectors(string modelAddress, IEnumerable<Dropdown> dropdowns)
        {
            if (string.IsNullOrEmpty(modelAddress)) return;
            foreach (var selector in dropdowns)
            {
                ChinaAreaConfig.Data[] data = null;
                // The array is read here, after the previous iteration set its dropdown's value.
                // That listener has already replaced _cities, _areas or _towns with the children
                // of the new selection.
                if (selector == provinceDropdown)
                    data = _provinces;
                else if (selector == cityDropdown)
                    data = _cities;
                else if (selector == areaDropdown)
                    data = _areas;
                else if (selector == townDropdown)
                    data = _towns;

                // A level whose array is still null is skipped.
                if (data == null) continue;

                // 为了适应其他的插件，否则下拉框的case无法成立
                await new WaitForFixedUpdate();

                for (int i = 0; i < data.Length; i++)
                {
                    // 如果是用filter输入类的，此处modelAddress的匹配情况应该将全称和短称先分开匹配，长的在前
                    if (modelAddress.StartsWith(data[i].name))
                    {
                        selector.value = i + 1;   // +1是因为第一条数据是省份文本长度determine("【请选择省份】".Length)
                        modelAddress = modelAddress.Substring(data[i].name.Length);
                        _changeCallBack?.Invoke(data[i].name.Length);
                        break;
                    }

                    if (modelAddress.StartsWith(data[i].ShortName))
                    {
                        selector.value = i + 1;   // +1是因为第一条数据是省份文本长度determine("【请选择省份】".Length)
                        modelAddress = modelAddress.Substring(data[i].ShortName.Length);
                        _changeCallBack?.Invoke(data[i].ShortName.Length);
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Runs once: if _provinces already has entries, it returns at once. Listeners are only
        /// added on that first run, so handlers do not pile up over repeated UpdateView calls.
        /// </summary>
        private Task SetUpDropdowns()
        {
            if (!_provinces.IsNullOrEmpty())
                return Task.CompletedTask;

            ChinaAreaConfig.Data[] provinces = chinaAreaConfig.Provinces();
            List<ChinaAreaConfig.Data> provincesList = new List<ChinaAreaConfig.Data>();
            // Prioritized names come first, in the order they are listed. Example: config order
            // A,B,C with prioritizedProvinces [C] gives C,A,B.
            foreach (var prioritizedProvince in prioritizedProvinces)
            {
                provincesList.AddRange(provinces.Where(data => data.name == prioritizedProvince));
            }
            provincesList.AddRange(provinces.Where(data => !prioritizedProvinces.Contains(data.name)));  // 剔除掉优先处理的
            _provinces = provincesList.ToArray();
            var options = new List<Dropdown.OptionData>() {new Dropdown.OptionData()
                { text = provincePlaceholder} };
            options.AddRange(_provinces.Select(data => new Dropdown.OptionData() { text = data.name }));
            provinceDropdown.options = options;
            // The lambdas pass the fields by ref, so DropdownValueChanged's assignment to subData
            // writes straight into _cities, _areas or _towns.
            provinceDropdown.onValueChanged.AddListener((int a) =>
            {
                DropdownValueChanged(ref provinceDropdown, provincePlaceholder, ref _provinces, ref cityDropdown, cityPlaceholder, ref _cities, chinaAreaConfig.Cities);
            });

            cityDropdown.interactable = false;
            cityDropdown.onValueChanged.AddListener((int a) =>
            {
                DropdownValueChanged(ref cityDropdown, cityPlaceholder, ref _cities, ref areaDropdown, areaPlaceholder, ref _areas, chinaAreaConfig.Areas);
            });
            cityDropdown.options = new List<Dropdown.OptionData>() { new Dropdown.OptionData()
            {
                text = cityPlaceholder,
            } };

            areaDropdown.interactable = false;
            areaDropdown.onValueChanged.AddListener((int a) =>
            {
                DropdownValueChanged(ref areaDropdown, areaPlaceholder, ref _areas, ref townDropdown, townPlaceholder, ref _towns, chinaAreaConfig.Towns);
            });
            areaDropdown.options = new List<Dropdown.OptionData>() { new Dropdown.OptionData()
            {
                text = areaPlaceholder,
            } };

            // The town level gets no listener, because it has nothing below it.
            townDropdown.interactable = false;
            townDropdown.options = new List<Dropdown.OptionData>() { new Dropdown.OptionData()
            {
                text = townPlaceholder,
            } };
            return Task.CompletedTask;
        }

        /// <summary>
        /// Setting subDropdown.value fires that dropdown's onValueChanged when the value changes.
        /// So a reset here cascades down the chain and disables every deeper level.
        /// </summary>
        private void DropdownValueChanged(
            ref Dropdown currentDropdown,
            string currentPlaceholder,
            ref ChinaAreaConfig.Data[] currentData,
            ref Dropdown subDropdown,
            string subPlaceholder,
            ref ChinaAreaConfig.Data[] subData,
            Func<ChinaAreaConfig.Data, ChinaAreaConfig.Data[]> subDataFunc)
        {
            if (subDropdown == null) return;
            subDropdown.value = 0;
            // With the placeholder chosen, the sub level is disabled and its options and array are
            // left as they were.
            if (currentDropdown.value == 0)
            {
                subDropdown.interactable = false;
                return;
            }
            subDropdown.interactable = true;
            var options = new List<Dropdown.OptionData>() { new Dropdown.OptionData()
            {
                text = subPlaceholder,
            } };
            // Options are offset by one from the data because of the placeholder.
            var idx = currentDropdown.value - 1;
            if (idx > -1 && currentData.Length > idx)
            {
                subData = subDataFunc.Invoke(currentData[idx]);
                if (subData.SafeLength() > 0)
                {
                    options.AddRange(subData.Select(data => new Dropdown.OptionData() { text = data.name }));
                }
                else
                {
                    // If a selection has no children, the sub level shows the parent's own name as
                    // its single option. GetAddress later drops that repeat.
                    options.Add(new Dropdown.OptionData() { text = currentData[idx].name });
                }
            }
            subDropdown.options = options;
            // A single child is selected automatically, which again fires the cascade for the
            // level below.
            if (subData != null && subData.Length == 1)
                subDropdown.value = 1;
        }

        /// <summary>
        /// Joins the four level texts and skips a level whose text equals the level directly before
        /// it. Example: province "X", city "X" (the childless fallback), area "Y", town "" gives
        /// "XY".
        /// </summary>
        public string GetAddress()
        {
            string province = GetDropdownText(provinceDropdown, _provinces);
            string city = GetDropdownText(cityDropdown, _cities);
            string area = GetDropdownText(areaDropdown, _areas);
            string town = GetDropdownText(townDropdown, _towns);

            return province + (province == city ? "" : city) + (city == area ? "" : area) + (area == town ? "" : town);
        }
        /// <summary>
        /// Only province, city and area must be chosen; the town is optional.
        /// </summary>
        public bool CheckValid()
        {
            return provinceDropdown.value != 0 && cityDropdown.value != 0 && areaDropdown.value != 0;
        }

        /// <summary>
        /// Placeholder gives "". A value beyond the array, or a null array, means the parent-name
        /// fallback option, so its displayed text is used. Otherwise the data name is used.
        /// </summary>
        private string GetDropdownText(Dropdown dropdown, ChinaAreaConfig.Data[] data)
        {
            if (dropdown.value < 1) return "";
            if (data == null || dropdown.value > data.Length) return dropdown.options[dropdown.value].text;
            return data[dropdown.value - 1].name;
        }
    }
}
