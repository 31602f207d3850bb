using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events
{
    /// <summary>
    /// 按钮外观，按 appearance/source 选择具体的类。
    /// </summary>
    [IdMapper
    (
        ButtonNameSpace.NsAppearance.Source,
        new object[]
        {
            AppearanceSource.Default,        typeof(OriginalAppearance),
            AppearanceSource.Seed,           typeof(FromSeedAppearance),
            AppearanceSource.SeedAppearance, typeof(FromSeedApprAppearance),
        },
        null
    )]
    public interface IServerEventButtonAppearance
    {
    }
}
