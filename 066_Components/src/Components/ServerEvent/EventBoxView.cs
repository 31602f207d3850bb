/*
 * Event inbox panel. The entry button is shown only while the data source returns items, and
 * UpdateView also opens the panel at once. ShowEvents gives each row remove and replay delegates
 * that call the model's callbacks with the row's ItemKey. After 0.25 seconds, matching the row's
 * fade, they drop the row from a local list and either hide the panel or refresh the scroll list.
 * The clear button removes every listed key and hides the panel. Start builds the scroll list once
 * and leaves the panel hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.UI;
using GameBase.EngineImport;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace Components.ServerEvent
{
    public class EventBoxView : ModelingView<EventBoxView.Model>
    {
        /// <summary>
        /// Passed with constraintByCel into TrickScrollList.Init when the list is built.
        /// </summary>
        [SerializeField]
        private int maxShowCount = 8;

        [SerializeField]
        private int constraintByCel = 2;

        [SerializeField]
        private Button btnShowEvents;
        [SerializeField]
        private Button btnClose;
        [SerializeField]
        private Button btnCloseBg;
        [SerializeField]
        private Button btnClear;

        [SerializeField]
        private EventBoxItemView itemPrefab;

        [SerializeField]
        private GameObject mainViewRoot;

        [SerializeField]
        private ScrollRect listRoot;

        [SerializeField]
        private Vector2 cellSize;

        private TrickScrollList<EventBoxItemView, EventBoxItemViewModel> eventList;

        void Start()
        {
            InitView();
        }

        public override Task UpdateView(Model model)
        {
            // The data delegate is called again for each use, so a click on the entry button loads
            // a fresh list rather than the one shown here.
            if (model.GetDataDelegate().Any())
            {
                btnShowEvents.gameObject.SetActive(true);
                btnShowEvents.onClick.SetListener( ()=>
                {
                    ShowEvents( model,model.GetDataDelegate().ToList());
                    model.OnClickEntry();
                });
                ShowEvents(model,model.GetDataDelegate().ToList());
            }
            else
            {
                btnShowEvents.gameObject.SetActive(false);
            }
            return Task.CompletedTask;
        }

        private void ShowEvents(Model model,List<EventBoxItemViewModel> data)
        {
            // The delegates set here replace any on the items, and their closures share this data
            // list, which later removals shrink.
            data.ForEach(item =>
            {
                item.RemoveDelegate = () =>
                {
                    model.RemoveDelegate(item.ItemKey);
                    // 0.25 seconds matches the fade in EventBoxItemView.PlayRemoveAnim, so the
                    // list is rebuilt only after the row has faded out.
                    StartCoroutine(PureCoroutine.Delay(() =>
                    {
                        data.Remove(item);
                        if (data.Count == 0)
                        {
                            HideMainView();
                        }
                        else
                        {
                            eventList.RefreshData(data, false);
                        }
                    }, 0.25f));
                };

                item.ReplayDelegate = () =>
                {
                    // A replayed event is also removed, so it leaves the inbox in the same way as
                    // a plain removal.
                    model.ReplayDelegate(item.ItemKey);
                    model.RemoveDelegate(item.ItemKey);
                    StartCoroutine(PureCoroutine.Delay(() =>
                    {
                        data.Remove(item);
                        if (data.Count == 0)
                        {
                            HideMainView();
                        }
                        else
                        {
                            eventList.RefreshData(data, false);
                        }
                    },0.25f));
                };
            });
            eventList.Reset();
            eventList.RefreshData(data, true);
            // Clear removes whatever is in the list at click time and closes the panel right away,
            // without waiting for any fade.
            btnClear.onClick.SetListener( ()=>
            {
                data.ForEach(d =>
                {
                    model.RemoveDelegate(d.ItemKey);
                });
                HideMainView();
            });
            mainViewRoot.SetActive(true);
        }

        private void InitEventList()
        {
            // The guard makes sure the scroll list is created and initialised only once.
            if (eventList == null)
            {
                eventList = new TrickScrollList<EventBoxItemView, EventBoxItemViewModel>();
                eventList.Init(
                    listRoot,
                    () => Instantiate(itemPrefab),
                    (view, model, i) => { view.Refresh(model); },
                    cellSize,
                    null,
                    maxShowCount,
                    constraintByCel);
            }
        }

        private void InitView()
        {
            InitEventList();
            btnClose.onClick.SetListener( HideMainView);
            btnCloseBg.onClick.SetListener( HideMainView);
            btnShowEvents.gameObject.SetActive(false);
            HideMainView();
        }

        private void HideMainView()
        {
            mainViewRoot.SetActive(false);
        }

        public class Model
        {
            /// <summary>
            /// Called fresh each time the view needs the rows; an empty result hides the entry
            /// button.
            /// </summary>
            public Func<IEnumerable<EventBoxItemViewModel>> GetDataDelegate;
            public Action<int> RemoveDelegate;
            public Action<int> ReplayDelegate;
            public Action OnClickEntry;
        }
    }
}
