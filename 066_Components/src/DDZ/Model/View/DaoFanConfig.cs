/*
 * A ScriptableObject asset holding one sprite per DaoFanType, indexed by the enum's integer value.
 * GetSprite returns null for a negative value or one at or beyond the array length.
 */
using UnityEngine;

namespace DDZ.Model.View
{
    [CreateAssetMenu(menuName = "斗地主倒反图片配置", fileName = "DaoFanConfig")]
    public class DaoFanConfig : ScriptableObject
    {
        [SerializeField] [ArrayLabel(typeof(DaoFanType))] private Sprite[] _typeSprites;

        public Sprite GetSprite(DaoFanType type)
        {
            if ((int) type >= 0 && (int) type < _typeSprites.Length)
            {
                return _typeSprites[(int) type];
            }

            return null;
        }
    }
}
