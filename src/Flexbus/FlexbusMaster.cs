/*
 * Runs the request-response cycle of a bus master. Commands wait in a priority queue and a normal
 * queue. One at a time is framed with a CRC and written to the interface, and its response bytes
 * are collected until the trailing CRC arrives or its timeout elapses. ProcessQueue starts the
 * next command only when none is in progress, and ProcessReceive handles timeouts, retries and
 * incoming bytes; FlexbusMasterProcessThread calls both repeatedly in a loop, and ProcessLock
 * keeps them from interleaving. In multi-master mode each send waits for a random back-off, and
 * normal commands also wait until the bus has been quiet for MMWaitTime.
 */
using System;
using System.Collections.Generic;

namespace Flexbus
{
    public class FlexbusMaster : FlexbusNode
    {
        protected Queue<FlexbusCommand> CommandQueue;
        protected Queue<FlexbusCommand> PriorityCommandQueue;
        /// <summary>
        /// The single command awaiting a response; null means the bus is free. It is cleared when
        /// the command completes or fails, and on Shutdown.
        /// </summary>
        protected FlexbusCommand CommandInProgress = null;
        /// <summary>
        /// Held by ProcessQueue, ProcessReceive and Shutdown, so that only one of them reads or
        /// replaces CommandInProgress at a time.
        /// </summary>
        protected object ProcessLock;

        public bool MultiMaster = false;
        protected Random Rand;

        /// <summary>
        /// Milliseconds of bus silence needed after the last received byte before a normal-queue
        /// command may start in multi-master mode.
        /// </summary>
        public long MMWaitTime = 300; // 0.3s per default - set to cycle time of slave interface

        /// <summary>
        /// Random back-off before the next send. It is created when a queue has work and reset to
        /// null after a send, a successful reply or a final CRC error, so the next command draws a
        /// fresh delay.
        /// </summary>
        protected FlexbusTimeout MMTimeout = null;

        protected FlexbusTimeout LastReceive;

        public FlexbusMaster(FlexbusInterface intf)
            : base(intf)
        {
            CommandQueue = new Queue<FlexbusCommand>();
            PriorityCommandQueue = new Queue<FlexbusCommand>();

            ProcessLock = new object();
            Rand = new Random();

            // Starts as a 0 ms timeout; ProcessReceive restarts it with MMWaitTime on every
            // received byte.
            LastReceive = new FlexbusTimeout(0);
        }

        /// <summary>
        /// State is checked and changed under the command's lock, so two callers cannot both queue
        /// the same command; the second call throws.
        /// </summary>
        public void AddCommand(FlexbusCommand cmd)
        {
            lock (cmd)
            {
                if (cmd.State != FlexbusCommandState.None)
                {
                    throw new FlexbusMasterInvalidStateException("The command is not in the 'None' state");
                }

                lock (CommandQueue)
                {
                    CommandQueue.Enqueue(cmd);
                    cmd.State = FlexbusCommandState.InQueue;
                }
            }
        }

        /// <summary>
        /// Follows the same rules as AddCommand, but ProcessQueue serves this queue before the
        /// normal one.
        /// </summary>
        public void AddCommandPriority(FlexbusCommand cmd)
        {
            lock (cmd)
            {
                if (cmd.State != FlexbusCommandState.None)
                {
                    throw new FlexbusMasterInvalidStateException("The command is not in the 'None' state");
                }

                lock (PriorityCommandQueue)
                {
                    PriorityCommandQueue.Enqueue(cmd);
                    cmd.State = FlexbusCommandState.InQueue;
                }
            }
        }

        /// <summary>
        /// Random.Next excludes the upper bound, so the back-off is 400 to 749 ms.
        /// </summary>
        protected int GetMultiMasterTimeoutValue()
        {
            return Rand.Next(400, 750);
        }

        public void ProcessQueue()
        {
            lock (ProcessLock)
            {
                // Only one command can be outstanding, so nothing is dequeued until the current
                // one completes.
                if (CommandInProgress != null)
                    return; // Command Queue busy

                lock (PriorityCommandQueue)
                {
                    if (PriorityCommandQueue.Count > 0)
                    {
                        if(MultiMaster && MMTimeout == null)
                        {
                            MMTimeout = new FlexbusTimeout(GetMultiMasterTimeoutValue());
                        }

                        // Priority commands wait only for the back-off, not for LastReceive, so
                        // they can start even if bytes arrived within the last MMWaitTime.
                        if (!MultiMaster || MMTimeout.HasElapsed)
                        {
                            try
                            {
                                CommandInProgress = PriorityCommandQueue.Dequeue();

                                lock (CommandInProgress)
                                {
                                    TransmitCommand(CommandInProgress);
                                    // The timeout starts after the whole frame has been written,
                                    // so Timeout covers only the wait for the reply.
                                    CommandInProgress.CommandTimeout = new FlexbusTimeout(CommandInProgress.Timeout);
                                }

                                MMTimeout = null;
                            }
                            catch (Exception e)
                            {
                                // Any failure while writing ends the command with IOError; no
                                // retry is attempted and the retry count is left unchanged.
                                CommandInProgress.State = FlexbusCommandState.Completed;
                                CommandInProgress.Response.Status = FlexbusResponseStatus.IOError;
                                CommandInProgress = null;
                                return;
                            }
                        }
                        // Returning here while priority work is pending makes normal commands
                        // wait, even while the back-off has not yet elapsed.
                        return;
                    }
                }

                lock (CommandQueue)
                {
                    if (CommandQueue.Count > 0)
                    {
                        if (MultiMaster && MMTimeout == null)
                        {
                            MMTimeout = new FlexbusTimeout(GetMultiMasterTimeoutValue());

                        }

                        // Normal commands need both the elapsed back-off and MMWaitTime of silence
                        // since the last received byte.
                        if (!MultiMaster || (MMTimeout.HasElapsed && LastReceive.HasElapsed))
                        {
                            try
                            {
                                CommandInProgress = CommandQueue.Dequeue();

                                lock (CommandInProgress)
                                {
                                    TransmitCommand(CommandInProgress);
                                    CommandInProgress.CommandTimeout = new FlexbusTimeout(CommandInProgress.Timeout);
                                }

                                MMTimeout = null;
                            }
                            catch (Exception e)
                            {
                                CommandInProgress.State = FlexbusCommandState.Completed;
                                CommandInProgress.Response.Status = FlexbusResponseStatus.IOError;
                                CommandInProgress = null;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First checks the outstanding command's timeout, then drains every buffered byte. Each
        /// byte goes into the response countdown of whichever command is in progress at that
        /// moment.
        /// </summary>
        public void ProcessReceive()
        {
            try
            {
                lock (ProcessLock)
                {
                    if (CommandInProgress != null)
                    {
                        lock (CommandInProgress)
                        {
                            if (CommandInProgress.CommandTimeout.HasElapsed)
                            {
                                // Discards any partial reply so that stale bytes are not counted
                                // toward the resend.
                                _interface.ClearRXBuffer();

                                if (CommandInProgress._Retries == 0)
                                {
                                    CommandInProgress.Response.Status = FlexbusResponseStatus.Timeout;
                                    CommandInProgress.State = FlexbusCommandState.Completed;
                                    CommandInProgress = null;
                                }
                                else
                                {
                                    CommandInProgress._Retries -= 1;

                                    // Retransmission replaces Response and CRC, so the countdown
                                    // and the running CRC restart with the new frame.
                                    TransmitCommand(CommandInProgress);
                                    if (MultiMaster)
                                    {
                                        // In multi-master mode the wait is lengthened by a fresh
                                        // 400 to 749 ms back-off.
                                        CommandInProgress.CommandTimeout = new FlexbusTimeout(CommandInProgress.Timeout
                                            + GetMultiMasterTimeoutValue());
                                    }
                                    else
                                    {
                                        CommandInProgress.CommandTimeout = new FlexbusTimeout(CommandInProgress.Timeout);
                                    }

                                }
                            }
                        }
                    }

                    lock (_interface)    // lock Serial interface RX Buffer
                    {

                        while (_interface.GetRXBufferLength() > 0)
                        {
                            // Any received byte, even one that arrives with no command waiting,
                            // restarts the quiet period that gates normal-queue sends.
                            LastReceive = new FlexbusTimeout(MMWaitTime);

                            byte b = _interface.ReadByte();

                            if (CommandInProgress == null)
                            {
                                // Bytes that arrive with no command in progress are read and
                                // discarded.
                                continue;
                            }

                            lock (CommandInProgress)
                            {
                                // BytesWanted counts data bytes down, and its values 0 and -1
                                // select the low and high CRC bytes. For BytesExpected 2: data
                                // arrives at 2 and 1, the CRC low byte at 0, the CRC high byte at
                                // -1, and the reply is done at -2.
                                if (CommandInProgress.Response.BytesWanted > 0)
                                {
                                    CommandInProgress.Response.ResponseStream.WriteByte(b);
                                    // Data bytes extend a CRC that already covers the request
                                    // frame, including its CRC bytes, so the expected reply CRC
                                    // depends on the request. The reply's own CRC bytes are not
                                    // fed in.
                                    CommandInProgress.CRC.AddByte(b);
                                }
                                else
                                {
                                    if (CommandInProgress.Response.BytesWanted == 0)
                                    {
                                        // The low byte is assigned rather than OR-ed, so the
                                        // initial value of CRCReceived has no effect.
                                        CommandInProgress.Response.CRCReceived = b;
                                    }
                                    else
                                    {
                                        CommandInProgress.Response.CRCReceived |= (ushort)(b << 8);
                                    }

                                }

                                CommandInProgress.Response.BytesWanted -= 1;

                                // At -2 the data stream is rewound so the caller can read it, and
                                // the computed CRC is compared with the received value, which
                                // arrived low byte first.
                                if (CommandInProgress.Response.BytesWanted == -2)
                                {
                                    // Last byte received!
                                    CommandInProgress.Response.ResponseStream.Seek(0, System.IO.SeekOrigin.Begin);

                                    if (CommandInProgress.CRC.GetCRC() == CommandInProgress.Response.CRCReceived)
                                    {
                                        CommandInProgress.Response.Status = FlexbusResponseStatus.Success;
                                        MMTimeout = null;
                                        CommandInProgress.State = FlexbusCommandState.Completed;
                                        CommandInProgress = null;

                                    }
                                    else
                                    {
                                        // Clears all buffered bytes, including any still queued
                                        // behind this one in the drain loop, before resending or
                                        // giving up; this also ends the loop.
                                        _interface.ClearRXBuffer();

                                        if (CommandInProgress._Retries == 0)
                                        {
                                            CommandInProgress.Response.Status = FlexbusResponseStatus.CRCError;
                                            CommandInProgress.State = FlexbusCommandState.Completed;
                                            MMTimeout = null;

                                            CommandInProgress.State = FlexbusCommandState.Completed;
                                            CommandInProgress = null;
                                        }
                                        else
                                        {
                                            CommandInProgress._Retries -= 1;

                                            TransmitCommand(CommandInProgress);

                                            if (MultiMaster)
                                            {
                                                CommandInProgress.CommandTimeout = new FlexbusTimeout(CommandInProgress.Timeout
                                                    + GetMultiMasterTimeoutValue());
                                            }
                                            else
                                            {
                                                CommandInProgress.CommandTimeout = new FlexbusTimeout(CommandInProgress.Timeout);
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception raised while handling timeouts or bytes completes the outstanding
                // command with IOError; the exception itself is discarded.
                if (CommandInProgress != null)
                {
                    CommandInProgress.State = FlexbusCommandState.Completed;
                    CommandInProgress.Response.Status = FlexbusResponseStatus.IOError;
                    CommandInProgress = null;
                }
            }
        }

        /// <summary>
        /// Resets the command for a new attempt and writes one frame: a length byte, the command
        /// number, the parameters, then the CRC of those bytes, low byte first.
        /// </summary>
        protected void TransmitCommand(FlexbusCommand cmd)
        {
            // BytesExpected is widened to short so that the countdown can go below zero.
            cmd.Response = new FlexbusCommandResponse(cmd.BytesExpected);
            
            // Clears the receive buffer before sending, so only bytes arriving after this frame
            // count as its reply.
            _interface.ClearRXBuffer();
            cmd.State = FlexbusCommandState.InProgress;
            cmd.CRC = new FlexbusCRC();

            // The length counts every byte after itself in both directions. Example: 3 parameter
            // bytes and 4 expected bytes give 1+3+2+4+2 = 12. The sum is cast to byte, so totals
            // above 255 wrap.
            byte len = (byte)(1                                    // 1 Byte Command
                + (byte)cmd.ParameterStream.Length            // Parameters
                + 2                                                    // CRC
                + cmd.BytesExpected                                    // Response Data
                + 2);                                                   // CRC Response

            _interface.WriteByte(len);
            cmd.CRC.AddByte(len);

            _interface.WriteByte(cmd.CommandNr);
            cmd.CRC.AddByte(cmd.CommandNr);

            // Rewinds before reading because parameter writes leave the position at the end; on a
            // resend the parameters are read again from the start.
            cmd.ParameterStream.Seek(0, System.IO.SeekOrigin.Begin);

            while (cmd.ParameterStream.Position < cmd.ParameterStream.Length)
            {
                byte b = (byte)cmd.ParameterStream.ReadByte();
                _interface.WriteByte(b);
                cmd.CRC.AddByte(b);
            }

            ushort crc = cmd.CRC.GetCRC();

            _interface.WriteByte((byte)(crc & 0xFF));
            // The sent CRC bytes are also fed into the CRC, so the reply's CRC continues from the
            // state after the whole request frame.
            cmd.CRC.AddByte((byte)(crc & 0xFF));

            _interface.WriteByte((byte)((crc >> 8) & 0xFF));
            cmd.CRC.AddByte((byte)((crc >> 8) & 0xFF));
        }

        /// <summary>
        /// Empties both queues and drops the outstanding command without changing the State or
        /// Response of any of them, then shuts the interface down.
        /// </summary>
        public override void Shutdown()
        {
            lock (ProcessLock)
            {
                lock (CommandQueue)
                {
                    CommandQueue.Clear();
                }

                lock (PriorityCommandQueue)
                {
                    PriorityCommandQueue.Clear();
                }

                if (CommandInProgress != null)
                {
                    lock (CommandInProgress)
                    {
                        CommandInProgress = null;
                    }
                }

                lock (_interface)
                {
                    _interface.Shutdown();
                }
            }
        }
    }
}
