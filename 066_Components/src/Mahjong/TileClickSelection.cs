using Mahjong.Model.View;

using UnityEngine;

namespace Mahjong
{
}
