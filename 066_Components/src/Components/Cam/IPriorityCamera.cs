/*
 * A camera entry identified by preset, holding an untyped entity and a settable priority.
 */
namespace Components.Cam
{
	/// <summary>
	/// 带优先级的镜头
	/// </summary>
	public interface IPriorityCamera
	{
		CameraPreset CameraId { get; }

		object CameraEntity { get; }

		int Priority { get; set; }
	}
}
