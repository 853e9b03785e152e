/*
 * Outcome of a response: not ready, success, timeout, CRC or IO error.
 */
namespace Flexbus
{
    public enum FlexbusResponseStatus
    {
        NotReady,
        Success,
        Timeout,
        CRCError,
        IOError
    }
}
