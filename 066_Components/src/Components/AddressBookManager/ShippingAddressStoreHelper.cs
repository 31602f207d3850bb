/*
 * Stores a user's shipping address book as JSON under one fixed key in the per-user global
 * archive. It offers load, save and clear operations, and each logs exceptions instead of
 * throwing. SelectedAddress holds the current choice in memory only.
 */
using System;
using Common;
using LitJson;

namespace Components.AddressBookManager
{
	public static class ShippingAddressStoreHelper
	{
		// 本地存储的所有地址簿的Key
		private const			string		addressBookStoreKey		= "Components.AddressBookManager.AddressBook";

		/**! 当前选择的地址
		 */
		public static ShippingAddress SelectedAddress;


		public static ShippingAddressBook GetShippingAddressesBook(string userName)
		{
			ShippingAddressBook retVal = new ShippingAddressBook();
			try
			{
				// An empty stored string, a null result and a parse error all end in a new empty
				// book, so callers never get null.
				retVal = JsonMapper.ToObject<ShippingAddressBook>(PlayerArchiveHelper.instance().GetGlobalValue<string>(userName, addressBookStoreKey, string.Empty));
				if (null == retVal)
				{
                    retVal = new ShippingAddressBook();
                }
			}
			catch (Exception exp)
			{
				DebugWrapper.LogErrorFormat("#AddressBookManager#GetShippingAddressesBook Error! exp:{0}", exp);
                retVal = new ShippingAddressBook();
            }

			return retVal;
		}

		public static void StoreShippingAddressesBook(string userName, ShippingAddressBook addressesBook)
		{
			try
			{
                string jsonAddressBook = JsonMapper.ToJson(addressesBook);
				PlayerArchiveHelper.instance().SetGlobalValue(userName, addressBookStoreKey, jsonAddressBook);
			}
			catch (Exception exp)
			{
				DebugWrapper.LogExceptionWithExtraMessage(exp, "保存地址簿时发生异常！");
            }
		}

		public static void CleanShippingAddressesBook(string userName)
		{
			try
			{
				// Clearing writes an empty string rather than removing the key;
				// GetShippingAddressesBook reads that back as an empty book.
				PlayerArchiveHelper.instance().SetGlobalValue(userName, addressBookStoreKey, string.Empty);
			}
			catch (Exception exp)
			{
				DebugWrapper.LogExceptionWithExtraMessage(exp, "清空地址簿时发生异常！");
			}
		}
	}
}
