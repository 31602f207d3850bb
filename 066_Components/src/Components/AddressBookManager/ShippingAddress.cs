/*
 * Holds one shipping address. Each new instance gets a fresh hyphenated GUID string as its id, and
 * ToString serializes the public fields to JSON with LitJson.
 */
using System;
using LitJson;

namespace Components.AddressBookManager
{
    [Serializable]
    public class ShippingAddress
    {
        public string id;
        public string name;
        public string phoneNumber;
        public string place;

        public ShippingAddress()
        {
            id = Guid.NewGuid().ToString("D");
        }

        public override string ToString()
        {
            return JsonMapper.ToJson(this);
        }
    }
}
