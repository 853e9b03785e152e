/*
 * Defines the exception hierarchy for the bus code. FlexbusException is the common base, with
 * branches for interface errors (not ready, no buffered data), master errors and command errors;
 * the master and command branches each have an invalid-state subtype. All the classes are
 * internal, so code outside this assembly can catch them only as Exception.
 */
using System;

namespace Flexbus
{
    class FlexbusException : Exception
    {
        public FlexbusException() : base()
        { }
        public FlexbusException(string excstr)
            : base(excstr)
        { }
    }

    class FlexbusInterfaceException : FlexbusException
    {
        public FlexbusInterfaceException() : base()
        { }
        public FlexbusInterfaceException(string excstr)
            : base(excstr)
        { }
    }

    class FlexbusInterfaceNotReadyException : FlexbusInterfaceException
    {
        public FlexbusInterfaceNotReadyException() : base()
        { }
        public FlexbusInterfaceNotReadyException(string excstr)
            : base(excstr)
        { }
    }

    /// <summary>
    /// Thrown by ReadByte when the receive buffer is empty, which is why callers check
    /// GetRXBufferLength first.
    /// </summary>
    class FlexbusInterfaceNoDataException : FlexbusInterfaceException
    {
        public FlexbusInterfaceNoDataException() : base()
        { }
        public FlexbusInterfaceNoDataException(string excstr)
            : base(excstr)
        { }
    }

    class FlexbusMasterException : FlexbusException
    {
        public FlexbusMasterException() : base()
        { }
        public FlexbusMasterException(string excstr)
            : base(excstr)
        { }
    }

    /// <summary>
    /// Thrown by AddCommand and AddCommandPriority when the command is not in the None state, so a
    /// command can be queued only once.
    /// </summary>
    class FlexbusMasterInvalidStateException : FlexbusMasterException
    {
        public FlexbusMasterInvalidStateException() : base()
        { }
        public FlexbusMasterInvalidStateException(string excstr)
            : base(excstr)
        { }
    }

    class FlexbusCommandException : FlexbusException
    {
        public FlexbusCommandException() : base()
        { }
        public FlexbusCommandException(string excstr)
            : base(excstr)
        { }
    }

    class FlexbusCommandInvalidStateException : FlexbusCommandException
    {
        public FlexbusCommandInvalidStateException() : base()
        { }
        public FlexbusCommandInvalidStateException(string excstr)
            : base(excstr)
        { }
    }
}
