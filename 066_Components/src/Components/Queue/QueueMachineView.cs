/*
 * Shows one queue-machine button whose text and visibility follow a status. Init picks a text
 * table for the room type and stores the click callback. RefreshModel then caches the model's
 * status and id, shows or hides the machine, fills the texts from the table row for that status,
 * and reports the status to the parent QuickQueueLayer. Init must run before RefreshModel and
 * before any click, since both use the table and callback it sets.
 */
using UnityEngine;
using System;
using Common;
using Generic;
using UnityEngine.UI;
using Components.Attributes;

namespace Components.Queue
{
    [ExecuteInEditMode]
    public class QueueMachineView : MonoBehaviour
    {
        [SerializeField] private GameObject goRoot;

        [AllowNone, SerializeField] private JumpingSprites jumpingSprites;

        [SerializeField] private Color cHightlight;

        [AllowNone, SerializeField] private Text txtHelp;
        [SerializeField] private Button btnAct;
        [SerializeField] private Text txtAct;

        [SerializeField] private GameObject disableOverlay;

        public string id { get; private set; }
        public Status Status => status;

        /// <summary>
        /// Setting this to false also shows disableOverlay when one is assigned, so the overlay
        /// mirrors the button state.
        /// </summary>
        public bool interactable
        {
            get { return btnAct.interactable; }
            set
            {
                btnAct.interactable = value;
                if (disableOverlay != null)
                {
                    disableOverlay.SetActive(!value);   
                }
            }
        }
        /// <summary>
        /// The parent is looked up each time this is read, so reparenting is picked up. It is null
        /// when there is no parent or the parent has no QuickQueueLayer.
        /// </summary>
        public QuickQueueLayer Layer
        {
            get
            {
                if (transform.parent == null)
                {
                    return null;
                }

                var ret = transform.parent.GetComponent<QuickQueueLayer>();
                
                if (ret != null)
                {
                    LogLayout("find layer by accessing parent: {0}", ret.name);
                }
                else
                {
                    LogLayout("<color=red>Parent layer not found</color>");
                }

                return ret;
            }
        }

        private RoomType roomType; //房间类型
        private Action<Status, QueueMachineView> OnClick; //点击状态机时的回调

        string[][] texts;
        
        // 由于在刷新UI时无法保证当前最新状态机状态，需要缓存来记录状态
        private Status status = Status.Hide;//当前状态机状态

        private void Awake()
        {
        }

        private void Start()
        {
            // The lambda reads the status field at click time, so the callback gets the status
            // from the latest RefreshModel, not the one at Start.
            btnAct.onClick.AddListener(() => OnClick(status, this));
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }
        

        public void Init(RoomType roomType, Action<Status, QueueMachineView> onClick)
        {
            this.roomType = roomType;
            OnClick = onClick;
            status = Status.Hide;

            // This is read once here, so the NORMAL texts reflect the room type entered at Init
            // time.
            var currEnterRoomType = AppController.Instance.EnterRoomType;

            switch (roomType)
            {
                case RoomType.NORMAL:
                    // Rows are indexed by (int)Status, and each row holds a button template and a
                    // help template; a null row leaves both texts unchanged.
                    texts = new[]
                    {
                        null,
                        new[]
                        {
                            currEnterRoomType == RoomType.SPEED_MODE ? "退出极速倍场" : "自由竞技",
                            "排队去{0}",
                        },
                        new[]
                        {
                            currEnterRoomType == RoomType.SPEED_MODE ? "取消退出" : "取消排队", 
                            "您正在{0}排队",
                        },
                        null,
                    };
                    break;

                case RoomType.SPEED_MODE:
                    texts = new[]
                    {
                        null,
                        new[]{"进入极速倍场",""},
                        new[]{"取消进入",""},
                        new[]{"正在升档",""},
                    };
                    break;
            }
        }

        /// <summary>
        /// Both branches hide jumpingSprites and hide the machine again for a Hide status;
        /// otherwise it stays shown from the first ToggleMachine call. The method always returns 0.
        /// </summary>
        public float RefreshModel(Model m)
        {
            ToggleMachine(true);

            // 快速匹配队列UI变动
            btnAct.gameObject.SetActive(true); 
            
            if (roomType == RoomType.SPEED_MODE)
            {
                if (jumpingSprites != null)
                {
                    jumpingSprites.gameObject.SetActive(false);   
                }

                if (m.status == Status.Hide)
                {
                    ToggleMachine(false);
                }
            }
            else
            {
                if (jumpingSprites != null)
                {
                    jumpingSprites.gameObject.SetActive(false);
                }

                if (m.status == Status.Hide)
                {
                    ToggleMachine(false);
                }
            }

            status = m.status; //更新状态

            id = m.id;

            // This uses the status just stored, so the row matches the model. For example,
            // SPEED_MODE rows have an empty help template, so txtHelp is set to an empty string.
            RefreshTexts(texts[(int)status],m);
            
            if (Layer != null)
            {
                Layer.OnMachineStatusChanged(status, this);
            }

            return 0f;
        }

        private void RefreshTexts(string[] txts, Model m)
        {
            if (txts != null)
            {
                //更新按钮文本
                if (txts[0] is { } buttonText && txtAct != null)
                {
                    // Only a {0} placeholder is filled, with the model id; templates without one
                    // are shown as written.
                    txtAct.text = string.Format(buttonText, m.id);
                }

                //更新排队人数提示文本
                if (txts[1] is { } helpText && txtHelp != null)
                {
                    // The arguments are dest, queue count and online count in that order, each
                    // wrapped in the highlight colour. The Init templates use only {0}, the
                    // destination.
                    txtHelp.text = string.Format(helpText, 
                        UIUtils.WrapColor(m.dest, cHightlight), 
                        UIUtils.WrapColor(m.queueNum.ToString(), cHightlight), 
                        UIUtils.WrapColor(m.onlineNum.ToString(), cHightlight));
                }
            }
        }

        private void ToggleMachine(bool isOn)
        {
            gameObject.SetActive(isOn);

            // The button stays interactable when no machine is active in QuickQueueMenu or when
            // this is the active one; otherwise it is disabled and the overlay is shown.
            interactable = QuickQueueMenu.ActiveQueueMachine == null || this == QuickQueueMenu.ActiveQueueMachine;

            // The parent layout is rebuilt right away so its sizes reflect the new active state
            // before the layer is marked dirty.
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform.parent as RectTransform);
            LogLayout("is {0}", isOn? UIUtils.WrapColor("on",Color.green) : UIUtils.WrapColor("off",Color.red));
            //request relocate
            var layer = Layer;
            if (layer != null)
            {
                LogLayout("request to update layer {0}...", layer.name);
                layer.SetLayoutDirty(true);
            }
        }

        private void LogLayout(string format, params object[] args)
        {
        }
    }
}
