using Nornerio.ClojureTool;

namespace Components.GameEntrance
{
    /// <summary>
    /// Keys of the game-entrance model map that the list view reads.
    /// </summary>
    public static class AppInfo
    {
        /// <summary>
        /// The model's function called with a field id when that field is deleted from the selection.
        /// </summary>
        public static readonly clojure.lang.Keyword KeyOnDeleteSelection1 = Clj.Keyword("on-delete-selection");
    }
}
