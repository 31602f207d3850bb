/*
 * Keeps one user's shipping addresses together with the id of the default address. AddAddress and
 * RemoveAddress keep that id consistent, and AddAddress keeps the default entry at the front of
 * the list. IsFull reports when three or more entries are stored, and ToString serializes the
 * whole book to JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace Components.AddressBookManager
{
    [Serializable]
    public class ShippingAddressBook
    {
        public List<ShippingAddress> addresses;
        public string defaultAddressId;

        /// <summary>
        /// Threshold read by IsFull.
        /// </summary>
        const int AddressBookMaxSize = 3;

        public ShippingAddressBook()
        {
            addresses = new List<ShippingAddress>();
            // The text form of Guid.Empty marks that no address is the default, and AddAddress and
            // RemoveAddress reset the id to it.
            defaultAddressId = Guid.Empty.ToString("D");
        }

        public bool IsFull()
        {
            return addresses.Count >= AddressBookMaxSize;
        }
        
        public bool IsDefaultAddress(ShippingAddress addr)
        {
            return addr.id.Equals(defaultAddressId);
        }

        /// <summary>
        /// Adds addr if it is absent, updates the default id, then reorders the list with a stable
        /// sort that puts the default first. For example, [A, B, C] with C made default becomes [C,
        /// A, B].
        /// </summary>
        public void AddAddress(ShippingAddress addr, bool isDefault, bool checkFull=true)
        {
            // ShippingAddress does not override Equals, so Contains compares references. Passing
            // back an edited object that is already in the list therefore adds nothing.
            if (!addresses.Contains(addr))
            {
                addresses.Add(addr);
            }

            // Passing isDefault false for the address that is currently default clears the default
            // instead of keeping it.
            if (isDefault)
            {
                defaultAddressId = addr.id;
            }
            else if (IsDefaultAddress(addr))
            {
                defaultAddressId = Guid.Empty.ToString("D");
            }

            // always sort the default address first
            addresses = addresses.OrderBy(x => IsDefaultAddress(x) ? 0 : 1).ToList();
        }

        public void RemoveAddress(ShippingAddress addr)
        {
            addresses.Remove(addr);
            // Resets the default marker when the removed address held it, so the id does not refer
            // to an entry that has been removed.
            if (addr.id.Equals(defaultAddressId))
            {
                defaultAddressId = Guid.Empty.ToString("D");
            }
        }

        public override string ToString()
        {
            return JsonMapper.ToJson(this);
        }
    }
}
