/*
 * OperationBarModel describes what the bar should show: visibility, an unscaled-time deadline,
 * which buttons are enabled, and a callback. OperationBar receives each model through UpdateModel,
 * which stops running coroutines and then either shows the bar with a countdown or hides it.
 * Button handlers go through RequestOperation, which plays haptics and then notifies both the
 * model's callback and the serialized OperationEvent.
 */
using System;
using System.Collections;
using Components;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using MoreMountains.NiceVibrations;
using AppIntegrated;


public class OperationBarModel {
    public bool              show = false;


    public float             unscaledTimeout = 0;
	public bool              timeoutStillShow = false;
	public bool              canButt = false;
	public bool              canWin = false;
	public bool              canEat = false;
	public bool              canCancel = false;
    public Action<OperationBar.Operation> onOperation = null;


    /// <summary>
    /// unscaledEndTime is an absolute Time.unscaledTime deadline; UpdateModel converts it to
    /// remaining seconds. This constructor always sets show to true.
    /// </summary>
    public OperationBarModel( float  unscaledEndTime,
                              bool  timeoutStillShow,
	                          bool  canButt,
	                          bool  canWin,
	                          bool  canEat,
	                          bool  canCancel,
                              Action<OperationBar.Operation> onOperation)
    {
        this.unscaledTimeout = unscaledEndTime;
        this.timeoutStillShow = timeoutStillShow;
        this.canButt = canButt;
        this.canWin = canWin;
        this.canEat = canEat;
        this.canCancel = canCancel;
        this.onOperation = onOperation;
        this.show = true;
    }

    /// <summary>
    /// The other fields keep their defaults, so onOperation is null and clicks only raise
    /// OperationEvent.
    /// </summary>
    public OperationBarModel( bool show ) {
        this.show = show;
    }
}

public class OperationBar : Components.ModelingViewInTime<OperationBarModel>
{
	[Serializable]
	public class TOperationEvent : UnityEvent<Operation> { }

    public enum Operation {
        Eat,
        Bump,
        Win,
        Cancle,
    }
	

	public TOperationEvent OperationEvent;
    public Action<Operation>   onOperation;

    public Button           BtnEat;
	public Button           BtnBump;
	public Button           BtnWin;
	public Text             TxtTime;
	public Button           BtnCancle;
	
	private Coroutine m_timeDown;

    public float WarnTime;

    private Animator m_animator;
    /// <summary>
    /// Lazily fetches and caches the Animator on the same GameObject.
    /// </summary>
    private Animator Animator {
        get {
            if (this.m_animator == null) {
                this.m_animator = this.GetComponent<Animator>();
            }
            return this.m_animator;
        }
    }

	
	protected override void UpdateModel(OperationBarModel model, ref float timeTaken)
    {
        // Stopping every coroutine first ensures only one countdown runs. onOperation is replaced
        // on every model, hide models included.
        this.StopAllCoroutines();
        this.onOperation = model.onOperation;

		if( model.show )
		{
            // For example, a deadline of 105 at unscaled time 100 gives 5 seconds.
            float timeout = model.unscaledTimeout - Time.unscaledTime;
			// The model's canEat comes before canButt here to match ShowOperation's eat, bump
			// parameter order.
			this.ShowOperation(
				timeout,
				model.timeoutStillShow,
				model.canEat,
				model.canButt,
				model.canWin,
				model.canCancel
			);
		}
		else
		{
			this.HideOperationBar();
		}
	}
	
	public void ShowOperation(float time,
                              bool timeoutStillShow,
                              bool eat, 
							  bool bump,
							  bool win, 
							  bool cancle)
	{
		this.BtnEat.interactable = eat;
		this.BtnBump.interactable = bump;
		this.BtnWin.interactable = win;
		this.BtnCancle.interactable = cancle;
		
		// The handle is kept so HideOperationBar can stop this countdown.
		this.m_timeDown = this.StartCoroutine(this.BarCountDownCoroutine(time, 0.1f, timeoutStillShow));

        this.Animator.SetBool("Visible", true);
	}
	
	public void HideOperationBar()
	{
        this.Animator.SetBool("Visible", false);
        if (this.m_timeDown != null)
        {
            this.StopCoroutine(this.m_timeDown);
            this.m_timeDown = null;
        }
    }
	
	/// <summary>
	/// Remaining time is measured with realtimeSinceStartup and ticks every duration seconds of
	/// real time, so Time.timeScale has no effect. Each time leftTime drops below nextWarnTime, a
	/// warning plays and the threshold drops by 1.5 s. With WarnTime 5 the warnings play near 5,
	/// 3.5, 2 and 0.5 s. The loop has no exit of its own; it ends only when the coroutine is
	/// stopped.
	/// </summary>
	private IEnumerator BarCountDownCoroutine(float time, float duration, bool showWhenTimeout) {
        float timeStart = Time.realtimeSinceStartup;
        float nextWarnTime = this.WarnTime;
		while(true)
		{
            float leftTime = time - Time.realtimeSinceStartup + timeStart;
            if (nextWarnTime > leftTime) {
                PHZAudioSourceMgr.instance().playClockWarning(GameBase.TSeatType.stBottom);
                nextWarnTime -= 1.5f;
            }
            if (leftTime < 0) {
                if (!showWhenTimeout) {
                    // HideOperationBar stops this coroutine through m_timeDown, so nothing runs
                    // after the next yield.
                    this.HideOperationBar();
                } else {
                    this.TxtTime.text = "0";
                }
            } else {
                // Rounded up, so 2.3 s shows as "3".
                this.TxtTime.text = Mathf.CeilToInt(leftTime).ToString();
            }

            yield return new WaitForSecondsRealtime(duration);
		}
	}
	
	public void OnButtonEatClick()
	{
		this.RequestOperation(Operation.Eat);
	}
	
	public void OnButtonBumpClick()
	{
		this.RequestOperation(Operation.Bump);
	}
	
	public void OnButtonWinClick()
	{
		this.RequestOperation(Operation.Win);
	}
	
	public void OnButtonCancleClick()
	{
		this.RequestOperation(Operation.Cancle);
	}

	private void RequestOperation(Operation ope)
	{
		this.PlayEffects(ope);

        if (this.onOperation != null) {
            this.onOperation(ope);
        }
        // OperationEvent is invoked even when a callback was already called.
        this.OperationEvent.Invoke(ope);
	}

    private void PlayEffects(Operation ope) {
        // Eat and Bump give a medium haptic, Win a heavy one, and Cancle none.
        switch (ope) {
            case Operation.Eat:
                MMVibrationManager.Haptic(HapticTypes.MediumImpact);
                break;
            case Operation.Bump:
                MMVibrationManager.Haptic(HapticTypes.MediumImpact);
                break;
            case Operation.Win:
                MMVibrationManager.Haptic(HapticTypes.HeavyImpact);
                break;
            case Operation.Cancle:
                break;
            default:
                throw new ArgumentOutOfRangeException("ope", ope, null);
        }
    }
}
