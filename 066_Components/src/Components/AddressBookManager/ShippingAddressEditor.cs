/*
 * A form that creates or edits one shipping address. UpdateView fills the fields from its Model,
 * sends the stored place through ShippingAddressDropdownView to reselect the region, and rewires
 * the delete, save and close buttons. While the form is visible, the clipboard is polled every
 * second by a looping DOTween sequence and also checked on app resume. Clipboard text that
 * ShippingAddressMatcher turns into a place triggers a confirmation and then AutoFillAddress.
 * ChangeCallBack trims the region text from the detail field as the dropdown view uses it up, and
 * OnSave rebuilds the place as region text plus detail text.
 */
using DG.Tweening;
using System;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.AddressBookManager
{
    public class ShippingAddressEditor : ModelingView<ShippingAddressEditor.Model>
    {
        [SerializeField]
        private Text title;
        [SerializeField]
        private InputField nameInputField;
        [SerializeField]
        private InputField phoneNumberInputField;
        [SerializeField]
        private InputField placeInputField;
        [SerializeField]
        private Toggle isDefaultToggle;
        [SerializeField]
        private Button deleteButton;
        [SerializeField]
        private Button saveButton;
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private Text invalidInputTip;
        [SerializeField]
        private UIAnimation.UIAnimationInOutPlaylist invalidInputTipUIAnim;
        [SerializeField]
        private string addNewAddressTitle = "新建收货地址";
        [SerializeField]
        private string editAddressTitle = "编辑收货地址";
        [SerializeField]
        private Text saveButtonText;
        [SerializeField]
        private string saveAddressTitle = "保存";
        [SerializeField]
        private string useAddressDirectlyTitle = "保存并使用";
        [SerializeField]
        private GameObject defaultSetting;   // 已是默认地址时，隐藏默认的开关
        [SerializeField]
        private ShippingAddressDropdownView addressDropdownView;

        /// <summary>
        /// Last clipboard text already offered, so the same text does not prompt again.
        /// </summary>
        private string _cbAddress;  // 剪切板上的字符缓存
        /// <summary>
        /// True while the confirmation box is open, which stops the clipboard poll from stacking
        /// prompts.
        /// </summary>
        private bool _copying;  // 是否经过询问中

        private CompositeDisposable _disposables = new CompositeDisposable();

        [Serializable]
        public class Model
        {
            public bool isShow;
            public bool isAddNewAddress = false;
            public bool isUseAddressDirectly = false;
            public ShippingAddress address;
            public bool isDefaultAddress;
            public bool hideDeleteButton;

            public Action<ShippingAddress> OnDelete;
            public Action<ShippingAddress, bool> OnSave;
            public Action OnClose;
        }

        private void Start()
        {
            // Resuming the app checks the clipboard at once. The subscription is released in
            // OnDestroy.
            App.Topics.Subscribe<Topic.AppResumeTopic>(CheckClipBoard).AddTo(_disposables);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Stops the looping clipboard sequence that was tagged with this component as its id.
            DOTween.Kill(this);
            _disposables.Dispose();
            _disposables = null;
        }
        public override async Task UpdateView(Model model)
        {
            gameObject.SetActive(model.isShow);
            // Clearing the cached text lets the same clipboard content be offered again the next
            // time the form opens.
            if (!model.isShow) { _cbAddress = null; return; }

            invalidInputTipUIAnim.PlayOut();

            #region Update Title
            // Null for a new address, so the dropdown matching returns early. For an edit, the
            // stored place is split back into dropdown selections.
            string isReverseAddress;
            if (model.isAddNewAddress)
            {
                title.text = addNewAddressTitle;
                nameInputField.text = string.Empty;
                phoneNumberInputField.text = string.Empty;
                placeInputField.text = string.Empty;
                isDefaultToggle.isOn = false;
                isReverseAddress = null;
            }
            else
            {
                title.text = editAddressTitle;
                nameInputField.text = model.address.name;
                phoneNumberInputField.text = model.address.phoneNumber;
                // The detail field is filled before the dropdown update, so ChangeCallBack can cut
                // the matched region prefix off it.
                placeInputField.text = model.address.place;
                isDefaultToggle.isOn = model.isDefaultAddress;
                isReverseAddress = model.address.place;
            }
            #endregion

            #region UpdateDropdowns
            await addressDropdownView.UpdateView(new ShippingAddressDropdownView.Model
            {
                address = isReverseAddress,
                ChangeCallBack = ChangeCallBack
            });
            #endregion
            deleteButton.gameObject.SetActive(!model.hideDeleteButton);
            // 点击“删除按钮”的事件，删除按钮
            deleteButton.onClick.RemoveAllListeners();
            deleteButton.onClick.AddListener(()=> 
            { 
                model.OnDelete.Invoke(model.address);
            });

            // The default switch is hidden when the address is already the default.
            defaultSetting.SetActive(!model.isDefaultAddress);

            saveButtonText.text = model.isUseAddressDirectly ? useAddressDirectlyTitle : saveAddressTitle;
            // 点击“保存按钮”的事件，保存地址
            saveButton.onClick.RemoveAllListeners();
            saveButton.onClick.AddListener(()=> 
            {
                OnSave(model);
            });

            closeButton.onClick.RemoveAllListeners();
            closeButton.onClick.AddListener(()=> 
            { 
                model.OnClose.Invoke();
            });

            // “输入框”的事件，输入框变化时的响应
            SetInputFieldsEventHandle();

            DOTween.Kill(this);
            // Runs CheckClipBoard, waits 1 second and repeats forever. Killing by id first ensures
            // only one such loop exists.
            DOTween.Sequence().AppendCallback(CheckClipBoard).AppendInterval(1f).SetLoops(-1).SetId(this);
        }

        private void CheckClipBoard()
        {
            // Nothing is done while the form is inactive or a prompt is already open.
            if (!gameObject.activeInHierarchy || _copying) return;
            var cb = SystemAPI.getClipBoard();
            if (!string.IsNullOrEmpty(cb) && !cb.Equals(_cbAddress))
            {
                var address = ShippingAddressMatcher.TryMatchAddress(cb);
                // A prompt is offered only when the matcher found a place.
                if (!string.IsNullOrEmpty(address.place))
                {
                    _copying = true;
                    ConfirmationBox.ShowMessage("是否将剪切板中的地址信息自动进行填充？", async (bool yes, object obj) =>
                    {
                        if (yes)
                        {
                            await AutoFillAddress(address);
                        }

                        // The text is remembered whether the answer is yes or no, so the same
                        // clipboard content is not asked about again.
                        _cbAddress = cb;
                        _copying = false;

                    }, ConfirmationBoxButtons.YesClose, "好的", "不了", null, true, ButtonLayoutType.OKButtonOnRight);
                }
            }
        }

        /// <summary>
        /// Fills name, phone and detail, then re-runs dropdown matching on the parsed place. That
        /// match resets the region dropdowns and trims the detail field through ChangeCallBack.
        /// </summary>
        private async Task AutoFillAddress(ShippingAddress address)
        {
            nameInputField.text = address.name;
            phoneNumberInputField.text = address.phoneNumber;
            placeInputField.text = address.place;
            await addressDropdownView.UpdateView(new ShippingAddressDropdownView.Model()
            {
                address = address.place,
                ChangeCallBack = ChangeCallBack
            });
        }

        /// <summary>
        /// The field must still begin with the consumed region text and be at least that long.
        /// Otherwise Substring throws ArgumentOutOfRangeException.
        /// </summary>
        private void ChangeCallBack(int shorter)
        {
            placeInputField.text = placeInputField.text.Substring(shorter);
        }

        /// <summary>
        /// Any edit to these three fields hides the invalid-input tip.
        /// </summary>
        private void SetInputFieldsEventHandle()
        {
            InputField[] inputFields = { nameInputField, phoneNumberInputField, placeInputField };
            foreach (var inputField in inputFields)
            {
                inputField.onValueChanged.RemoveAllListeners();
                inputField.onValueChanged.AddListener(OnValueChanged);
            }
        }

        private void OnValueChanged(string text)
        {
            invalidInputTipUIAnim.PlayOut();
        }

        /// <summary>
        /// Checks run in order and the first failure sets the tip text. The phone check only counts
        /// characters, so any 11-character string passes.
        /// </summary>
        private bool ValidateInput()
        {
            if (nameInputField.text.Equals(string.Empty))
            {
                invalidInputTip.text = "收货人不能为空！";
                return false;
            }

            if (phoneNumberInputField.text.Equals(string.Empty))
            {
                invalidInputTip.text = "手机号码不能为空！";
                return false;
            }

            if (phoneNumberInputField.text.Length != 11)
            {
                invalidInputTip.text = "手机号码必须为11位！";
                return false;
            }

            if (placeInputField.text.Equals(string.Empty))
            {
                invalidInputTip.text = "详细地址不能为空！";
                return false;
            }

            if (!addressDropdownView.CheckValid())
            {
                invalidInputTip.text = "请选择省、市、区！";
                return false;
            }

            return true;
        }

        private void OnSave(Model model)
        {
            if (ValidateInput())
            {
                invalidInputTipUIAnim.PlayOut();

                // An edit changes the caller's ShippingAddress object in place; a new address gets
                // a fresh object.
                var addr = model.isAddNewAddress ? new ShippingAddress() : model.address;
                addr.name = nameInputField.text;
                addr.phoneNumber = phoneNumberInputField.text;
                // The stored place is the dropdown region text followed by the detail text, which
                // is the form that UpdateView later matches back into the dropdowns.
                addr.place = addressDropdownView.GetAddress() + placeInputField.text;

                model.OnSave.Invoke(addr, isDefaultToggle.isOn);
            }
            else
            {
                // A failed check shows the tip that ValidateInput just set.
                invalidInputTipUIAnim.PlayIn();
            }
        }
    }
}
