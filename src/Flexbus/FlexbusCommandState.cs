/*
 * Possible states of a command: none, queued, in progress, completed.
 */
namespace Flexbus
{
    public enum FlexbusCommandState
    {
        None,
        InQueue,
        InProgress,
        Completed
    }
}
