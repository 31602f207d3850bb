/*
 * Binds click handlers for a direct event view with two clickable parts: an avatar object and a
 * main body. InitView wires the avatar to the model's source-click callback. InitMainBodyClick
 * either wires the main body or fires its callback at once. Both go through HandleClick, which
 * prefers a TapDelegate and falls back to a UI Button. DestroyView turns both parts
 * non-interactive.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;
using Components.Prop.Fonts._3DText;
using Components.UI;
using Components.EditorExtension;


namespace Components.ServerEvent.View
{
    public class DirectEventMultipleActionsDelegate : MonoBehaviour, IDirectEventViewDelegate
    {
        [SerializeField] private GameObject _mainBody;
        [SerializeField]
        [ShowAs( "人物交互" )]
        private GameObject avatarInvoker;

        public virtual void InitView(DirectEventViewModel model, Action onClose)
        {
            // The avatar is bound even when the callback is null, but in that case it is set
            // non-interactive.
            HandleClick(avatarInvoker, model.OnClickFrom, model.OnClickFrom != null);
        }

        public void InitMainBodyClick(Action<UnityEngine.Object> onClickMainBody, bool auto)
        {
            // The main body is visible only when a callback is supplied.
            if (onClickMainBody == null)
            {
                _mainBody.SetActive(false);
            }
            else
            {
                _mainBody.SetActive(true);
            }
            // With auto set, the callback runs immediately with the main body as its argument and
            // no click binding is changed. With a null callback this step does nothing beyond the
            // hiding above.
            if (auto)
            {
                onClickMainBody?.Invoke(_mainBody);
                return;
            }
            HandleClick(_mainBody, () => onClickMainBody(_mainBody), onClickMainBody != null);
        }

        protected void HandleClick(GameObject target, Action action, bool enable)
        {
            // A TapDelegate takes priority, and a Button is tried only when none is found. If
            // neither exists, the target gets no handler.
            if (TryHandleAsTapDelegate(target, action, enable))
            {
                return;
            }
            TryHandleAsButton(target, action, enable);
        }
        
        private bool TryHandleAsTapDelegate(GameObject target, Action action, bool enable)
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
        private bool TryHandleAsButton(GameObject target, Action action, bool enable)
        {
            var button = target.ParseComponent<Button>();
            if ( !button )
            {
                return false;
            }
            // Clearing listeners first makes repeated calls replace the previous handler instead
            // of stacking them.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener( () => action() );
            button.interactable = enable;
            return true;
        }

        private void SetBtnTitle( GameObject target, DirectEventViewModel.ButtonModel btnModel )
        {
            if ( TrySetTextMeshContent( target, btnModel.Title ) )
            {
                return;
            }
            TrySetTextUIContent( target, btnModel.Title );
        }
        
        private bool TrySetTextMeshContent( GameObject target, string content )
        {
            // The first TextMesh under the target is used. If a TextMeshLinesWrapper sits on the
            // same object, it sets the text with its line wrapping; otherwise the text is assigned
            // directly. Returning false lets the caller try a UI Text instead.
            var txt = target.GetComponentInChildren<TextMesh>();
            if ( !txt )
            {
                return false;
            }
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
        
        private bool TrySetTextUIContent( GameObject target, string content )
        {
            var txt = target.GetComponentInChildren<Text>();
            if ( !txt )
            {
                return false;
            }
            txt.text = content;
            return true;
        }

        public virtual void DestroyView()
        {
            _mainBody.ParseComponent<TapDelegate>()?.SetInteractable(false);
            avatarInvoker.ParseComponent<ITapDelegate>()?.SetInteractable(false);
        }
    }
}
