/*
 * Converts a flat string-to-string map to and from JSON with LitJson. Deserialize returns null
 * instead of throwing when LitJson rejects the input with a JsonException.
 */
using System.Collections.Generic;
using LitJson;
using UnityTelemetry.Log;

namespace Components.UniReport.Reporter
{
	/// <summary>
	/// 通过 LitJson 实现 JSON 处理器
	/// </summary>
	public sealed class LitJsonProvider : IJsonProvider
	{
		public string Serialize(IReadOnlyDictionary<string, string> fields)
		{
			return JsonMapper.ToJson(fields);
		}

		public IReadOnlyDictionary<string, string> Deserialize(string json)
		{
			try
			{
				return JsonMapper.ToObject<Dictionary<string, string>>(json);
			}
			catch (JsonException)
			{
				return null;
			}
		}
	}
}
