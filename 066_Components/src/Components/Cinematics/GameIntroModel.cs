/*
 * Serializable message, tagged for the game.cinematics event queue, that carries the intro phase.
 * GameIntroView switches on state; needHighlightServer only matters for Play. Play(bool) builds a
 * Play-state message.
 */
using GameBase;

namespace Components.Cinematics
{
    [System.Serializable]
    [EventQueueMessage("", "game.cinematics")]
    public class GameIntroModel
    {
        public enum State
        {
            Off,
            Ready,
            Play,
            Balance
        }

        public State state;
        public bool needHighlightServer;

        public GameIntroModel()
        {

        }
        
        public GameIntroModel(State state, bool isHistory)
        {
            this.state = state;
        }

        public static GameIntroModel Play(bool highlightServer) => new GameIntroModel {state = State.Play, needHighlightServer = highlightServer };
    }
}
