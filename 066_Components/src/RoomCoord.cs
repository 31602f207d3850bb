/*
 * Holds scene-wide card layout settings, reached through a static Instance that Awake sets.
 * Instance is null until a RoomCoord has woken, and after that it refers to the last one to wake.
 */
using System;
using UnityEngine;

/// <summary>
/// 房间布局参数
/// </summary>
public class RoomCoord : MonoBehaviour
{
    private static RoomCoord instance;
    public static RoomCoord Instance
    {
        get
        {
            return instance;
        }
    }

    public int MaxCardCount
    {
        get
        {
            // The limit is 15 cards only for game sign 3DPDK15, and 16 otherwise.
            return Common.AppController.GameSign == "3DPDK15" ? 15 : 16;
        }
    }

    [Serializable]
    public class CardCoord
    {
        public float MarginX = 30;
        public float Scale = 2;
    }

    public CardCoord HandCardCoord;
    public CardCoord BottomHandCardCoord;

    /// <summary>
    /// 卡牌Z轴间隔
    /// </summary>
    public const float CardMarginZ = -0.01f;

    public Vector3 CardSelectOffset = new Vector3(0, 40, 0);

    void Awake()
    {
        instance = this;
    }
}
