using GameBase.Rule;
using Nornerio.CoreData.Pattern;
using UnityEngine;

namespace GameBase
{
}
