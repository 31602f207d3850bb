using NDataConnect;
using UnityEngine;

namespace NCGZ
{
}
