/*
 * Pedometer contract: OnStep reports a step count with a distance, and callers can check device
 * support and granted authorization.
 */
namespace Components.Pedometer
{
    public delegate void StepCallback(int steps, double distance);

    public interface IPedometer
    {
        event StepCallback OnStep;

        /// <summary>
        /// Pedometer.IsSupported 是否支持计步器
        /// </summary>
        bool IsSupported { get; }

        /// <summary>
        /// 授权状态是授权过
        /// </summary>
        bool AuthorizationStatusAuthorized();
    }
}
