namespace WELBENO.Comm
{
    /// <summary>
    /// Questions a player can pop to another; the server sends the value as an int. The order
    /// follows GameQASelectView.questionTitle.
    /// </summary>
    public enum PopQuestionType
    {
        我出,
        你出,
        下分,
        你有几张2,
        你有几张王,
        你单张多吗,
        你的对子多吗,
        你的三张多吗,
        别出,
        要牌
    }
}
