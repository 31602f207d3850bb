/*
 * Three effect kinds numbered 0 to 2, while RankEventEffectType uses 10 for Default3D.
 */
namespace Components.ServerEvent.View
{
    public enum EffectType
    {
        Default,
        Strong,
        Default3D,
    }
}
