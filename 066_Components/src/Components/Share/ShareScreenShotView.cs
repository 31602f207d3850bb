/*
 * Shows a captured texture fitted to the root's height with its aspect ratio kept, behind a white
 * border slightly larger than the image, and binds the cancel button to the model.
 */
using System;
using Components.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.Share
{
    public class ShareScreenShotView : ModelingViewInTime<ShareScreenShotView.Model>
    {
        [SerializeField] private FlagView _btnCancel;
        [SerializeField] private RawImage _screenShot;
        [SerializeField] private RectTransform _whiteBorder;
        [SerializeField] private RectTransform _screenShotRoot;

        [Serializable]
        public class Model
        {
            public bool isShow;
            public Texture screenShot;
            public float whiteBorderPixels;
            public Action onCancel;
        }
        
        #region [调试面板]
        
        [SerializeField] [Header("测试")]
        private Model _testModel;

        /// <summary>
        /// A hidden model returns early, so the listener and texture keep their previous values.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            if (!model.isShow)
            {
                return;
            }

            // The model's onCancel is required: the listener invokes it without a null check.
            _btnCancel.SetSingleListener(() => model.onCancel.Invoke());
            _screenShot.texture = model.screenShot;
            var texture = model.screenShot;
            // Example: a 1920x1080 texture in a root 600 units high gives a size of about (1066.7,
            // 600). With whiteBorderPixels set to 6, the border is about (1072.7, 606).
            var proportion = texture.width / (float) texture.height;
            var rect = _screenShotRoot.rect;
            var size = new Vector2(rect.height * proportion, rect.height);
            _screenShot.rectTransform.sizeDelta = size;
            _whiteBorder.sizeDelta = new Vector2(size.x + model.whiteBorderPixels, size.y + model.whiteBorderPixels);
        }
        /// <summary>
        /// Inspector test that fills onCancel with a log call and applies the serialized test
        /// model.
        /// </summary>
        [Cheers.ClickMe("运行")]
        private void Run()
        {
            _testModel.onCancel = () => { Debug.Log("关闭"); };
            UpdateModel(_testModel);
        }
        
        #endregion
    }
}
