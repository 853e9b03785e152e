/*
 * Holds one request for the bus master: a command number, a growable stream of parameter bytes,
 * the number of response data bytes expected, a timeout in milliseconds and a retry count.
 * Parameters and Retries may only be changed while State is None. FlexbusMaster moves the command
 * through InQueue, InProgress and Completed, and sets Response, CRC and CommandTimeout again on
 * each transmission.
 */
using System.IO;

namespace Flexbus
{
    public class FlexbusCommand
    {
        public uint DeviceSerial;
        public byte CommandNr;
        public System.IO.MemoryStream ParameterStream = null;
        /// <summary>
        /// Count of response data bytes, not including the two CRC bytes; it is copied into
        /// Response.BytesWanted on every transmission.
        /// </summary>
        public byte BytesExpected;

        protected FlexbusCommandState _State;
        public FlexbusCommandState State
        {
            get { return _State; }
            internal set { _State = value; }
        }

        public FlexbusCommandResponse Response
        {
            get { return _Response; }
            internal set
            {
                _Response = value;
            }
        }
        /// <summary>
        /// Number of resends allowed after a timeout or CRC mismatch; 0 means a single attempt. The
        /// master decrements _Retries directly, so this value falls as retries are used up.
        /// </summary>
        public long Retries
        {
            get { return _Retries; }
            set 
            {
                if (State != FlexbusCommandState.None)
                {
                    throw new FlexbusCommandInvalidStateException("Retries cannot be set after a command is queued or ready");
                }

                _Retries = value; 
            }
        }

        protected FlexbusCommandResponse _Response = null;

        /*
         * Timeout in milliseconds
         */
        public long Timeout = 0;

        public FlexbusCRC CRC = null;
        public FlexbusTimeout CommandTimeout = null;

        internal long _Retries = 0;

        public FlexbusCommand()
        {
            ParameterStream = new MemoryStream();
            State = FlexbusCommandState.None;
            CRC = new FlexbusCRC();
        }

        public FlexbusCommand(uint deviceSerial)
            : this()
        {
            this.DeviceSerial = deviceSerial;
        }

        public FlexbusCommand(uint deviceSerial, byte command)
            : this(deviceSerial)
        {
            this.CommandNr = command;
        }

        public FlexbusCommand(uint deviceSerial, byte command, byte[] parameters)
            : this(deviceSerial, command)
        {
            // Copied into the growable stream, so AddParameters appends after them.
            ParameterStream.Write(parameters, 0, parameters.Length);
        }

        public void AddParameters(byte b)
        {
            if (State != FlexbusCommandState.None)
            {
                throw new FlexbusCommandInvalidStateException("The command is not in the 'None' state");
            }
            this.ParameterStream.WriteByte(b);
        }

        /// <summary>
        /// Adds the first size bytes one at a time, so size must not exceed ba.Length, and each
        /// byte goes through the state check.
        /// </summary>
        public void AddParameters(byte[] ba, int size)
        {
            for (int i = 0; i < size; i++)
                this.AddParameters(ba[i]);
        }

        public long GetParameterLength()
        {
            return this.ParameterStream.Length;
        }
    }
}
