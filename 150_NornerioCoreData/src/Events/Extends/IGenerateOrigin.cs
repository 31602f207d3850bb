using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    /// <summary>
    /// 道具的产生来源，按 type 选择具体的类，不认识的按 DefaultGenerateOrigin 读。
    /// </summary>
    [IdMapper
    (
        "type",
        new object[]
        {
            PropOriginType.AppendBalance, typeof(AppendBalanceGenerateOrigin),
            PropOriginType.Task,          typeof(TaskGenerateOrigin),
            PropOriginType.HaloReward,    typeof(HaloRewardGenerateOrigin),
        },
        typeof(DefaultGenerateOrigin)
    )]
    public interface IGenerateOrigin
    {
    }
}
