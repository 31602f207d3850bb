/*
 * Declares a method filter that returns whether a reflected method qualifies and outputs a channel
 * name for it.
 */
using System;
using System.Reflection;
using UniRx;
using UnityEngine;
using Object = System.Object;

namespace GameBase
{
    internal delegate bool MethodFilterDelegate(MethodInfo method, out string channel);
}
