/*
 * Holds help and close button references set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

public class GuideSprite : MonoBehaviour
{
    public Button HelpButton;
    public Button CloseButton;

}
