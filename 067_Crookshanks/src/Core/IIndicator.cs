/*
 * Marker interface for the sample structs that detectors return.
 */
namespace Crookshanks.Core
{
    public interface IIndicator { }
}
