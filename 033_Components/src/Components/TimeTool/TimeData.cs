/*
 * Returns the current local time, or UTC if reading the local time throws, and the same value as
 * epoch time through ToEpochTime.
 */
using System;
using Nornerio.Bamboo;
using UnityEngine;

namespace Components.TimeTool
{
    public static class TimeData
    {
        public static DateTime CurrentDateTime
        {
            get
            {
                try
                {
                    return DateTime.Now;
                }
                catch
                {
                    return DateTime.UtcNow;
                }
            }
        }

        public static long CurrentEpochTime => CurrentDateTime.ToEpochTime();
    }
}
