namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer
{
    /// <summary>
    /// A component that plays one part of a card-play effect for the model it is given.
    /// </summary>
    public interface IActionPlayer<in T>
    {
        void Play(T model);
    }
}
