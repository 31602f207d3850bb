using UnityEngine;
using UnityEngine.UI;

namespace Overture.DataBinding
{
}
