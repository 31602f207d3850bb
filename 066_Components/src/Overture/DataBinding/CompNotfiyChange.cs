using Nornerio.Reactive.Extension;
using UnityEngine;
using Nornerio.GameFrame.Log;
using UnityEngine.UI;

namespace Overture.DataBinding
{
}
