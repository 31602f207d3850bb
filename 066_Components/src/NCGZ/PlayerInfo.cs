using UnityEngine;

namespace NCGZ
{
}
