/*
 * Adapts a serial port to the byte interface. The port's receive event copies every available byte
 * into an in-memory queue, and the master reads, counts and clears that queue. Open must be called
 * before any other member; until then, and after Shutdown, reads and writes throw a not-ready
 * exception. Each byte is written to the port on its own.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Flexbus
{
    public class FlexbusSerialInterface: FlexbusInterface
    {
        /// <summary>
        /// Filled by the port's receive event and emptied by ReadByte and ClearRXBuffer. These run
        /// on different threads, so the queue has its own lock.
        /// </summary>
        protected Queue<byte> RXBuffer;
        protected bool InterfaceReady = false;

        protected SerialPort _port = null;


        public FlexbusSerialInterface()
            : base()
        {
            RXBuffer = new Queue<byte>();
        }

        public void Open(string portName, int baudrate, Parity parity, int databits, StopBits stopbits)
        {            
            _port = new SerialPort(portName, baudrate, parity, databits, stopbits);
            
            _port.DataReceived += new SerialDataReceivedEventHandler(_port_DataReceived);

            _port.Open();

            InterfaceReady = true;
        }

        /// <summary>
        /// With ReadTimeout 0, ReadByte throws TimeoutException once the driver has no more bytes;
        /// catching it ends the loop after everything available has been drained.
        /// </summary>
        private void _port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            lock (this.RXBuffer)
            {
                lock (_port)
                {
                    _port.ReadTimeout = 0;
                    try
                    {
                        while (true)
                        {
                            byte b = (byte)_port.ReadByte();
                            RXBuffer.Enqueue(b);
                        }
                    }
                    catch (TimeoutException ex)
                    { }
                }
            }
        }


        public override byte ReadByte()
        {
            if (!InterfaceReady)
            { 
                throw new FlexbusInterfaceNotReadyException();
            }

            lock (this.RXBuffer)
            {
                if (RXBuffer.Count > 0)
                {
                    return RXBuffer.Dequeue();
                }
                else
                {
                    // An empty buffer raises an error instead of waiting for data.
                    throw new FlexbusInterfaceNoDataException();
                }
            }
        }

        public override void WriteByte(byte b)
        {
            if (!InterfaceReady)
            {
                throw new FlexbusInterfaceNotReadyException();
            }

            lock (_port)
            {
                byte[] bytes = {b};
                _port.Write(bytes, 0, 1);
            }
        }

        public override long GetRXBufferLength()
        {
            if (!InterfaceReady)
            {
                throw new FlexbusInterfaceNotReadyException();
            }

            lock (RXBuffer)
            {
                return RXBuffer.Count;
            }
        }

        /// <summary>
        /// Clears both the local queue and the driver's input buffer, so bytes the port has already
        /// received are dropped as well.
        /// </summary>
        internal override void ClearRXBuffer()
        {
            lock (RXBuffer)
            {
                RXBuffer.Clear();
            }

            lock (_port)
            {
                if (_port.IsOpen)
                {
                    _port.DiscardInBuffer();
                }
            }
        }

        /// <summary>
        /// InterfaceReady is cleared first, so reads and writes fail from this point on.
        /// </summary>
        public override void Shutdown()
        {
            InterfaceReady = false;

            lock (_port)
            {
                _port.Close();
                _port.Dispose();
                _port.Close();
            }

            ClearRXBuffer();
        }
    }
}
