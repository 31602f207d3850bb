/*
 * Marks a spot where one guide bubble can appear, copying followTrf's position every frame. It
 * owns at most one instance of guideViewPrefab. UpdateView creates that instance as a child, and
 * the instance is destroyed when a model clears it, when its button is clicked, or when this point
 * is disabled.
 */
using System;
using Components.Attributes;
using UnityEngine;

namespace Components.Guide.Scripts
{
    public class GuidePointView : MonoBehaviour
    {
        [SerializeField]
        private GuideViewBase guideViewPrefab;

        public string guideID;

        private GuideViewBase _guideView;

        [SerializeField, AllowNone]
        private Transform followTrf;

        public class Model
        {
            public bool ClearGuide;
            public string Text;
            public string ButtonText;
            public string GuideId;
            public Action OnClickButton;
        }

        private void Awake()
        {
            if (followTrf == null)
            {  
                followTrf = transform; 
            }
        }
        private void Update()
        {
            transform.position = followTrf.position;
        }
        public void UpdateView(Model model)
        {
            if (model.ClearGuide)
            {
                DestroyGuideView();
            }

            // A model is applied only if its GuideId contains this point's guideID as a substring,
            // so "intro.shop" matches guideID "shop". A clear-only model with a null GuideId stops
            // here.
            if (model.GuideId == null || !model.GuideId.Contains(guideID))
            {
                return;
            }

            DestroyGuideView();
            _guideView = Instantiate(guideViewPrefab, transform);
            _guideView.transform.localPosition = Vector3.zero;
            _guideView.Show(GetComponent<RectTransform>(), model.Text, model.ButtonText, () =>
            {
                DestroyGuideView();
                model.OnClickButton?.Invoke();
            });
        }

        public void DestroyGuideView()
        {
            if (_guideView != null)
            {
                // DestroyImmediate removes the view within this call, so a view created right
                // afterwards never sits beside the old one.
                DestroyImmediate(_guideView.gameObject);
                _guideView = null;
            }
        }

        private void OnDisable()
        {
            DestroyGuideView();
        }
    }
}
