/*
 * Shows a text tip board with a title, a wrapped message, a centred row of buttons, and a centred
 * row of 3D appearances taken from buttons that have one. InitView kills any pending hide, then
 * fills text, buttons and props. DestroyView plays a hide animation and, after hideAnimDuration,
 * deactivates the root and destroys the buttons. The static helpers for click binding and titles
 * try a TapDelegate before a Button and a TextMesh before a UI Text.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;
using Components.Prop.Fonts._3DText;
using Components.UI;
using Components.Prop;
using Nornerio.CoreData.Prop;
using System.Linq;
using Components.EditorExtension;

namespace Components.ServerEvent.View
{
    /// <summary>
    /// 文字提示框
    /// </summary>
    public sealed class TextBoardDelegate : MonoBehaviour, IDirectEventViewDelegate
    {
        [SerializeField]
        [ShowAs("根节点")]
        private GameObject root;
        [SerializeField]
        [ShowAs("正文")]
        private TextMeshLinesWrapper _message;
        [SerializeField]
        [ShowAs("标题")]
        private FlagView _title;
        [Header("按钮配置")]
        [SerializeField] private Transform _btnsRoot;
        [SerializeField] private Vector3 _btnMidPoint;
        [SerializeField] private Vector3 _btnInterval;
        [SerializeField] private GameObject _btnPrefab;
        [Header("道具外观")]
        [SerializeField] PropAndRewardObjectConfig _apprConfig;
        [SerializeField] private Transform _propRoot;
        [SerializeField] private Vector3 _propMidPoint;
        [SerializeField] private Vector3 _propInterval;
        [SerializeField] private Vector3 _propRotation;

        [Header("动画设置")] 
        [SerializeField] private Animator animator;
        [SerializeField] private string hideTrigger;
        [SerializeField] private float hideAnimDuration;

        public void InitView( DirectEventViewModel model, Action onClose )
        {
            // Killing a running hide sequence fires its OnKill, which deactivates the root and
            // destroys the buttons. Doing this first keeps that cleanup from undoing the new
            // content.
            DOTween.Kill( this );
            root.SetActive(!(string.IsNullOrEmpty(model.Title)||string.IsNullOrEmpty(model.Message)));
            InitTextTip( model );
            InitButtons( model.Buttons, onClose );
            InitProp( model );
        }
        public void DestroyView()
        {
            // The completion callback and OnKill run the same cleanup, so the root is hidden and
            // the buttons destroyed even if the sequence is killed mid-animation.
            DOTween.Sequence()
                .AppendCallback(() => animator.SetTrigger(hideTrigger))
                .AppendInterval(hideAnimDuration)
                .AppendCallback(() =>
                {
                    root.SetActive(false);
                    _btnsRoot.DestroyAllChildren();
                })
                .OnKill(() =>
                {
                    root.SetActive(false);
                    _btnsRoot.DestroyAllChildren();
                })
                .SetId(this);
        }

        private void InitButtons(DirectEventViewModel.ButtonModel[] buttons, Action onClose)
        {
            _btnsRoot.DestroyAllChildren();
            if ( buttons.IsNullOrEmpty() )
            {
                return;
            }
            // Starting at the midpoint minus half the total spread centres the row. Example: 3
            // buttons, a midpoint of (0,0,0) and an interval of (2,0,0) land at (-2,0,0), (0,0,0)
            // and (2,0,0).
            Vector3 localPosition = _btnMidPoint - (_btnInterval * (buttons.Length - 1)/2);
            foreach (DirectEventViewModel.ButtonModel button in buttons)
            {
                var go = Instantiate( _btnPrefab, _btnsRoot );
                go.transform.localPosition = localPosition;
                // A button without OnClick is still created and titled, but it is set
                // non-interactive. With AutoCloseEventWhenClick, onClose runs before the hide
                // sequence starts.
                HandleClick( go, () =>
                {
                    button.OnClick?.Invoke();
                    if ( button.AutoCloseEventWhenClick)
                    {
                        onClose?.Invoke();
                        DestroyView();
                    }
                }, button.OnClick != null );
                SetBtnTitle( go.gameObject, button );
                localPosition += _btnInterval;
            }
        }


        private void InitProp( DirectEventViewModel model )
        {
            // A null Buttons array is treated as empty, and only buttons carrying an Appearance
            // get a 3D object.
            var buttonModels = (model.Buttons ?? new DirectEventViewModel.ButtonModel[0])
                                    .Where( b => b.Appearance != null )
                                    .ToArray();
            // The message is shown only when there are no appearances, so props take its place.
            _message.gameObject.SetActive(buttonModels.IsNullOrEmpty());
            _propRoot.DestroyAllChildren();
            if ( buttonModels.IsNullOrEmpty() )
            {
                return;
            }
            // Props are centred the same way as buttons. Example: 2 props with an interval of
            // (1,0,0) around (0,0,0) sit at (-0.5,0,0) and (0.5,0,0), each with the fixed
            // _propRotation.
            Vector3 localPosition = _propMidPoint - (_propInterval * (buttonModels.Length - 1)/2);
            foreach ( var buttonModel in buttonModels )
            {
                var go = buttonModel.Appearance.InstantiateApprObject( _apprConfig, _propRoot );
                go.transform.localPosition = localPosition;
                go.transform.localRotation = Quaternion.Euler( _propRotation );
                localPosition += _propInterval;
            }
        }

        private void InitTextTip( DirectEventViewModel model )
        {
            // A null message is written as empty text.
            _message.SetTextMeshWithWrap( model.Message ?? "" );
            _title.Show( model.Title, false );
        }

        public static void HandleClick( GameObject target, Action action, bool enable )
        {
            // A TapDelegate takes priority over a Button. When neither is found, the target gets
            // no handler.
            if ( TryHandleAsTapDelegate( target, action, enable ) )
            {
                return;
            }
            TryHandleAsButton( target, action, enable );
        }

        public static void SetBtnTitle( GameObject target, DirectEventViewModel.ButtonModel btnModel )
        {
            // The title goes to the first TextMesh under the target, otherwise to the first UI
            // Text. With neither, the title is dropped.
            if ( TrySetTextMeshContent( target, btnModel.Title ) )
            {
                return;
            }
            TrySetTextUIContent( target, btnModel.Title );
        }
        
        private static bool TryHandleAsTapDelegate(GameObject target, Action action, bool enable)
        {
            var tapDelegate = target.ParseComponent<TapDelegate>();
            if ( tapDelegate == null )
            {
                return false;
            }
            tapDelegate.SetTapHandler( action );
            tapDelegate.SetInteractable( enable );
            return true;
        }
        private static bool TryHandleAsButton(GameObject target, Action action, bool enable)
        {
            var button = target.ParseComponent<Button>();
            if ( !button )
            {
                return false;
            }
            // Listeners are cleared so that rebinding replaces handlers rather than adding to
            // them.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener( () => action() );
            button.interactable = enable;
            return true;
        }
        
        private static bool TrySetTextMeshContent( GameObject target, string content )
        {
            var txt = target.GetComponentInChildren<TextMesh>();
            if ( !txt )
            {
                return false;
            }
            // A TextMeshLinesWrapper on the same object wraps the text; without one, the text is
            // assigned unwrapped.
            var wrapper = txt.GetComponent<TextMeshLinesWrapper>();
            if ( wrapper )
            {
                wrapper.SetTextMeshWithWrap( content );
            }
            else
            {
                txt.text = content;
            }
            return true;
        }

        private static bool TrySetTextUIContent( GameObject target, string content )
        {
            var txt = target.GetComponentInChildren<Text>();
            if ( !txt )
            {
                return false;
            }
            txt.text = content;
            return true;
        }
    }
}
