/*
 * Shows a stored item's custom text on a FlagView under a root that is created lazily and attached
 * to attactedRoot at RootPosition and RootRotation. UpdateModel creates the flag on first use,
 * hides it for a null model, and otherwise shows the custom text wrapped at three characters per
 * line.
 */
using UnityEngine;
using Components.Attributes;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Components.UI;
using Components.Prop.Fonts._3DText;
using Components.Avatar;
using Components.Prop.View;
using Nornerio.CoreData.StoredItem;

public class AvatarStoredItemView : StoredItemView
{
  /// <summary>
  /// 插入的位置：可能有多个，只有类型是单例时，由界面约束
  /// </summary>
  public AvatarPoi.Interest poi;
  /// <summary>
  /// Root相对位置
  /// </summary>
  [SerializeField]
  public Vector3 RootPosition;
  /// <summary>
  /// Root相对朝向
  /// </summary>
  [SerializeField]
  public Vector3 RootRotation;

  /// <summary>
  /// UI根节点：就在该节点下创建显示出来
  /// </summary>
  private Transform root;
  /// <summary>
  /// 此物件所在的UI根节点
  /// </summary>
  [AllowNoneAttribute]
  public Transform attactedRoot;
  /// <summary>
  /// UI物件：只能是FlagView
  /// </summary>
  [SerializeField]
  private FlagView prefab;
  private FlagView customContent;

  /// <summary>
  /// 简单更新：当travel模式时调用这个函数
  /// 只要更新出产品名即可
  /// </summary>
  /// <param name="model"></param>
  public override void UpdateModel(UserSimpleItemSeed model)
  {
    // Without attactedRoot, nothing is created or shown.
    if (!checkRoot())
      return;

    if (model == null)
    {
      if (customContent != null)
        customContent.Show(false);
      return;
    }

    if (customContent == null)
    {
      // Instantiated once and reused on later updates.
      customContent = Instantiate(prefab, root) as FlagView;
    }
    //是否显示墙纸
    var hasCustomContent = !string.IsNullOrEmpty(model.CustomContent);
    customContent.Show(hasCustomContent);
    //文字内容
    var str = string.Empty;
    //如果显示范围
    if (hasCustomContent)
    {
      var maxCharInOneLine = 3;
      str = TextMeshLinesWrapper.AutoNewLine(model.CustomContent, maxCharInOneLine, "\n");
    }
    // str stays empty when there is no custom content, so the hidden flag receives an empty
    // string.
    customContent.Show(str, false);
  }

  /// <summary>
  /// 检查Root是否已经定义：如果没有创建它
  /// </summary>
  /// <returns>
  /// <c>false</c> if attachedRoot undefined
  /// </returns>
  private bool checkRoot()
  {
    if (root == null)
    {
      //此时必须吸附在潜行物体上
      if (attactedRoot == null)
      {
        return false;
      }
      else
      {
        // Parenting uses worldPositionStays false, and the local position and rotation are set
        // afterwards, so both are relative to attactedRoot.
        root = new GameObject("Root@AvatarCustomContent").transform;
        root.SetParent(attactedRoot, false);
        root.localPosition = RootPosition;
        root.localRotation = Quaternion.Euler(RootRotation);
        return true;
      }
    }
    return true;
  }
}
