/*
 * Serializable item seed that names one camera by CameraId and CameraType, with both fields kept
 * in the Private pull group.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Extends.Camera;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends {
	[Serializable]
	public class UserCameraItemSeed : AUserItemSeed {
		[CommField("camera/id", null, PullGroup.Private)] public CameraId CameraId;
		[CommField("camera/type", null, PullGroup.Private)] public CameraType CameraType;
	}
}
