/*
 * Repeatedly recreates avatars on the RoomPlayerAvatar's players through coroutines. Begin starts
 * one of two loops: a sequential loop that recreates one player every testDuration seconds, or a
 * parallel loop that recreates all players, one per frame, and then waits testDurationParallel
 * seconds. End stops whichever is running.
 */
using Common;
using Components.Avatar;
using GameBase;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class AvatarCrashTest : MonoBehaviour
{
  public void OnSexChanged(int selectIndex)
  {
    // Index 1 maps to female and 0 to male; any other value maps to unknown, which CreateAvatar
    // turns into a random avatar of any sex.
    usingSex = (selectIndex == 1 ? TSex.sxFemale : (selectIndex == 0 ? TSex.sxMale : TSex.sxUnknown));
  }

  public void UnloadUnusedAssets()
  {
    Resources.UnloadUnusedAssets();
  }

  public void Begin()
  {
    if (usingParallel)
      StartCoroutine(DoTestParallel());
    else
      StartCoroutine(DoTest());
  }

  public RoomPlayerAvatar playerAvatar;
  public TSex usingSex = TSex.sxFemale;
  public float testDuration = 1;
  public float testDurationParallel = 5;
  public bool usingParallel = true;

  private void Awake()
  {
  }

  public void End()
  {
    gameObject.SetActive(true);
    StopAllCoroutines();
  }

  private IEnumerator DoTest()
  {
    var total = playerAvatar.Avatars.Count;
    var index = -1;
    while (true)
    {
      // index starts at -1 so the first pass uses player 0 and then wraps; with 3 players the
      // order is 0, 1, 2, 0.
      index = (index + 1) % total;
      var player = playerAvatar.Avatars[index];
      CreateAvatar(player, usingSex);
      yield return new WaitForSeconds(testDuration);
    }
  }

  private IEnumerator DoTestParallel()
  {
    var clear = false;
    while (true)
    {
      for (int index = 0; index < playerAvatar.Avatars.Count; index++)
      {
        var player = playerAvatar.Avatars[index];
        if (clear)
          player.Clear();
        else
          CreateAvatar(player, usingSex);
        yield return null;
      }
      yield return new WaitForSeconds(testDurationParallel);
    }
  }

  private void CreateAvatar(AvatarPlayer player, TSex sex)
  {
    if (sex == TSex.sxMale)
      player.CreateRandomMale();
    else if (sex == TSex.sxFemale)
      player.CreateRandomFemale();
    else
      player.CreateRandomAnySex();
  }
}
