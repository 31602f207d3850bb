namespace WELBENO.Comm
{
    /// <summary>
    /// Answers to a PopQuestionType; the server sends the value as an int. The order follows
    /// GameQASelectView.answerTitle.
    /// </summary>
    public enum PopAnswerType
    {
        零张,
        一张,
        两张,
        三张,
        四张,
        五张,
        六张,
        好的,
        不行,
        一般,
        很多
    }
}
