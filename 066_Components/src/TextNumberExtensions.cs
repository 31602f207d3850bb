using UnityEngine.UI;

public static class TextNumberExtensions
{
    /// <summary>
    /// Adds delta to the whole number the text shows; text that is not a number counts as 0.
    /// </summary>
    public static void AddNumber(this Text text, long delta)
    {
        long.TryParse(text.text, out var number);
        text.text = (number + delta).ToString();
    }
}
