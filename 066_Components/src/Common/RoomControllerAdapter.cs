using System.Collections.Generic;
using Nornerio.Bamboo.PubSub;
using GameBase;

namespace Common {
    /// <summary>
    /// Gives the base adapter its room controller, room comm and room data by building the three
    /// type arguments with their parameterless constructors. The pub-sub and the sub-model
    /// controllers pass straight through to the base constructor.
    /// </summary>
    public class RoomControllerAdapter<RoomController, RoomComm, RoomData>
        : RoomControllerAdapterBase 
        where RoomController : RoomControllerBase, new()
        where RoomComm : RoomCommBase, new()
        where RoomData : RoomCommDataBase, new() {
        public RoomControllerAdapter(PubSub pubSub, List<GameModelControllerBase> subModelCtrlers)
            : base(pubSub, subModelCtrlers) {
        }

        protected override RoomControllerBase CreateRoomController() {
            return new RoomController();
        }
        protected override RoomCommBase CreateRoomComm() {
            return new RoomComm();
        }
        protected override RoomCommDataBase CreateRoomData() {
            return new RoomData();
        }
    }
}
