/*
 * Balance screen data: an action enum with explicit values and a serializable win style made of
 * raw, name and score strings.
 */
using Nornerio.CoreData.Pattern;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Balance
{
    [Serializable]
    public enum BalanceAction
    {
        None = 0,
        Queue = 1,
        Exit = 2,
    }

    [Serializable]
    public struct WinStyleInfo
    {
        public string raw;
        public string name;
        public string score;
    }
}
