/*
 * Fills a shareable game-result card from a string model. The game name selects the logo sprite
 * from the atlas and the download image through the parsed game sign. The mingTang entries fill a
 * fixed set of slots, with an empty marker when there are none. The remaining text lines are shown
 * as given.
 */
using Cheers;
using Components.Attributes;
using Components.UI;
using UnityEngine;
using UnityEngine.U2D;

namespace Components.Share
{
    public class GameResultView : ModelingViewInTime<GameResultViewModel>
    {
        public SpriteAtlas spriteAtlas;
        /// <summary>
        /// Indexed by the integer value of the parsed game sign, so the array order must follow
        /// that enum.
        /// </summary>
        [ArrayLabel(typeof(Common.GameType))]
        public Sprite[] downloadImgs;
        public FlagView username;
        public FlagView logo;
        public FlagView mingTangEmpty;
        public FlagView[] mingTangList;
        public FlagView baseInfo;
        public FlagView subInfo;
        public FlagView finalInfo;
        public FlagView finalResult;
        public FlagView tips;
        public FlagView download;
        
        protected override void UpdateModel(GameResultViewModel model, ref float timeTaken)
        {
            username.Show(model.username, false);
            logo.Show(spriteAtlas.GetSprite(model.game));
            download.Show(downloadImgs[(int)Common.GameSigns.Parse(model.game)]);

            var mingTangCount = model.mingTangList.Length;
            mingTangEmpty.Show(mingTangCount == 0);
            // The slot count is fixed: with 3 slots and 1 entry, slot 0 gets the text and slots 1
            // and 2 get null; entries beyond the slot count are not shown.
            for (int i = 0; i < mingTangList.Length; i++)
            {
                var mingTangStr =i < mingTangCount ?  model.mingTangList[i] : null;
                mingTangList[i].Show(mingTangStr);
            }
            
            baseInfo.Show(model.baseInfo);
            subInfo.Show(model.subInfo);
            finalInfo.Show(model.finalInfo);
            finalResult.Show(model.finalResult);
            tips.Show(model.tips);
        }
        

        
    }
    
    public class GameResultViewModel
    {
        public string username;
        public string game;
        public string[] mingTangList;
        public string baseInfo;
        public string subInfo;
        public string finalInfo;
        public string finalResult;
        public string tips;
    }
}
