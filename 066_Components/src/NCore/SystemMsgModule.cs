using DG.Tweening;
using GameBase;
using UniRx;

namespace NCore
{
}
