using Nornerio.CoreData.Pattern;
using UnityEngine;

namespace GameBase
{
}
