/*
 * Pairs a mobile number with an SMS code and presents them as the phone-number provider for
 * binding, unbinding and third-party token requests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Nornerio.CoreData.Authorization.Extends
{
	[ExcludeFromCodeCoverage]
	public struct PhoneVerifyData : IOauthData
	{
		// Parameters
		public string MobilePhoneNumber;
		public string SmsVerifyCode;
		
		// IBindRequest
		Dictionary<string, string> IBindRequest.BindRequestInfo()
		{
			return new Dictionary<string, string>
			{
				{"token", SmsVerifyCode},
				{"phone-number", MobilePhoneNumber},
				{"provider", ThirdOauthType.PhoneNumber.ToProvider()}
			};
		}

		/// <summary>
		/// Unlike the Apple, OAuth2, QQ and WeChat unbind maps, which send only the provider, this
		/// unbind map also sends the SMS code as its token. It does not send the phone number.
		/// </summary>
		Dictionary<string, string> IBindRequest.UnbindRequestInfo()
		{
			return new Dictionary<string, string>
			{
				{"token", SmsVerifyCode},
				{"provider", ThirdOauthType.PhoneNumber.ToProvider()}
			};
		}

		// ITokenRequest
		string ITokenRequest.BuildPostStr()
		{
			// The phone number and code are escaped, but the provider name from ToProvider goes in
			// as it is.
			return
				$"phone-number={Uri.EscapeDataString(MobilePhoneNumber)}&token={Uri.EscapeDataString(SmsVerifyCode)}&provider={ThirdOauthType.PhoneNumber.ToProvider()}";
		}

		TokenRequestType ITokenRequest.Type()
		{
			return TokenRequestType.Third;
		}
	}
}
