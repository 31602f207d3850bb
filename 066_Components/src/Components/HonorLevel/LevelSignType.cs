/*
 * Three sign styles, star, diamond and crown, numbered 0 to 2.
 */
namespace Components.HonorLevel
{
    // 显示模式
    public enum LevelSignType
    {
        Star,
        Diamond,
        Crown,
    }
}
