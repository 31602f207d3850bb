using UnityEngine;
using UniRx;

namespace Nornerio.GameFrame.Extention
{
}
