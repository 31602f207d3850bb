namespace Components.Cam
{
    /// <summary>
    /// 位置锚点定位
    /// </summary>
    public enum TransformAnchorPosition
    {
        // 正中心
        Middle = 0,
        // 上
        Up = 1,
        // 左
        Left = 2,
        // 下
        Down = 3,
        // 右
        Right = 4,
        // 左上角
        UpLeft = 5,
        // 右上角
        UpRight = 6,
        // 左下角
        DownLeft = 7,
        // 右下角
        DownRight = 8,
    }
}
