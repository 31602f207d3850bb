using System;
using Object = System.Object;

namespace GameBase
{
}
