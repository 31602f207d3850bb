/*
 * Creates, caches and disposes one view controller per scene type, all of them sharing the single
 * PubSub made in the constructor. GetOrCreateSceneController builds a controller on first request,
 * stores it under the scene type's name and calls Init once; later calls return the cached one
 * until DestroySceneController disposes and removes it. For the room scene the controller type is
 * chosen from AppController's current game sign and room type, and optional model controllers are
 * collected first for the adapter-based room controllers.
 */
using System.Collections.Generic;
using CSMJ.Logic;
using Nornerio.Bamboo.PubSub;
using NCGZ;
using NCGZ.Comm;
using NCMJ;
using NCMJ.Comm;
using PDK;
using PHZ;
using SDH;
using SDH.Comm;
using WELBENO;
using WELBENO.Comm;
using ZZMJ;
using ZZMJ.Comm;
using DDZ;
using Common;
using Common.GameModel.ServerLimit;
using Common.SpeedMode;
using Components.Avatar;
using Components.GlobalScene;
using Components.HomeScene;
using Components.UserStoreInfo;
using Components.Transfer.Scripts;

namespace Components
{
    public class ControllerHub
    {
        public PubSub vmPubsub { get; }
        /// <summary>
        /// Keyed by SceneType.ToString(), so each scene type holds at most one live controller.
        /// </summary>
        readonly Dictionary<string, IModelingViewController> mViewControllers = new Dictionary<string, IModelingViewController>();

        public ControllerHub()
        {
            vmPubsub = new PubSub();
        }

        public IModelingViewController GetOrCreateSceneController(SceneType sceneType)
        {
            var key = sceneType.ToString();

            if (!mViewControllers.TryGetValue(key, out var controller))
            {
                // A null result is not cached, so a later call tries to create the controller
                // again.
                controller = CreateSceneController(sceneType);
                if (controller != null)
                {
                    mViewControllers.Add(key, controller);
                    // Init runs only after the controller is stored, and only once per cached
                    // instance.
                    controller.Init();
                }
            }

            return controller;
        }

        /// <summary>
        /// Lookup only: returns null when the controller has not been created or was destroyed.
        /// </summary>
        public IModelingViewController GetSceneController(SceneType sceneType)
        {
            mViewControllers.TryGetValue(sceneType.ToString(), out var controller);
            return controller;
        }

        /// <summary>
        /// 根据sceneType生成对应的调度器
        /// </summary>
        /// <param name="sceneType"></param>
        /// <returns></returns>
        IModelingViewController CreateSceneController(SceneType sceneType) {
            switch (sceneType) {
                case SceneType.Home:
                    return new HomeSceneController(vmPubsub);
                case SceneType.CreateAvatarScene:
                    return new AvatarChooseSceneController(vmPubsub);
                case SceneType.GlobalDefault:
                    return new GlobalSceneController(vmPubsub);
                case SceneType.RoomScene: {
                    // Filled from the IsSupport checks below; the list is passed only to the
                    // RoomControllerAdapter branches.
                    var modelControllers = new List<GameModelControllerBase>();
                    var roomtype = AppController.Instance.EnterRoomType;
                    // Both values are read when the controller is created; a cached room
                    // controller keeps this choice until DestroySceneController removes it.
                    var gameSign = AppController.GameSign;
                    //添加 SpeedModeModelController
                    if (SpeedModeModelController.IsSupport(gameSign, roomtype))
                    {
                        modelControllers.Add(new SpeedModeModelController(roomtype));
                    }

                    //添加 ServerLimitModelController
                    if (ServerLimitModelController.IsSupport(gameSign, roomtype))
                    {
                        modelControllers.Add(new ServerLimitModelController());
                    }

                    //添加 UserStoreInfoModelController
                    if (UserStoreInfoModelController.IsSupport(gameSign, roomtype))
                    {
                        modelControllers.Add(new UserStoreInfoModelController());
                    }

                    // Matches exact game sign strings; several signs share one controller type.
                    switch (gameSign) {
                        case "3DCDD":
                        case "3DGD":
                            // This branch ignores the collected model controllers.
                            return new NewGameRoomController(vmPubsub);
                        case "3DPHZ":
                        case "3DHGW":
                        case "3DBYZP":
                            return new RoomControllerAdapter<ZiPaiRoomController, PHZRoomComm, PHZRoomCommData>(vmPubsub, modelControllers);
                        case "3DPDK":
                        case "3DPDK15":
                            return new RoomControllerAdapter<PDKRoomController, PDKRoomComm, PDKRoomData>(vmPubsub, modelControllers);
                        case "3DSDH":
                        case "3DEDH":
                        case "3DEQW":
                        case "3DSREQW":
                            // Only the legacy replay path uses the adapter for this group;
                            // otherwise it gets NewGameRoomController like the first group.
                            if (AppController.Instance.IsLegacyReplay) // 集成了RoomControllerAdapter框架的回放老系统仅支持3DSDH
                            {
                                return new RoomControllerAdapter<SDHRoomController, SDHRoomComm, SDHRoomData>(vmPubsub, modelControllers);
                            }
                            return new NewGameRoomController(vmPubsub);
                        case "3DNCGZ":
                            return new RoomControllerAdapter<NCGZRoomController, NCGZRoomComm, NCGZRoomData>(vmPubsub, modelControllers);
                        case "3DSITUAN":
                            return new RoomControllerAdapter<WELBENORoomController, WELBENORoomComm, WELBENORoomData>(vmPubsub, modelControllers);
                        case "3DDDZ":
                            return new RoomControllerAdapter<DDZRoomController, DDZRoomComm, DDZRoomData>(vmPubsub, modelControllers);
                        case "3DCSMJ":
                            return new RoomControllerAdapter<CSMJRoomController, CSMJRoomComm, CSMJRoomData>(vmPubsub, modelControllers);
                        case "3DZZMJ":
                        case "3DHZZZMJ":
                            return new RoomControllerAdapter<ZZMJRoomController, ZZMJRoomComm, ZZMJRoomData>(vmPubsub, modelControllers);
                        case "3DNCMJ":
                            return new RoomControllerAdapter<NCMJRoomController, NCMJRoomComm, NCMJRoomData>(vmPubsub, modelControllers);

                        // An unrecognised game sign yields null, so the room scene gets no
                        // controller and nothing is cached.
                        default:
                            return null;
                    }
                }
                case SceneType.Transfer:
                    return new TransferSceneController(vmPubsub);

                default:
                    return null;
            }
        }

        /// <summary>
        /// 销毁SceneController
        /// </summary>
        /// <param name="sceneType"></param>
        public void DestroySceneController(SceneType sceneType)
        {
            var key = sceneType.ToString();
            // Removing an unknown or already destroyed scene type does nothing.
            if (mViewControllers.TryGetValue(key, out var controller))
            {
                controller?.Dispose();
                // Removed after Dispose, so the next GetOrCreateSceneController builds and
                // initialises a fresh instance.
                mViewControllers.Remove(key);
            }
        }
    }
}
