/*
 * A clip-name table that maps each original clip of an AnimatorOverrideController to a replacement
 * for the enum type T. The constructor builds the table from a clip pool and pushes it straight to
 * the controller. For each enum value it draws a random clip set and derives one or three clip
 * names. It then pairs the controller's original clip of each name with the replacement at the
 * same index. Set can later swap replacements for keys already in the table, and ApplyTo pushes
 * every pair again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Components.Avatar
{
  public class AvatarAnimOverrides<T> : Dictionary<string, KeyValuePair<AnimationClip, AnimationClip>>
    where T : struct
  {
    private readonly string targetTypeName;

    public AvatarAnimOverrides(AnimatorOverrideController aoc, AvatarAnimPool<T> animPool)
    {
      targetTypeName = typeof(T).Name;
      BuildOverrideTable(aoc, animPool);
      ApplyTo(aoc);
    }

    protected T[] GetEnums()
    {
      Type enumType = typeof(T);
      if (enumType.IsEnum == false)
        return null;
      // Returns null when T is not an enum.
      return Enum.GetValues(enumType).Cast<T>().ToArray();
    }

    protected void BuildOverrideTable(AnimatorOverrideController aoc,
      AvatarAnimPool<T> animPool)
    {
      var enums = GetEnums();
      // The current override pairs are read from the controller so each clip name can be matched
      // to its original clip.
      var list = new List<KeyValuePair<AnimationClip, AnimationClip>>(aoc.overridesCount);
      aoc.GetOverrides(list);

      foreach (var value in enums)
      {
        try
        {
          // No stance group and a null third argument are passed; values with no clip set are
          // skipped.
          var clip = animPool.RandomClip(value, AvatarStanceGroup.Empty, null)?.Clips;
          if (clip == null) continue;
          var keys = getEnumKeys(value);
          for (var i = 0; i < keys.Length; i++)
          {
            // 找到AOC 裡面符合
            var orig = list.FirstOrDefault(o => o.Key.name == keys[i]);
            // The i-th clip pairs with the i-th key, so for group values the clips must come in
            // Begin, Loop, End order.
            var clipOverride = new KeyValuePair<AnimationClip, AnimationClip>(orig.Key, clip[i]);
            this[keys[i]] = clipOverride;
          }
        }
        catch (NullReferenceException)
        {
          DebugWrapper.LogErrorFormat("Clip Not Found :{0}", value);
        }
      }
    }

    public void Set(T value, Clip clip)
    {
      var keys = getEnumKeys(value);
      var clips = clip.Clips;

      for (var i = 0; i < keys.Length; i++)
        try
        {
          // Reading this[keys[i]] throws for keys the constructor never stored, so Set only
          // replaces existing entries. The controller changes only on the next ApplyTo.
          this[keys[i]] = new KeyValuePair<AnimationClip, AnimationClip>(this[keys[i]].Key, clips[i]);
        }
        catch (KeyNotFoundException)
        {
          Debug.LogErrorFormat("Unknown key of {0}: {1}", typeof(T), keys[i]);
        }
    }

    public void ApplyTo(AnimatorOverrideController aoc)
    {
      aoc.ApplyOverrides(Values.ToList());
    }

    private string[] getEnumKeys(T value)
    {
      var key = value.ToString();
      string[] ret;
      // For a type named AvatarGesture and a value named Wave, the key is "AvatarGesture-Wave".
      // Any value whose name ends in Group maps to the same three keys "AvatarGesture-GroupBegin",
      // "-GroupLoop" and "-GroupEnd", so a later group value overwrites an earlier one.
      if (!key.EndsWith("Group"))
        ret = new[] {string.Format("{0}-{1}", targetTypeName, key)};
      else
      {
        key = string.Format("{0}-Group", targetTypeName);
        ret = new[] {string.Format("{0}{1}", key, "Begin"), string.Format("{0}{1}", key, "Loop"),
          string.Format("{0}{1}", key, "End")};
      }

      return ret;
    }
  }
}
