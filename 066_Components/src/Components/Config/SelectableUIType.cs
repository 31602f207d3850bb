/*
 * Categories of selectable UI; UI is 0, so an unset value reads as UI rather than None, which sits
 * at 3.
 */
namespace Components.Config
{
    public enum SelectableUIType
    {
        UI,
        Close,
        Cancel,
        None,
        Regularclick,
        Softclick,
        Nextpage,
        Definebtn,
        Denybtn,
        Positivebtn,
        Negativebtn,
        Inputbox,
        Checkbox,
        Effectclick,
        Hardbtn,
    }
}
