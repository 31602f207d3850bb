/*
 * Names the string ids of the display pipes that server events are routed into: non-blocking,
 * central, left-middle, full screen, and a combined task-and-reward pipe.
 */
using UnityEngine;
using UniRx;
using Components.DataCenter;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Components.ServerEvent.View;
using Components.Prop.View;

namespace Components.ServerEvent
{
internal class ModelPipeConfig
{
	internal const string NonblockingPipeId = "non-blocking";
	internal const string CentralRegionPipeId = "center";
	internal const string LeftMiddleRegionPipeId = "left-middle";
	internal const string FullScreenPipeId = "full-screen";
	internal const string TaskAndTaskReward = "task-and-task-reward"; // 奖励可领取 + 下一任务发布合并播放
}
}
