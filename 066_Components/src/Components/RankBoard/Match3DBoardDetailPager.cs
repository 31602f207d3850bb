/*
 * Drives previous and next paging over a list of given capacity, reporting each page change
 * through the model's OnPage callback and toggling the buttons. Init stores the model, wires both
 * buttons and shows the first page at once.
 */
using System;
using Components.UI;
using UnityEngine;

namespace Components.RankBoard
{
    public class Match3DBoardDetailPager:MonoBehaviour
    {
        [SerializeField] private FlagView prevPageBtn;
        [SerializeField] private FlagView nextPageBtn;

        
        [Serializable]
        public class Model
        {
            public int pageSize = 5;
            public int pageFirstIndex;
            public int capacity;
            public Action<int,int> OnPage;
        }
        
        private Model _model;

        public void Init(Model model)
        {
            // The model is kept by reference, so the button handlers update the caller's
            // pageFirstIndex.
            this._model = model;
            prevPageBtn.SetSingleListener(() =>
            {
                // Clamps at zero: first index 3 with page size 5 goes back to 0.
                var prevIndex = _model.pageFirstIndex - _model.pageSize >= 0 ? _model.pageFirstIndex - _model.pageSize : 0;
                _model.pageFirstIndex = prevIndex;
                OnPage();
                GA.Report(GADesigns.MatchClickNewPrevPage);
            });
            nextPageBtn.SetSingleListener(() =>
            {
                _model.pageFirstIndex = _model.pageFirstIndex + _model.pageSize;
                OnPage();
                GA.Report(GADesigns.MatchClickNewNextPage);
            });
            OnPage();
        }

        private void OnPage()
        {
            _model.OnPage(_model.pageFirstIndex,_model.pageSize);
            prevPageBtn.Show(_model.pageFirstIndex>0);
            // Next is hidden once the page reaches the end, for example first 10, size 5, capacity
            // 15.
            nextPageBtn.Show(_model.pageFirstIndex+_model.pageSize<_model.capacity);
        }
    }
}
