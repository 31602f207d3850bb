/*
 * Holds a flat list of regions identified by province, city, area and town codes. It answers
 * drill-down queries: provinces, then cities of a province, areas of a city, and towns of an area.
 * A row belongs to a level when that level's code is set and every deeper code is empty. When a
 * level has no rows, one placeholder is returned that copies the parent's name and codes, with
 * code "01" at the new level, so the drill-down can continue.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Linq;

namespace Components.Prop
{
    [CreateAssetMenu(menuName = "NORNERIO/中国地区配置", fileName = "ChinaAreaConfig")]
    public class ChinaAreaConfig : ScriptableObject
    {
        [SerializeField]
        Data[] areas;

        public Data[] Provinces()
        {
            // Provinces are the rows whose city code is empty.
            return areas.Where((area) => string.IsNullOrEmpty(area.city)).ToArray();
        }

        public Data[] Cities(Data node)
        {
            var citys = areas.Where((data) => data.province == node.province && !string.IsNullOrEmpty(data.city) && string.IsNullOrEmpty(data.area)).ToArray();
            if (citys.Length == 0)
            {
                // For example, a province with no city rows gives one city named like the province
                // with city "01", so Areas can still be queried with it.
                return new Data[] { new Data() { name = node.name, province = node.province, city = "01", area = "", town = "" } };
            }
            return citys;
        }

        public Data[] Areas(Data node)
        {
            var areas = this.areas.Where((data) => data.province == node.province && data.city == node.city && !string.IsNullOrEmpty(data.area) && string.IsNullOrEmpty(data.town)).ToArray();
            if (areas.Length == 0)
            {
                return new Data[] { new Data() { name = node.name, province = node.province, city = node.city, area = "01", town = "" } };
            }
            return areas;
        }

        public Data[] Towns(Data node)
        {
            var towns = areas.Where((data) => data.province == node.province && data.city == node.city && data.area == node.area && !string.IsNullOrEmpty(data.town)).ToArray();
            if (towns.Length == 0)
            {
                return new Data[] { new Data() { name = node.name, province = node.province, city = node.city, area = node.area, town = "01" } };
            }
            return towns;
        }

        [System.Serializable]
        public class Data
        {
            /// <summary>
            /// A regex alternation of administrative suffixes; ShortName removes every match
            /// anywhere in the name, not only at its end.
            /// </summary>
            public static string NameSuffix = "省|自治区|市|自治州|盟|县|区|旗|镇";

            public string name;
            public string province;
            public string city;
            public string area;
            public string town;

            public string ShortName { get => Regex.Replace(name, NameSuffix, ""); }
        }
    }
}
