/*
 * ClickMe-marked tool that loads the avatar runtime for the chosen gender, fills a dropdown with
 * its head prefab names and creates a random avatar on each player. Each dropdown change then
 * gives every player the selected head mesh and that head's default material.
 */
using Cheers;
using Components.Avatar;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class AvatarBuilder : MonoBehaviour
{
  [SerializeField]
  private AvatarPlayer[] players;
  [SerializeField]
  private Dropdown skinDropdown;
  [SerializeField]
  private AvatarCharacter gender;
  [SerializeField]
  private int index;

  private List<string> heads;

  private AvatarRuntime _runtime;
  [ClickMe]
  private void Init()
  {
    _runtime = AvatarRuntimeManager.Load(gender);
    heads = _runtime.prefabs.headPool.prefabs.Select(p => p.name).ToList();

    //所有可能的头部列表
    skinDropdown.ClearOptions();
    skinDropdown.AddOptions(heads);

    //当下拉框值变化时，修改玩家的头部装饰
    skinDropdown.onValueChanged.AsObservable().Subscribe(v =>
    {
      index = skinDropdown.value;
      ReBuild();
    });
    //首次吸引出一个玩家
    players.ForEach(p =>
    {
      p.CreateRandomByCharacter(gender);
    });
  }

  [ClickMe]
  private void ReBuild()
  {
    // heads is only filled by Init, so ReBuild needs Init to have run first and index to lie
    // within the dropdown's options.
    var head = heads[index];
    players.ForEach(p =>
    {
      var itemSet = new AvatarItemSet(p.itemSet);
      var headItem = (AvatarMeshItem)itemSet[AvatarCategory.Head];
      headItem.meshId = head;
      headItem.matId = AvatarRuntimeManager.Load(gender).materials.DefaultMaterialId(head);
      itemSet.SetItem(headItem);
      p.Refresh(gender, itemSet, true);
    });
  }
}
