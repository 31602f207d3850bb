/*
 * Pulls a name, phone number and place out of pasted text. The text is split on whitespace and
 * punctuation, label words are removed from each fragment, and each fragment is tested for a
 * mobile or landline number, an address and a six-digit postal code. A later fragment overwrites
 * what an earlier one set. A fragment that matches none of these becomes the name if no name is
 * set yet; otherwise it is appended to the place, if one was found.
 */
using System;
using System.Text.RegularExpressions;

namespace Components.AddressBookManager
{
    /// <summary>
    /// 快递单地址匹配，按行匹配的
    /// </summary>
    public static class ShippingAddressMatcher
    {
        // 手机正则表达式
        private static string _regexPhone = @"1\d{10}";
        // 固话正则表达式，手机可以通过这个查
        private static string _regexPhone2 = @"(\d{3})(-)?(\d{4})(-)?(\d{4})";

        // 省市区镇街道71号396室
        private static string _regexAddress = @"([^(\d|\s)$省]+省|.+自治区)?([^市]+市|.+自治州|.+盟)([^县]+县|.+区|.+旗|.+镇)?(.+)";
        // 邮编正则表达式
        private static string _regexPostCode = @"\d{6}";
        // 分行
        private static string _regexSplit = @"(\s)|(\+)|(\\)|(\.)|(\~)|(，)|(。)|(,)|(;)|(？)|(：)|(:)|(\?)";
        // 删除字符串，比如：名字
        private static string _regexDelete = @"(收件地址)|(收货地址)|(所在地区)|(详细地址)|(联系号码)|(手机号码)|(联系电话)|(手机号)|(收货人)|(收件人)|(联系人)|(（收）)|(^号码)|(^手机)|(名字)|(地址)|(^电话)|(姓名)|(可能是电话号码，是否拨号?)|(在地图中查看)|(邮政编码)|(^邮编)";

        public static ShippingAddress TryMatchAddress(string info)
        {
            // ExplicitCapture makes the numbered groups in the split pattern non-capturing, so
            // Regex.Split does not put the separators themselves into the array.
            string[] array = Regex.Split(info, _regexSplit, RegexOptions.ExplicitCapture);
            ShippingAddress address = new ShippingAddress();
            foreach (var str in array)
            {
                // 去除掉避免影响匹配的字符
                string s = Regex.Replace(str, _regexDelete, "");

                // Adjacent separators and fragments made only of label words give empty strings,
                // which are skipped.
                if (!String.IsNullOrEmpty(s))
                {
                    //匹配出手机和固话
                    string phone = Regex.Match(s, _regexPhone).Value;
                    // The 3-4-4 pattern also matches an 11-digit mobile run, and because it is
                    // applied after the mobile match, its value wins.
                    string phone2 = Regex.Match(s, _regexPhone2).Value;
                    // 匹配出地址
                    string place = s.Length > 5 ? Regex.Match(s, _regexAddress).Value : null;
                    //匹配出邮编
                    string postCode = Regex.Match(s, _regexPostCode).Value;


                    if (!string.IsNullOrEmpty(phone))
                    {
                        address.phoneNumber = phone;
                    }
                
                    if (!string.IsNullOrEmpty(phone2))
                    {
                        address.phoneNumber = phone2;
                    }


                    if (!string.IsNullOrEmpty(place))
                    {
                        address.place = place;
                    }

                    // A fragment holding only a postal code is dropped rather than taken as the
                    // name.
                    if (string.IsNullOrEmpty(phone) && string.IsNullOrEmpty(phone2) && string.IsNullOrEmpty(place) && string.IsNullOrEmpty(postCode))
                    {
                        if (address.name == null)
                        {
                            address.name = s;
                        } else
                        {
                            // Leftover text is only appended after a place exists; before that, it
                            // is dropped.
                            if (address.place != null) address.place += s;
                        }
                    }
                }
            }
            return address;
        }
    }
}
