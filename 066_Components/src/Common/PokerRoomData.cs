using GameBase;

namespace Common {
    /// <summary>
    /// Room data whose players are of type T. The typed accessors cast the base lookups to T. New
    /// players are created as T and filled from the base user through assign, or reset when no base
    /// user is given.
    /// </summary>
    public class PokerRoomData<T> : RoomCommDataBase 
        where T : PokerRoomCharacter,new() {
        public new T getPlayerInfoBySeatIdx(int seatIdx)
        {
            return (T)base.getPlayerInfoBySeatIdx(seatIdx);
        }

        public new T getPlayerInfoByTSeatType(TSeatType seatType)
        {
            return (T)base.getPlayerInfoByTSeatType(seatType);
        }

        public new T self {
            get {
                return (T)base.self;
            }
        }

        protected override TGameRoomCharacter createUserWithBaseInfo(TCharacterBase baseUser)
        {
            T model = new T();
            if (baseUser != null)
                model.assign(baseUser);
            else
                model.reset();
            return model;
        }
    }
}
