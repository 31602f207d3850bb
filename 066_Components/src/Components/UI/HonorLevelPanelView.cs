/*
 * Shows a user's honor level as a row of sign icons, an experience bar with its text, and a frame.
 * The panel hides itself when both level and experience are zero. UpdateModel runs the three
 * display steps in order, and RunTestModel feeds it values typed into the inspector.
 */
using Cheers;
using Components.HonorLevel;
using Nornerio.CoreData;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    public class HonorLevelPanelView : MonoBehaviour
    {
        [SerializeField]
        private Transform _signRoot;

        [SerializeField]
        private Image _signItem;

        [SerializeField]
        [ArrayLabel(typeof(LevelSignType))]
        private Sprite[] _signSprites;

        [SerializeField]
        private Image _expBar;

        [SerializeField]
        private FlagView _tExpProgress;
        
        [SerializeField]
        private UserFrameView _frame;

        [SerializeField]
        private TestTmpModel _testModel;

        public void UpdateModel(HonorLevelModel model)
        {
            // A zero level with zero experience counts as no honor data. The early return leaves
            // the previous signs and bar as they were.
            if (model.Level == 0 && model.Exp == 0)
            {
                gameObject.SetActive(false);
                return;
            }
            else
            {
                gameObject.SetActive(true);
            }
            ShowGraphicalLevel(model.LevelSigns);
            ShowExp(model);

            ShowFrame(model);
        }

        private void ShowGraphicalLevel(long[] levelSigns)
        {
            _signRoot.DestroyAllChildren();
            // Walks sign types from the last index down and clones the template once per count
            // with that type's sprite. For example, {2, 1} gives one sprite-1 sign and then two
            // sprite-0 signs. Existing signs are destroyed first, so repeated calls don't pile up.
            for (var i = levelSigns.Length - 1; i >= 0; --i)
            {
                for (var j = 0; j < levelSigns[i]; ++j)
                {
                    var sign = Instantiate(_signItem, _signRoot).GetComponent<Image>();
                    sign.sprite = _signSprites[i];
                    sign.gameObject.SetActive(true);
                }
            }
        }

        private void ShowExp(HonorLevelModel model)
        {
            // A zero threshold would divide by zero, so the bar is shown full instead. Otherwise
            // 30 of 120 gives 0.25.
            _expBar.fillAmount = model.ExpToUpgrade == 0 ? 1 : (float)model.Exp / model.ExpToUpgrade;
            _tExpProgress.Show($"{model.Exp}/{model.ExpToUpgrade}", false);
        }

        private void ShowFrame(HonorLevelModel model)
        {
            _frame.UpdateModel(new UserFrameView.Model
            {
                honorLevel = model.Level
            });
        }
        
        [ClickMe]
        private void RunTestModel()
        {
            var propInfo = new Nornerio.CoreData.User.UserPropInfo
            {
                userName = _testModel.Username,
                honorLevel = _testModel.Level,
                honorExperience = _testModel.Exp,
                honorExpToUpgrade = _testModel.ExpToUpgrade
            };
            UpdateModel(new HonorLevelModel(propInfo, _testModel.LevelSigns));
            // Toggling the object off and on leaves the panel active, even when UpdateModel has
            // just hidden it.
            gameObject.SetActive(false);
            gameObject.SetActive(true);
        }
        
        [System.Serializable]
        private struct TestTmpModel
        {
            public string Username;
            public long Level;
            public long Exp;
            public long ExpToUpgrade;
            [ArrayLabel(typeof(LevelSignType))]
            public long[] LevelSigns;
        }
    }
}
