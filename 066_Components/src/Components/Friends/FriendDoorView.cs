/*
 * Runs the door into a friend's home, or shows a message on the door instead. With EntryFriendHome
 * set, it fetches the friend list through the model's delegate. An empty list shows the no-friends
 * view. Otherwise it waits, and only if the active camera preset has the same type as the entry
 * view's camera does it switch to the door camera, hide the UIs, open the door with the friends
 * list, and then release both cameras after more waits. Without EntryFriendHome it shows the
 * message and sets this object's active state from show.
 */
using System;
using System.Threading.Tasks;
using Cinemachine;
using Common;
using Components.Audio.Gramophones.Scripts;
using Components.Cam;
using Components.Parsers.Json;
using Components.ServerEvent.View;
using Components.User;
using Components.UI;
using ViewComponents.Async;
using UnityEngine;

namespace Components.Friends {
    public class FriendDoorView: ModelingView<FriendDoorView.Model> {
        [Serializable]
        public class Model {
            /// <summary>
            ///     设置显示
            /// </summary>
            public bool show = true;
            public bool EntryFriendHome;
            public string Message;
            /// <summary>
            /// Awaited on entry to get the friends to visit; its result decides between the
            /// no-friends view and the door sequence.
            /// </summary>
            public Func<Task<UserData[]>> FriendDataDelegate;
            /// <summary>
            /// Called with the fetched friends once the door camera has been held for
            /// afterCamSeconds.
            /// </summary>
            public Action<UserData[]> openDelegate;
            public Action hideUIs;
        
        }

        [SerializeField]
        private FlagView messageView;

        [SerializeField]
        private FlagView noFriendsView;

        [SerializeField]
        private EntityEnterView entityEnterView;

        [SerializeField]
        private CinemachineVirtualCamera beforeFriendHomeCam;

        [SerializeField]
        private CameraPresetType camType;

        /// <summary>
        /// Delay after a non-empty friend list is fetched and before the camera check.
        /// </summary>
        [SerializeField]
        private float beforeCamSeconds;

        [SerializeField]
        private float afterCamSeconds;

        /// <summary>
        /// Time the door camera stays after openDelegate runs, before both cameras are disposed.
        /// </summary>
        [SerializeField]
        private float afterOpenDoorSeconds;

        /// <summary>
        /// Each read builds a new CameraWithId from camType with index 0 and the serialized virtual
        /// camera.
        /// </summary>
        private CameraWithId Cid => new CameraWithId(new CameraPreset(camType, 0), beforeFriendHomeCam);

        public override async Task UpdateView(Model model) {
            if (model.EntryFriendHome) {
                messageView.Show(false);
                var friends = await model.FriendDataDelegate();

                if (friends.Length < 1) {
                    noFriendsView.Show(true);
                } else {
                        await new WaitForSeconds(beforeCamSeconds);

                        // When another preset is active, the sequence stops here: no UIs are
                        // hidden, the door does not open and no cameras are released.
                        if (CameraManager.CurrentInstance.CurrentCameraPreset.type == entityEnterView.CameraWithId.CameraId.type) {
                            CameraManager.CurrentInstance.Require(Cid);

                            model.hideUIs();
                        
                            await new WaitForSeconds(afterCamSeconds);
                            model.openDelegate(friends);
                            await new WaitForSeconds(afterOpenDoorSeconds);
                            CameraManager.CurrentInstance.Dispose(Cid);
                            // The entry view's camera is released as well, after the door camera,
                            // so neither stays held once the door has opened.
                            CameraManager.CurrentInstance.Dispose(entityEnterView.CameraWithId);
                        }
                }
            } else {
                messageView.Show(model.Message);
                noFriendsView.Show(false);

                // Only this branch changes the active state; the entry branch leaves the object as
                // it was.
                gameObject.SetActive(model.show);
            }
        }
    }
}
