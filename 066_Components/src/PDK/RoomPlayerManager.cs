using GameBase;
using UnityEngine;

namespace PDK
{
    /// <summary>
    /// 本类必须放到Cheaers的父节点，因为Cheers申明的变量不会实例化,只能引用(继承基类也不行)
    /// </summary>
    public class RoomPlayerManager : MonoBehaviour
    {
    }
}
