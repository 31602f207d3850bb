/*
 * Places a 3D text label at a per-item-type anchor. On the first shown update the serialized list
 * is turned into a type-to-transform map, and later updates look the target up in that map, set
 * the text and copy the anchor's rotation and world position. A hidden model deactivates the
 * label.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.StoredItem;
using UnityEngine;

namespace Components.RewardPreview
{
    public class PreviewIndicatorView : Components.ModelingViewInTime<PreviewIndicatorView.Model>
    {
        [SerializeField] private TextMesh _text3D;
        [SerializeField] private List<PosInfo> _targetPosInfo;

        /// <summary>
        /// Built lazily from _targetPosInfo; a type listed twice makes Add throw while building it.
        /// </summary>
        private Dictionary<StoredItemType, Transform> _targetDic;

        private void Awake()
        {
        }

        /// <summary>
        /// timeTaken is left untouched, so this update reports no time of its own.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (!model.isShow)
            {
                gameObject.SetActive(false);
                return;
            }

            if (_targetDic == null)
            {
                _targetDic = new Dictionary<StoredItemType, Transform>();
                _targetPosInfo.ForEach(info =>
                {
                    _targetDic.Add(info.type, info.targetPos);
                });
            }

            // For a type with no anchor the method returns early, leaving visibility, text and
            // position as they were.
            if (!_targetDic.ContainsKey(model.targetType)) return;

            gameObject.SetActive(true);
            _text3D.text = model.name;
            var targetTrans = _targetDic[model.targetType];
            // World rotation and position are copied, so the label matches the anchor regardless
            // of its own parent.
            transform.eulerAngles = targetTrans.eulerAngles;
            transform.position = targetTrans.position;
        }

        public class Model
        {
            public bool isShow;
            public string name;
            public StoredItemType targetType;
        }

        [Serializable]
        private struct PosInfo
        {
            public StoredItemType type;
            public Transform targetPos;
        };
    }
}
