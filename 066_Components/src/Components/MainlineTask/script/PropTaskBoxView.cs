/*
 * Shows the mainline task container as columns of three rows, three columns per page. UpdateView
 * takes the view model and updates visibility, running a sink-scale-rise tween when visibility
 * changes. While shown it refreshes the columns and page buttons, switches the box close-up
 * cameras, and sets the container click area again after a deferred wait. Column objects are kept
 * in _boxCols and reused, never destroyed. Selecting a task plays a sound, switches to the close
 * camera, flies the task view to the selected root and only then calls the model's callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.Audio;
using Components.Cam;
using Components.AnimationTool;
using Components.EditorExtension;
using Components.TopicApp.PropTaskApp;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using ViewComponents.Async;

namespace Components.MainlineTask.script
{
    public class PropTaskBoxView : ModelingView<PropTaskContainerViewModel>
    {
        [Header("相关镜头基准")]
        [SerializeField] private Transform cameramanRoot;
        [SerializeField] private AudioClip audioCamera;

        [Header("盒子配置")]
        [SerializeField] private FlagView vContainerClickArea;
        [SerializeField] private Transform trFloor;
        [SerializeField] private Transform trBox;
        [SerializeField] private float yUpDown = -0.1f;
        [ShowAs("动画时长，秒")]
        [SerializeField] private float tUpDownSeconds=1;
        [ShowAs("下降结束，0～1")]
        [SerializeField] private float t1 = 0.3f;
        [ShowAs("缩放结束，0～1")]
        [SerializeField] private float t2 = 0.7f;

        [Header("任务配置")]
        [SerializeField] private PropTaskView taskPrefab;
        [SerializeField] private Vector3 taskInterval;
        [SerializeField] private Vector3 taskEulerAngles;

        [Header("列配置")]
        [SerializeField] private PropTaskBoxCol boxColPrefab;
        [SerializeField] private Transform boxColRoot;

        [Header("翻页配置")]
        [SerializeField] private FlagView vLast;
        [SerializeField] private FlagView vNext;

        [Header("选中配置")]
        [SerializeField] private Transform selectedRoot;
        [SerializeField] private float selectFlySeconds;
        [SerializeField] private AudioClip audioSelect;

        PropTaskContainerViewModel _model;
        readonly List<PropTaskBoxCol> _boxCols = new List<PropTaskBoxCol>();
        // 当前列数
        int _currentColCount;
        // 当前列索引在首位
        int _currentColIdxAsFirst;
        // 行数 恒定3
        const int MaxRowCount = 3;
        // 列数 恒定3
        private const int MaxColCount = 3;

        public override Task UpdateView(PropTaskContainerViewModel model)
        {
            bool isShow = model.IsShow;
            // The animation runs only when visibility actually changes and a floor is assigned;
            // before the first model, the view counts as hidden. For example, a first call with
            // IsShow true takes the animation path.
            bool isToPlayVisible = (_model?.IsShow ?? false) != isShow && trFloor != null;

            _model = model;

            // When animating, activation is left to the tween: it activates the object on its
            // first update and sets the final state in onKill.
            if (!isToPlayVisible) {
                gameObject.SetActive(isShow);
            }
            // 是显示时更新
            if (isShow) {
                RefreshTaskViews(model);
                RefreshPageButton(model);
            }
            // _model was just replaced, so this reads the new model's flag.
            bool isNeedCloseUp = _model.IsNeedCloseupToContainer;
            CameraManager cameraManager = CameraManager.FindInstance;
            // 相机切换为任务近景
            if (isNeedCloseUp) {
                SetCamera(true, _model.SelectedPropTask != null);
            }
            // 当前为任务近景相机时进行监控
            else {
                // Outside close-up mode, if either box preset is the current camera, both are
                // released in turn: the close one first, then the near one.
                CameraPresetType currentCameraType = cameraManager.CurrentCameraPreset.type;
                switch (currentCameraType) {
                    // 绑定相机为选中任务相机
                    case CameraPresetType.MainlineTaskBoxClose:
                    case CameraPresetType.MainlineTaskBoxNear:
                        // 先关
                        SetCamera(false, true);
                        // 再开
                        SetCamera(false);
                        // 播放摄影师声
                        App.audioPlayer.PlayOneShot(audioCamera);
                        break;
                }
            }

            // 播放进出场动画
            if (isToPlayVisible) {
                // The tween starts after the refresh, so the content it reveals is already up to
                // date.
                PlayUpDownAnim(isShow);
            }

            // 可以点击
            DelayToSetClick();
            // All work here is synchronous or fire-and-forget, so callers never wait for the
            // tween, the camera move or the click setup.
            return Task.CompletedTask;
        }

        /// <summary>
        /// 设置相关相机
        /// </summary>
        /// <param name="isShow"></param>
        /// <param name="isCloseupCamera"></param>
        void SetCamera(bool isShow, bool isCloseupCamera = false) {
            CameraManager cameraManager = CameraManager.FindInstance;
            // 类型
            CameraPresetType type = isCloseupCamera
                ? CameraPresetType.MainlineTaskBoxClose
                : CameraPresetType.MainlineTaskBoxNear;

            // true selects MainlineTaskBoxClose and false selects MainlineTaskBoxNear; the sound
            // plays only when Require or Dispose returns true.
            CameraPreset key = new CameraPreset(type, 0);
            IPriorityCamera camera = cameraManager.CameraIdHub.GetCamera(key);
            // 先配置
            if (isShow) {
                var _ = cameraManager.CameraIdHub.TryGetValue(key, out CameraPresets.Item item);
                item.cameraman.position = cameramanRoot.position;
                item.cameraman.rotation = cameramanRoot.rotation;
            }
            // 激活
            if (isShow ? cameraManager.Require(camera) : cameraManager.Dispose(camera)) {
                // 播放摄影师声
                App.audioPlayer.PlayOneShot(audioCamera);
            }
        }

        /// <summary>
        /// Awaits WaitForSeconds(0) before reading _model, so the click area reflects whichever
        /// model is current after the wait. canClick is captured, so the listener does nothing
        /// while the area is shown as unclickable.
        /// </summary>
        async void DelayToSetClick() {
            await new WaitForSeconds(0);

            bool canClick = !_model.IsNeedCloseupToContainer && _model.OnClickContainer != null;
            vContainerClickArea.Show(canClick).SetSingleListener(() => {
                if (!canClick) {
                    return;
                }

                App.audioPlayer.PlayOneShot(audioSelect);
                _model.OnClickContainer();
            });
        }

        /// <summary> 停靠 </summary>
        void PlayUpDownAnim(bool toShow) {
            // Killing the previous tween runs its onKill, which puts the transforms back to rest.
            // That is why the raw positions are read only after this line.
            DOTween.Kill(this);

            Transform trThis = trBox;
            Vector3 boxRaw = trThis.localPosition;
            Vector3 floorRaw = trFloor.localPosition;

            Vector3 floorStart = floorRaw;
            Vector3 boxStart = boxRaw;
            // Scale runs from 0 to 1 when showing and from 1 to 0 when hiding.
            int scaleStart = toShow ? 0 : 1;
            int scaleDelta = toShow ? 1 : -1;

            // 复位初始值
            trFloor.localPosition = floorStart;
            trThis.localPosition = boxStart;
            trThis.localScale = scaleStart * Vector3.one;

            // t runs from 0 to 1 over tUpDownSeconds in three phases: sink until t1, scale until
            // t2, rise after that. This needs 0 < t1 < t2 < 1 to avoid dividing by zero. With the
            // defaults (yUpDown -0.1, t1 0.3, t2 0.7): t=0.15 gives a 0.05 drop, t=0.5 gives
            // scaleT 0.5, and t=0.85 gives a 0.05 drop again.
            DOTween.To((t) => {
                    if (t <= t1) {
                        // 下沉
                        Vector3 delta = yUpDown * t / t1 * Vector3.up;
                        trFloor.localPosition = floorStart + delta;
                        trThis.localPosition = boxStart + delta;
                    }
                    else if (t <= t2) {
                        // 缩放
                        float scaleT = (t - t1) / (t2 - t1);
                        trThis.localScale = (scaleStart + scaleDelta * scaleT) * Vector3.one;
                    }
                    else {
                        // 上浮
                        Vector3 delta = yUpDown * (1 - (t - t2) / (1 - t2)) * Vector3.up;
                        trFloor.localPosition = floorStart + delta;
                        trThis.localPosition = boxStart + delta;
                        trThis.localScale = (scaleStart + scaleDelta) * Vector3.one;
                    }

                    // On show the object was left inactive by UpdateView, so the first tween
                    // update makes it visible.
                    if (!gameObject.activeSelf)
                        gameObject.SetActive(true);
                }, 0, 1, tUpDownSeconds).SetId(this)
                .onKill = () => {
                    trFloor.localPosition = floorRaw;
                    trThis.localPosition = boxRaw;
                    trThis.localScale = Vector3.one;
                    gameObject.SetActive(toShow);
                };
        }

        /// <summary>
        /// Pages move three columns at a time. With 8 columns, Next goes from first index 0 to
        /// min(5, 3)=3 and then to min(5, 6)=5, so the last page shows columns 5–7. Last from 5
        /// goes to max(0, 2)=2. Each click re-runs UpdateView with the model captured here.
        /// </summary>
        void RefreshPageButton(PropTaskContainerViewModel model) {
            // 左翻页
            vLast.Show(_currentColIdxAsFirst > 0).SetSingleListener(() => {
                _currentColIdxAsFirst = Mathf.Max(0, _currentColIdxAsFirst - MaxColCount);
                UpdateView(model);
            });
            // 右翻页
            vNext.Show(_currentColIdxAsFirst < _currentColCount - MaxColCount).SetSingleListener(() => {
                _currentColIdxAsFirst = Mathf.Min(_currentColCount - MaxColCount, _currentColIdxAsFirst + MaxColCount);
                UpdateView(model);
            });
        }

        /// <summary>
        /// Tasks fill columns top to bottom: task i sits in column i/3, row i%3. For example, 7
        /// tasks give ceil(7/3)=3 columns, with task 6 in column 2 row 0 and rows 1–2 empty.
        /// </summary>
        void RefreshTaskViews(PropTaskContainerViewModel model) {
            PropTask[] rawTasks = model.MainTasks;
            // 总任务列数
            int totalColCount = (int)Math.Ceiling(rawTasks.Length / (float)MaxColCount);
            // 开始刷新
            _currentColCount = totalColCount;
            // 当前列数索引是否越界
            if (_currentColIdxAsFirst > _currentColCount - MaxColCount) {
                // A first index past the last full page resets to page one. With fewer than three
                // columns the limit is negative, so the index always ends up at 0.
                _currentColIdxAsFirst = 0;
            }
            // 遍历创建列预制体
            for (int colIdx = 0; colIdx < totalColCount; colIdx++) {
                PropTaskBoxCol boxCol = GetOrCreateBoxCol(colIdx);

                // Only columns inside the current three-column window are shown and positioned;
                // the rest are hidden but kept for reuse.
                bool isShow = _currentColIdxAsFirst <= colIdx && colIdx < _currentColIdxAsFirst + MaxColCount;
                boxCol.BoxColRoot.gameObject.SetActive(isShow);
                if (!isShow) {
                    continue;
                }

                // setPosition
                SetPosition(boxCol, colIdx);

                // 刷新任务
                for (int rowIdx = 0; rowIdx < MaxRowCount; rowIdx++) {
                    int taskIdx = colIdx * MaxRowCount + rowIdx;
                    var rawTask = taskIdx < rawTasks.Length ? rawTasks[taskIdx] : null;
                    PropTaskView taskView = boxCol.RefreshTaskView(rowIdx, rawTask, OnSelectTask);
                    // 是当前选中
                    if (model.SelectedPropTask?.IsSameEntity(rawTask) ?? false) {
                        MoveToSelectArea(taskView, false);
                        taskView.SetInteracted(model.ShowUseEffect);
                    }
                    // 非选中
                    else {
                        SetPosition(taskView, rowIdx);
                        taskView.SetInteracted(false);
                    }
                }
            }
            // 不足三列时创建空白列
            int totalCol=Mathf.Max(MaxColCount, totalColCount);
            for (int diEmptyColIdx = totalColCount; diEmptyColIdx < totalCol; diEmptyColIdx++) {
                PropTaskBoxCol boxCol = GetOrCreateBoxCol(diEmptyColIdx);
                SetPosition(boxCol, diEmptyColIdx);

                boxCol.BoxColRoot.gameObject.SetActive(true);
                for (int rowIdx = 0; rowIdx < MaxRowCount; rowIdx++) {
                    boxCol.RefreshTaskView(rowIdx, null, OnSelectTask);
                }
            }

            // 隐藏剩余的
            for (int colIdx = totalCol; colIdx < _boxCols.Count; colIdx++) {
                _boxCols[colIdx].BoxColRoot.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Columns are requested in increasing index order, so a missing index is always the next
        /// one and Add keeps list index equal to column index.
        /// </summary>
        PropTaskBoxCol GetOrCreateBoxCol(int colIndex) {
            PropTaskBoxCol boxCol = null;
            if (colIndex < _boxCols.Count) {
                boxCol = _boxCols[colIndex];
            }
            else {
                boxCol = Instantiate(boxColPrefab, boxColRoot);
                boxCol.Init(MaxRowCount, taskPrefab);
                _boxCols.Add(boxCol);
            }
            return boxCol;
        }

        /// <summary>
        /// The offset from the first visible column is clamped to [-1, 3] and shifted by -1.
        /// Offsets 0, 1 and 2 thus give -1, 0 and +1 multiples of taskInterval.x along
        /// Vector3.left, centring the page on its middle column.
        /// </summary>
        void SetPosition(PropTaskBoxCol propTaskBoxCol, int colIndex) {
            int coltIdxCounted = Mathf.Clamp(colIndex - _currentColIdxAsFirst, -1, MaxRowCount);
            Vector3 localPosition = (-1 + coltIdxCounted) * taskInterval.x * Vector3.left;
            propTaskBoxCol.BoxColRoot.localPosition = localPosition;
        }

        /// <summary>
        /// 设置任务物体的本地位置
        /// </summary>
        /// <param name="taskView"></param>
        /// <param name="rowIdx"></param>
        void SetPosition(PropTaskView taskView, int rowIdx) {
            // 行相对于中线的偏移量
            float rowOffsetReleative = -1 + rowIdx;
            float rowOffsetAtWorld = 0.5f;
            Vector3 localPosition = new Vector3(0,
                rowOffsetAtWorld * taskInterval.y,
                rowOffsetReleative * taskInterval.z
            );
            Transform trPropTask = taskView.transform;
            trPropTask.localPosition = localPosition;
            trPropTask.localEulerAngles = taskEulerAngles;
        }

        /// <summary>
        /// A duration of 0 places the view at once, which refresh uses; a click uses
        /// selectFlySeconds.
        /// </summary>
        void MoveToSelectArea(PropTaskView taskView, bool withAnim) {
            taskView.SetSelected(true);
            new TransformAnimationConfig().MoveToDynamicTransform(taskView.transform, selectedRoot, withAnim ? selectFlySeconds : 0);
        }

        /// <summary>
        /// Without a task callback, a click on any task view acts as a click on the container.
        /// Otherwise the callback fires only after the fly time has passed, reading _model at that
        /// point.
        /// </summary>
        async void OnSelectTask(PropTaskView taskView) {
            // 没有任务则检查是否为点击容器
            if (_model.OnClickMainTask == null) {
                if (_model.OnClickContainer != null) {
                    App.audioPlayer.PlayOneShot(audioSelect);
                    _model.OnClickContainer();
                }
                return;
            }

            App.audioPlayer.PlayOneShot(audioSelect);

            SetCamera(true, true);

            MoveToSelectArea(taskView, true);

            await new WaitForSeconds(selectFlySeconds);

            // 选中回调
            _model.OnClickMainTask(taskView.Task);
        }
    }
}
