/*
 * Shows a store message popup as a confirm, fail or success box and reports how it closed through
 * a UnityEvent. The static Show methods instantiate a popup and store the caller's tag and
 * listener. They then call show, which sets the texts, enters the showing state and switches
 * buttons and flags. Update moves from showing to idle after ShowingSec. Fail and success boxes
 * close by themselves after IdleSec more, while confirm boxes wait for a button. processClosing
 * fires the completion event with whether OK was pressed and the tag, then destroys the popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Components
{

  /// <summary>
  /// Carries caller data through the popup untouched and hands it back to the completion listener.
  /// </summary>
  public class TStorePopupTag
  {
      public string stringTag = "";
      public int    intTag = -1;
      public float  floatTag = 0f;
      public Boolean boolTag = false;
      public System.Object objectTag = null;
  }

  public class StorePopup : MonoBehaviour {
    [Serializable]
    public class TCompletionEvents : UnityEngine.Events.UnityEvent<StorePopup, bool, TStorePopupTag> {
    };

    public GameObject BtnClose;
    public GameObject BtnOK;
    public GameObject BtnCancel;
    public GameObject FailFlag;
    public GameObject SuccFlag;

    public Text       TextInfo;
    public Text       TextHint;
    public Text       TextQuery;
    public float      IdleSec = 8;

    public TCompletionEvents    CompletionEvents;
    public float      ShowingSec = 0.3f;

    enum TMessageState
    {
      /// <summary>
      /// msNone means the popup has not been shown yet, and Update does nothing in that state.
      /// </summary>
      msNone,
      msShowing,
      msIdle,
      msHiding,
    };

    private TMessageState       m_State = TMessageState.msNone;
    enum TMessageType
    {
      mtConfirm,
      mtSuccess,
      mtFail,
    };

    private TMessageType        m_Type = TMessageType.mtSuccess;
    private TStorePopupTag        m_Callback;
    private float               m_ElapsedSec;
    private const string        csPrefabName = "StorePopup";

    void Start ()
    {
        initSprites ();
    }

    void Update () {
      if (m_State == TMessageState.msNone) {
        return ;
      }

      m_ElapsedSec += Time.deltaTime;
      
      switch (m_State) 
      {
        case TMessageState.msShowing:
          if (m_ElapsedSec >= ShowingSec) {
            m_State = TMessageState.msIdle;
            // Subtracting ShowingSec keeps the overshoot, so idle time counts from the moment
            // showing ended: elapsed 0.35 with ShowingSec 0.3 leaves 0.05.
            m_ElapsedSec -= ShowingSec;
          }
          break;
          
        case TMessageState.msIdle:
          // With the defaults, a success or fail box closes about 8.3 s after show and reports not
          // confirmed.
          if (m_ElapsedSec >= IdleSec && m_Type != TMessageType.mtConfirm) {
            processClosing (false);
          }
          break;
      }
    }

    private void initSprites () {
        BtnOK.SetActive (m_Type == TMessageType.mtConfirm);
        BtnCancel.SetActive (m_Type == TMessageType.mtConfirm);
        BtnClose.SetActive (m_Type == TMessageType.mtFail || m_Type == TMessageType.mtSuccess);
        FailFlag.SetActive (m_Type == TMessageType.mtFail);
        SuccFlag.SetActive (m_Type == TMessageType.mtSuccess);
    }

    private void processClosing (bool isConfirmed) {
      // Only an idle popup can close. Buttons pressed during the showing phase are ignored, and a
      // second close cannot fire the event again because the state has moved to hiding.
      if (m_State == TMessageState.msIdle) 
      {
        m_State = TMessageState.msHiding;
        m_ElapsedSec = 0.0f;

        // Listeners run before Destroy, and Unity destroys the object at the end of the frame, so
        // listeners can still read this popup.
        if (CompletionEvents != null)
            CompletionEvents.Invoke(this, isConfirmed, m_Callback);
        Destroy(gameObject);
        Resources.UnloadUnusedAssets();
      }
    }

    private void show (TMessageType messageType, string query, string info) {
      m_State = TMessageState.msShowing;
      m_ElapsedSec = 0.0f;

      m_Type = messageType;
      // Confirm boxes use the query and hint texts; fail and success boxes use only TextInfo and
      // ignore the query argument.
      if (m_Type == TMessageType.mtConfirm)
      {
          TextQuery.text = query;
          TextHint.text = info;
      }
      else
      {
          TextInfo.text = info;
      }

      initSprites();
    }

    public void OnButtonOkClicked()
    {
        processClosing(true);
    }

    public void OnButtonCloseClicked()
    {
        processClosing(false);
    }

    public void OnButtonCancelClicked()
    {
        processClosing(false);
    }

    private static StorePopup Create(UnityEngine.Events.UnityAction<StorePopup,bool,TStorePopupTag> action , TStorePopupTag tag)
    {
        StorePopup instance = GameBase.PopupConfig.Instance.InstantiatePopup<StorePopup>();
        instance.m_Callback = tag;
        if (action != null)
        {
            // The event is created here if the prefab left it null, so the listener is never lost.
            if (instance.CompletionEvents == null)
                instance.CompletionEvents = new TCompletionEvents();
            instance.CompletionEvents.AddListener(action);
        }
        return instance;
    }
    public static void ShowConfirmBox(string query, string hint, UnityEngine.Events.UnityAction<StorePopup, bool, TStorePopupTag> action , TStorePopupTag tag)
    {
        var instance = StorePopup.Create(action,tag);
        instance.show(TMessageType.mtConfirm, query, hint);
    }
    public static void ShowFailBox(string info, UnityEngine.Events.UnityAction<StorePopup, bool, TStorePopupTag> action, TStorePopupTag tag)
    {
        var instance = StorePopup.Create(action, tag);
        instance.show(TMessageType.mtFail, "",info);
    }

    public static void ShowSuccessBox(string info, UnityEngine.Events.UnityAction<StorePopup, bool, TStorePopupTag> action, TStorePopupTag tag) {
      var instance = StorePopup.Create(action, tag);
      instance.show(TMessageType.mtSuccess, "",info);
    }
  }

};
