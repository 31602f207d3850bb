using DG.Tweening;
using GameBase;
using GameBase.Rule;
using GameBase.Rule.Mahjong;
using UniRx;

namespace NCore
{
}
