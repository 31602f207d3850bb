/// <summary>
/// The values are angles in degrees, turning in 90 degree steps from Bottom at 0.
/// </summary>
public enum DirectionType
{
    /// <summary>
    /// Center, Auto and Null are negative so they never clash with a real angle.
    /// </summary>
    Center = -3,
    Auto = -2,
    Null = -1,

    /// <summary>
    /// 四个正方向
    /// </summary>
    Bottom = 0,  //我们规定箭矢方向指向月球的180度方向,向下
    Left = 90,   //向左
    Top = 180,   //向上
    Right = 270, //向右

    /// <summary>
    /// 四边形顶点的斜方向
    /// </summary>
    BottomLeft = 45, //左下
    TopLeft = 135,   //左上
    TopRight = 225,  //右上
    BottomRight = 315, //右下
}
