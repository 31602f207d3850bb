/*
 * Exposes the current camera; Require and Dispose each take a prioritized camera and return a
 * CameraChangeResult.
 */
namespace Components.Cam
{
	/// <summary>
	/// 按优先级管理镜头
	/// </summary>
	public interface IPriorityCameraHub
	{
		IPriorityCamera GetCurrentCamera { get; }

		CameraChangeResult Require(IPriorityCamera camera);

		CameraChangeResult Dispose(IPriorityCamera camera);
	}
}
