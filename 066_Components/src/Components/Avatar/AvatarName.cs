/*
 * Shows or hides a floating name label. UpdateView creates the label under root on first show,
 * moves it to a new root later and refreshes its text, and destroys it on hide. LateUpdate copies
 * the main camera's rotation so the label faces the camera.
 */
using Components.Cam;
using Components.UI;
using UnityEngine;

namespace Components.Avatar
{
  public class AvatarName : MonoBehaviour
  {
    [SerializeField] private FlagView avatarNamePrefab;
    [SerializeField] private bool lookAtCamera = true;
    private FlagView _avatarName;

    public void UpdateView(bool show, string avatarName, Transform root)
    {
      if (!show)
      {
        if (_avatarName != null)
        {
          Destroy(_avatarName.gameObject);
          _avatarName = null;
        }

        return;
      }

      if (_avatarName == null)
      {
        _avatarName = Instantiate(avatarNamePrefab, root);
      }
      else
      {
        // An existing label is moved to the new root instead of being created again.
        _avatarName.transform.parent = root;
      }

      _avatarName.Show(avatarName, false);
    }

    private void LateUpdate()
    {
      // Running in LateUpdate, after every Update of the frame, aligns the label with the camera's
      // rotation for that frame.
      if (lookAtCamera && _avatarName != null)
        _avatarName.transform.rotation = CameraManager.CurrentInstance.CurrentMainCamera.transform.rotation;
    }
  }
}
