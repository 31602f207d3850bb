/*
 * Holds the state of the jing reveal: the upper and lower jing codes, the selected index, the
 * operation and the lower jing balance.
 */
using GameBase;
using System;

namespace NCMJ.Model
{
    [Serializable]
    [EventQueueMessage("", "game.ncmj.view")]
    public class FanJingModel
    {
        public enum Operation
        {
            /// <summary>
            /// 显示
            /// </summary>
            Reveal,
            /// <summary>
            /// 人和直接抓下精
            /// </summary>
            Seize,
            /// <summary>
            /// 隐藏
            /// </summary>
            Hide
        }
        public Operation op;

        /// <summary>
        /// -1 marks a value as not yet set; Render checks all five of these.
        /// </summary>
        public int zhengJing = -1, fuJing = -1, XiaZhengJing = -1, xiaFuJing = -1, selectIndex = -1;

        public Action callBack;

        public bool isHistory;

        public JingBalanceModel XiaJingBalanceModel;

        public void Render(Action callback)
        {
            // The callback runs only when all five values are set; if any of them is still -1,
            // nothing happens.
            if (zhengJing != -1 && fuJing != -1 && selectIndex != -1 && XiaZhengJing != -1 && xiaFuJing != -1)
                callback();
        }

        public FanJingModel Clone()
        {
            // isHistory is not copied, so the clone keeps the default false; callBack and
            // XiaJingBalanceModel are references shared with the original.
            return new FanJingModel()
            {
                zhengJing = zhengJing,
                fuJing = fuJing,
                XiaZhengJing = XiaZhengJing,
                xiaFuJing = xiaFuJing,
                selectIndex = selectIndex,
                op = op,
                callBack = callBack,
                XiaJingBalanceModel = XiaJingBalanceModel,
            };
        }
    }
}
