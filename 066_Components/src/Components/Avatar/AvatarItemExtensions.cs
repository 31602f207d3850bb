/*
 * Helpers over avatar items. MeshAndMat pairs a mesh id with a material id and counts as empty
 * when the mesh id is null or empty. The extensions build empty placeholders and compare items.
 * They also flatten items into mesh and material pairs, merge a new item into an existing one, and
 * collect game-object items from a set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.Bamboo;

namespace Components.Avatar
{
  public struct MeshAndMat
  {
    public string meshId;
    public string matId;

    public override string ToString()
    {
      return meshId + "/" + matId;
    }

    public bool IsEmpty()
    {
      return string.IsNullOrEmpty(meshId);
    }
  }

  public static class AvatarItemExtensions
  {
    public static IAvatarItem BuildEmptyAvatarItem(this AvatarCategory category)
    {
      var emptyAvatarMesh = default(AvatarMeshItem);
      var emptyAvatarMultiItem = default(AvatarMultiItem);
      // Both defaults report empty (null items, null meshId), but their category property is left
      // at its default value rather than the requested category.
      IAvatarItem result = category == AvatarCategory.Decorations ? emptyAvatarMultiItem : emptyAvatarMesh;
      return result;
    }

    public static bool IsSameLook(this IAvatarItem item1, IAvatarItem item2)
    {
      if (item1 == null) return false;
      if (item2 == null) return false;
      // Items of different categories never match, even if Equals would say otherwise.
      if (item1.category != item2.category) return false;
      return item1.Equals(item2);
    }

    public static IEnumerable<MeshAndMat> MeshItems(this IAvatarItem item)
    {
      // Items that are not mesh items, such as AvatarGameObjectItem, contribute no pairs.
      if (item is IAvatarMeshItem avatar) return avatar.MeshAndMats();
      return Enumerable.Empty<MeshAndMat>();
    }

    static IEnumerable<IAvatarItem> Items(this IAvatarItem item)
    {
      // A multi item flattens to its children, with a null array giving none; any other item
      // becomes a one-element sequence.
      if (item is AvatarMultiItem multi)
      {
        var items = multi.items;
        return items != null ? items : Enumerable.Empty<IAvatarItem>();
      }

      return new[] {item};
    }

    public static IAvatarItem Concat(this IAvatarItem origin, IAvatarItem additive)
    {
      // Decorations accumulate: origin [A] plus additive [B] gives [A, B], taking character and
      // category from the additive. Every other category returns the additive, which replaces the
      // origin.
      if (additive.category == AvatarCategory.Decorations)
        return new AvatarMultiItem
        {
          character = additive.character,
          category = additive.category,
          items = origin.Items().Concat(additive.Items()).ToArray()
        };
      return additive;
    }

    public static IEnumerable<IAvatarItem> Artifacts(this AvatarItemSet avatarItemSet)
    {
      // Empty placeholders from the indexer flatten to non-game-object items and are filtered out.
      return AvatarUtils.ForeachCategory
        .SelectMany(c => avatarItemSet[c].Items())
        .OfType<AvatarGameObjectItem>()
        .Cast<IAvatarItem>();
    }
  }
}
