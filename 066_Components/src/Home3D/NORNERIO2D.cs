/*
 * Shows a waiting indicator and sends the entrance click event. Only in that call's callback does
 * it clear the indicator and launch NORNERIO2D.
 */
using Components.ServerEvent;
using Home2;

namespace Home3D
{
    public static class NORNERIO2D
    {
        public static void GoToNORNERIO2D()
        {
            Components.Waiting.CreateInstance("正在启动经典版");
            ClientClickButtonEventComm.SendClickButtonEvent("home/nornerio2d-entrance", "黄金岛经典版", () =>
            {
                Components.Waiting.ClearInstance();
                NORNERIO2DLauncher.GotoNORNERIO2D();
            });
        }      
    }
}
