/*
 * Drives an on/off switch for gyroscope camera rotation. InitShow sets the two indicator objects
 * from a starting value. Either button callback flips the state, updates the indicators, hides the
 * reset button when switching off, reports the change and stores it per user under
 * "UseGyroRotateCamera". The static IsInLifeTime flag, set from the common game model, decides
 * whether a toggle re-arms the switch, and while that flag is true each model update reloads the
 * stored value.
 */
using Common;
using Components;
using GameBase;
using UnityEngine;

namespace Common
{
/// <summary>
/// 龙珠翻滚挂件View
/// </summary>
public class GyroSwitchView : ModelingViewInTime<GyroSwitchView.Model>
{
    /// <summary>
    /// 开启时自动开启翻滚的对象
    /// </summary>
    [UnityEngine.SerializeField]
    private GameObject m_OnObj;

    [UnityEngine.SerializeField]
    private GameObject m_OffObj;

    [UnityEngine.SerializeField]
    private GameObject m_GyroResetBtnObj;

    private bool m_IsEnableGyro;

	public void InitShow(bool isEnable)
	{
		m_OnObj.SetActive(isEnable);
		m_OffObj.SetActive(!isEnable);

        m_IsEnableGyro = isEnable;
	}

	/// <summary>
	/// Both callbacks flip the current state rather than forcing it on or off, so they rely on
	/// m_IsEnableGyro matching what is shown.
	/// </summary>
	public void OnChangeToOn()
	{
        ChangeState();
	}

    public void OnChangeToOff()
    {
        ChangeState();
    }
    
    /// <summary>
    /// Cleared at the start of each toggle and set back only when IsInLifeTime is false, so while
    /// it is true a single toggle locks this switch.
    /// </summary>
    private bool m_IsCanChangeState = true;

    private void ChangeState()
    {
        if (m_IsCanChangeState)
        {
            m_IsCanChangeState = false;
            string userName = AppController.Instance.getUserLoginInfo().userName;

            m_IsEnableGyro = !m_IsEnableGyro;
            
            m_OnObj.SetActive(m_IsEnableGyro);
            m_OffObj.SetActive(!m_IsEnableGyro);

            if (!m_IsEnableGyro)
            {
                m_GyroResetBtnObj.SetActive(false);
            }
            
            // 上传埋点信息
            GAImportRoom.Gyroscope(m_IsEnableGyro);

			// 存储球的翻滚状态
			PlayerArchiveHelper.instance().SetGlobalValue<bool>(userName, "UseGyroRotateCamera", m_IsEnableGyro, false);

			if (!IsInLifeTime)
            {
                m_IsCanChangeState = true;
            }
        }
    }

    public static bool IsInLifeTime = false;

    /// <summary>
    /// Only the in-memory flag is reloaded here; the on/off objects are not refreshed.
    /// </summary>
    protected override void UpdateModel(Model model, ref float timeTaken)
    {
        IsInLifeTime = model.isInLifeTime;

        if (IsInLifeTime)
        {
            string userName = AppController.Instance.getUserLoginInfo().userName;

            m_IsEnableGyro = PlayerArchiveHelper.instance().GetGlobalValue<bool>(userName, "UseGyroRotateCamera", false);
        }
    }

    [EventQueueMessage("", "game", Channel = "game.model.common")]
    public class Model
    {
        public bool isInLifeTime;
    }
}
}
