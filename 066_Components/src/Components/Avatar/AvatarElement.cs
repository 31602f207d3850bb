/*
 * A component holding a root bone name and a list of bone names.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.Avatar
{
  public class AvatarElement : MonoBehaviour
  {
    public string rootBone;
    public List<string> boneNames = new List<string>();
  }
}
