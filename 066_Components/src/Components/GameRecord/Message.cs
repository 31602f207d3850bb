/*
 * Serializable record message with a tick timestamp and a list of strings.
 */
using System;
using System.Collections.Generic;

namespace Components.GameRecord
{
	[Serializable]
	public struct Message
	{
		
		public long TimeTicks;

		public List<string> Data;
	}
}
