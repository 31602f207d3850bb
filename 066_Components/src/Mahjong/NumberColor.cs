/*
 * Serializable pair of top and bottom colors that Unity can store as a field.
 */
using System;
using UnityEngine;

namespace Mahjong
{
	[Serializable]
	public class NumberColor
	{
		public Color topColor;
		public Color bottomColor;
	}
}
