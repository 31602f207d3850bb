/*
 * Defines three item kinds: a multi item grouping several items, a mesh item with mesh and
 * material ids, and a game-object item identified by an id. AvatarItemSet keeps one item per
 * category. SetItem merges through Concat, and the indexer returns an empty placeholder for a
 * missing category. Two sets are equal when the same categories are filled and each pair passes
 * IsSameLook. Static builders create default or random sets from an AvatarRuntime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nornerio.Bamboo;
using UnityEngine;

namespace Components.Avatar
{
  /// <summary>
  /// Equality ignores order and only checks length and mutual containment, so [A, B] equals [B, A],
  /// and [A, A, B] equals [A, B, B].
  /// </summary>
  public struct AvatarMultiItem : IAvatarMeshItem
  {
    public AvatarCharacter character { readonly get; set; }
    public AvatarCategory category { readonly get; set; }

    public IAvatarItem[] items;

    public bool GetIsEmpty()
    {
      return items == null || items.Length == 0;
    }

    public IEnumerable<MeshAndMat> MeshAndMats()
    {
      return GetIsEmpty() ? Enumerable.Empty<MeshAndMat>() : items.SelectMany(i => AvatarItemExtensions.MeshItems(i));
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (GetType() != obj.GetType()) return false;
      return this == (AvatarMultiItem) obj;
    }

    public override int GetHashCode()
    {
      return GetCombineId().GetHashCode();
    }

    public static bool operator ==(AvatarMultiItem x, AvatarMultiItem y)
    {
      if (x.character != y.character || x.category != y.category) return false;
      // Two empty items (null or zero-length arrays) are equal, and an empty item never equals a
      // non-empty one.
      if (x.GetIsEmpty()) return y.GetIsEmpty();
      if (y.GetIsEmpty()) return false;
      if (x.items.Length != y.items.Length) return false;
      foreach (var a in x.items)
      {
        // Contains compares members with their own Equals.
        if (y.items.Contains(a) == false)
          return false;
      }

      foreach (var a in y.items)
      {
        if (x.items.Contains(a) == false)
          return false;
      }

      return true;
    }

    public static bool operator !=(AvatarMultiItem x, AvatarMultiItem y)
    {
      return !(x == y);
    }

    public string GetCombineId()
    {
      // An empty multi item yields an empty id.
      if (GetIsEmpty())
        return string.Empty;
      return $"{character}/{items.Format(", ")}";
    }
  }

  public struct AvatarMeshItem : IAvatarMeshItem
  {
    public AvatarCharacter character { readonly get; set; }
    public AvatarCategory category { readonly get; set; }

    public string meshId;
    public string matId;

    private const char KeyDelimiter = '/';

    public bool GetIsEmpty()
    {
      return string.IsNullOrEmpty(meshId);
    }

    public IEnumerable<MeshAndMat> MeshAndMats()
    {
      return new[] {Item()};
    }

    public MeshAndMat Item()
    {
      return new MeshAndMat {meshId = meshId, matId = matId};
    }

    public string GetCombineId()
    {
      if (GetIsEmpty())
        return string.Empty;
      // Character maleGeneric, mesh hair_5 and material mat0 give "maleGeneric/hair_5/mat0".
      return string.Join(KeyDelimiter.ToString(), character.ToString(), meshId, matId);
    }

    public static bool IsSameLook(AvatarMeshItem x, AvatarMeshItem y)
    {
      // Ids compare case-insensitively and category is ignored here; the == operator adds the
      // category check.
      return x.character == y.character && string.Equals(x.meshId, y.meshId, StringComparison.OrdinalIgnoreCase) &&
             string.Equals(x.matId, y.matId, StringComparison.OrdinalIgnoreCase);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj)) return false;
      if (GetType() != obj.GetType()) return false;
      return (AvatarMeshItem) obj == this;
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public static bool operator ==(AvatarMeshItem x, AvatarMeshItem y)
    {
      return IsSameLook(x, y) && x.category == y.category;
    }

    public static bool operator !=(AvatarMeshItem x, AvatarMeshItem y)
    {
      return !(x == y);
    }
  }

  public struct AvatarGameObjectItem : IAvatarItem
  {
    public string id;
    public AvatarCategory category { get; set; }
    public AvatarCharacter character { get; set; }

    public bool GetIsEmpty()
    {
      return string.IsNullOrEmpty(id);
    }

    public string GetCombineId()
    {
      return id;
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      // Only the id is compared; category and character are ignored.
      if (obj is AvatarGameObjectItem item)
        return item.id == id;
      return false;
    }

    public override int GetHashCode()
    {
      // Items with a null or empty id all hash to 0.
      if (GetIsEmpty())
        return 0;
      return id.GetHashCode();
    }
  }

  public class AvatarItemSet
  {
    /// <summary>
    /// Holds at most one item per category; Decorations gather several items inside a single multi
    /// item.
    /// </summary>
    private Dictionary<AvatarCategory, IAvatarItem> _items = new Dictionary<AvatarCategory, IAvatarItem>();

    public AvatarItemSet()
    {
      Clear();
    }

    public IAvatarItem this[AvatarCategory category]
    {
      get
      {
        if (_items.TryGetValue(category, out var item))
          return item;
        // A missing category gets a fresh empty placeholder that is not stored.
        return category.BuildEmptyAvatarItem();
      }
    }

    public bool isEmpty
    {
      get
      {
        // A set holding only empty items still counts as empty.
        if (_items.Count == 0) return true;
        foreach (var item in _items.Values)
        {
          if (!item.GetIsEmpty())
            return false;
        }

        return true;
      }
    }

    public AvatarItemSet(AvatarItemSet copySrc) : this()
    {
      CopyFrom(copySrc);
    }

    public override int GetHashCode()
    {
      return _items?.GetHashCode() ?? 0;
    }

    // 設定每一項的 item
    public void SetItem(IAvatarItem item)
    {
      if (item == null) return;
      // Unknown and COUNT are rejected with a logged error.
      if (item.category == AvatarCategory.Unknown || item.category == AvatarCategory.COUNT)
      {
        PrettyLog.Error("Invalid avatar item category: {0}", item.category);
        return;
      }

      if (!_items.TryGetValue(item.category, out var oldItem))
      {
        _items.Add(item.category, item);
      }
      else
      {
        // An existing entry is merged: Decorations append, and other categories are replaced by
        // the new item.
        _items[item.category] = oldItem.Concat(item);
      }
    }

    public void Clear()
    {
      _items.Clear();
    }

    private void CopyFrom(AvatarItemSet src)
    {
      // The copy gets its own dictionary, so SetItem on one set leaves the other unchanged.
      _items = new Dictionary<AvatarCategory, IAvatarItem>(src._items);
    }

    public AvatarItemSet Copy()
    {
      return new AvatarItemSet(this);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj)) return true;
      if (obj == null || obj.GetType() != GetType()) return false;
      var other = (AvatarItemSet) obj;
      foreach (var category in AvatarUtils.ForeachCategory)
      {
        var myCategory = _items.ContainsKey(category);
        var otherCategory = other._items.ContainsKey(category);
        // A category filled in only one of the sets makes the sets unequal.
        if (myCategory != otherCategory)
          return false;

        if (myCategory)
        {
          var thisItem = _items[category];
          var otherItem = other._items[category];
          if (thisItem.IsSameLook(otherItem) == false)
            return false;
        }
      }

      return true;
    }

    public static bool operator ==(AvatarItemSet a, AvatarItemSet b)
    {
      // Both null counts as equal and one null as unequal. The casts to object avoid calling this
      // operator again.
      if (ReferenceEquals(a, b)) return true;
      if ((object) a == null) return false;
      if ((object) b == null) return false;
      return a.Equals(b);
    }

    public static bool operator !=(AvatarItemSet a, AvatarItemSet b)
    {
      return !(a == b);
    }

    public override string ToString()
    {
      var builder = new StringBuilder();
      // Only non-empty items are written, each as "Category=id," with a trailing comma.
      foreach (var item in _items.Values)
      {
        if (!item.GetIsEmpty())
          builder.AppendFormat(
            "{0}={1},",
            item.category,
            item.GetCombineId()
          );
      }

      return builder.ToString();
    }

    public static AvatarMeshItem DefaultCategoryItem(AvatarCategory category, GameBase.TSex sex)
    {
      var runtime = AvatarRuntimeManager.Load(sex);
      return DefaultCategoryItem(category, runtime);
    }

    public static AvatarMeshItem DefaultCategoryItem(AvatarCategory category, AvatarRuntime runtime)
    {
      var meshAndMat = DefaultCategoryMeshAndMat(category, runtime);
      return new AvatarMeshItem
      {
        category = category,
        character = runtime.character,
        meshId = meshAndMat.meshId,
        matId = meshAndMat.matId
      };
    }

    public static MeshAndMat DefaultCategoryMeshAndMat(AvatarCategory category, AvatarRuntime runtime)
    {
      // Only maleGeneric counts as male; any other character gets the female defaults.
      var isMale = runtime.character == AvatarCharacter.maleGeneric;
      var meshAndMat = new MeshAndMat();
      switch (category)
      {
        case AvatarCategory.Head:
          meshAndMat.meshId = isMale ? "head_7" : "head_0";
          meshAndMat.matId = isMale ? "mat2" : "mat1";
          break;
        case AvatarCategory.Cloth:
          // Mesh ids are the same either way; only the cloth materials depend on the app type.
          if (FeatureConfig.AppType == AppType.LTDDZ)
          {
            meshAndMat.meshId = isMale ? "cloth_6" : "cloth_7";
            meshAndMat.matId = isMale ? "mat21" : "mat14";
          }
          else
          {
            meshAndMat.meshId = isMale ? "cloth_6" : "cloth_7";
            meshAndMat.matId = isMale ? "mat1" : "mat2";
          }

          break;
        case AvatarCategory.Hair:
          meshAndMat.meshId = isMale ? "hair_5" : "hair_2";
          meshAndMat.matId = isMale ? "mat0" : "mat1";
          break;
        // Empty ids make these default items empty under GetIsEmpty.
        case AvatarCategory.Decorations:
        case AvatarCategory.BodyUpper:
          meshAndMat.meshId = string.Empty;
          meshAndMat.matId = string.Empty;
          break;
        default:
          // Other categories take the pool's default mesh id (second tuple item) and that mesh's
          // default material.
          meshAndMat.meshId = runtime.prefabs.GetPoolByCategory(category).GetDefaultMeshWthId().Item2;
          meshAndMat.matId = runtime.materials.DefaultMaterialId(meshAndMat.meshId);
          break;
      }

      return meshAndMat;
    }

    public static AvatarItemSet MakeRandom(AvatarRuntime runtime)
    {
      var set = new AvatarItemSet();
      foreach (var category in AvatarUtils.ForeachCategory)
      {
        var pool = runtime.prefabs.GetPoolByCategory(category);
        var target = pool.RandomMesh();
        // Categories whose pool returns no mesh are left out. The character on these items stays
        // at its default value.
        if (target == null) continue;
        var meshItem = new AvatarMeshItem
        {
          meshId = target.name,
          category = category,
          matId = runtime.materials.RandomMaterialId(target.name)
        };
        set.SetItem(meshItem);
      }

      return set;
    }

    public static AvatarItemSet MakeDefault(AvatarRuntime runtime)
    {
      var set = new AvatarItemSet();

      foreach (var category in AvatarUtils.ForeachCategory)
      {
        // Each category is added through SetItem, so empty defaults such as Decorations are stored
        // too.
        set.SetItem(DefaultCategoryItem(category, runtime));
      }

      return set;
    }
  }
}
