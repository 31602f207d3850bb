/*
 * Shows or hides one button, either directly through Show or from the common game model, which
 * hides it once isResetOrigin is set; the click handler does nothing.
 */
using UnityEngine;
using Components;
using Common;
using GameBase;

namespace Common
{
public class GyroResetView : ModelingViewInTime<GyroResetView.Model>
{
	[UnityEngine.SerializeField]
    private GameObject m_BtnObj;
    
	public void Show(bool isShow)
    {
        m_BtnObj.SetActive(isShow);
    }

    public void OnClickBtn()
    {
    }

	[GameBase.EventQueueMessage("", "game", Channel = "game.model.common")]
	public class Model
	{
        public bool isResetOrigin;
	}

    protected override void UpdateModel(Model model, ref float timeTaken)
    {
        // A false flag leaves the button as it is; it does not show it again.
        if (model.isResetOrigin)
        {
            m_BtnObj.SetActive(false);
        }
    }
}
}
