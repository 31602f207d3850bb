/*
 * Creates UI Image objects for small card faces, taking sprites either from a SmallCardConfig or
 * by cutting them from one atlas texture. With an atlas, the card number maps to an image index,
 * the index maps to a rect in rows of 10, and the Sprite built from it is cached per index. Images
 * marked as rotated get a UVRotation component with angleDiv90 set to 3. The size helpers use the
 * config when present and otherwise derive sizes from the atlas width.
 */
using ChinesePokerAI;
using UnityEngine;
using static PokerGames.UI.SmallCardConfig;

namespace Common.Card
{
    /// <summary>
    /// 小牌图集
    /// </summary>
    public class SmallCardCreator
    {
        /// <summary>
        /// 小牌图集
        /// </summary>
        private Texture2D _atlas;
        /// <summary>
        /// Each constructor sets only one of _atlas and _config; a non-null _config takes priority
        /// in every lookup.
        /// </summary>
        private PokerGames.UI.SmallCardConfig _config;


        public SmallCardCreator(Texture2D atlas)
        {
            _atlas = atlas;
        }

        public SmallCardCreator(PokerGames.UI.SmallCardConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// One slot for each index 0 to 54 that cardNoToImageIndex can return.
        /// </summary>
        private Sprite[] _spriteCaches = new Sprite[55];


        //TCardNo是完全根据资源来的，没法起连续索引，这是为了从TCardNo转换到可用的索引
        private static int cardNoToImageIndex(TCardNo card)
        {
            // Traced mapping: 1 to 13 become 13 to 25, 14 to 26 become 0 to 12, 27 to 54 become 26
            // to 53, and anything else becomes 54. For example, card 1 gives 13, card 14 gives 0
            // and card 30 gives 29.
            int cardNo = (int)card;
            if (cardNo >= 1 && cardNo <= 13)
            {
                return cardNo + 12;
            }

            if (cardNo >= 14 && cardNo <= 26)
            {
                return cardNo - 14;
            }

            if (1 <= cardNo && cardNo <= 54)
            {
                return cardNo - 1;
            }

            // in range [1, 54] it all work.
            return 54;
        }

        /// <summary>
        /// 根据图集的包装规则，获得某张牌的位置
        /// </summary>
        /// <param name="cardIndex"></param>
        /// <param name="rect"></param>
        /// <returns>转过来了吗？</returns>
        private bool sub(int cardIndex, out Rect rect)
        {
            Vector2 spriteSize = GetSpriteSize();
            // Index 37 gives row 3, column 7; index 52 gives row 5, column 2, which counts as
            // rotated.
            int row = cardIndex / 10;
            int column = cardIndex - row * 10;
            bool rotationApplied = row >= 5;

            if (rotationApplied == false)
            {
                // The y value is measured from the bottom of the texture, so row r sits r + 1 cell
                // heights below the top edge; the rect is one pixel shorter than a cell.
                rect = new Rect(spriteSize.x * column, _atlas.height - spriteSize.y * (row + 1), spriteSize.x, spriteSize.y - 1);
            }
            else
            {
                // Every rotated rect uses the same y, so indices 50 to 54 share a single strip
                // below the five upright rows. Each cell there is spriteSize.y - 1 wide and
                // spriteSize.x tall.
                rect = new Rect(spriteSize.y * column + 1, _atlas.height - spriteSize.y * 5 - spriteSize.x + 1, spriteSize.y - 1, spriteSize.x);
            }

            return rotationApplied;
        }

        public GameObject CreateSprite(TCardNo card, Transform parent)
        {
            var (sprite, rotationApplied) = GetSpriteConfig(card);

            var obj = new GameObject(card.ToString(), typeof(UnityEngine.UI.Image));
            obj.transform.SetParent(parent, false);
            var img = obj.GetComponent<UnityEngine.UI.Image>();
            img.sprite = sprite;

            if (rotationApplied)
            {
                var uvr = obj.AddComponent<UVRotation>();
                uvr.angleDiv90 = 3;
                uvr.image = img;
            }
            return obj;
        }

        private (Sprite sprite, bool rotation) GetSpriteConfig(TCardNo cardNo)
        {
            if (_config != null)
            {
                var conf = _config.GetSpriteConfig(cardNo);
                return (conf.sprite, conf.rotation);
            }

            var cardIndex = cardNoToImageIndex(cardNo);
            var sprite = _spriteCaches[cardIndex];
            bool rotationApplied;
            // A cached sprite's rotation is read back from its shape: rotated rects are wider than
            // tall because height is about 1.8 times width, and upright rects are taller than
            // wide.
            if (sprite)
            {
                rotationApplied = sprite.rect.width > sprite.rect.height;
            }
            else
            {
                rotationApplied = sub(cardIndex, out var cardRect);
                sprite = Sprite.Create(_atlas, cardRect, new Vector2(0.5f, 0.5f));
                _spriteCaches[cardIndex] = sprite;
            }
            return (sprite, rotationApplied);
        }

        /// <summary>
        /// 原始尺寸，非图集尺寸。图集最小可能是自适应的，不能保证尺寸一致，扭曲形变
        /// </summary>
        /// <returns></returns>
        public Vector2 GetSpriteSize()
        {
            if (_config != null)
            {
                return _config.GetSpriteSize();
            }
            // Width is a fixed fraction of the atlas width, and height a fixed ratio of that
            // width. For example, a 1024-pixel-wide atlas gives 102 by about 184.
            float width = _atlas.width * 0.099609375f;
            float height = width * 1.8039216f;
            return new Vector2(width, height);
        }
        public Vector2 GetSpriteSizeByWidth(float preferredWidth)
        {
            var size = GetSpriteSize();
            // Keeps the aspect ratio; with a 102 by 184 sprite, a preferred width of 51 gives a
            // height of 92.
            return new Vector2(preferredWidth, size.y / size.x * preferredWidth);
        }

        public Vector2 GetSpriteSizeByHeight(float preferredHeight)
        {
            var size = GetSpriteSize();
            return new Vector2(size.x / size.y * preferredHeight, preferredHeight);
        }
    }
}
