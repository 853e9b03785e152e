/*
 * Exercises the Flexbus master against TestDevice, an in-memory FlexbusInterface that records each
 * written byte in Written and serves queued bytes from Incoming. A test adds commands, calls
 * ProcessQueue to send a frame and ProcessReceive to read the reply, then checks the command's
 * State and Response. Frames are expected as a length byte, the command number, the parameters,
 * then the CRC low byte and high byte. Reply computes its CRC over all of Written followed by the
 * reply data, so a reply is valid only while Written holds just the frame in flight. xUnit builds
 * a new class instance for each test, so every test starts with an empty device.
 */
using System.Collections.Generic;
using System.Text;
using Flexbus;
using Xunit;

namespace YAABStudio.Tests
{
    /// <summary>
    /// The test plays the device: it reads what the master wrote and queues the reply.
    /// </summary>
    class TestDevice : FlexbusInterface
    {
        /// <summary>
        /// ReadByte dequeues from here, so reading past the queued reply throws
        /// InvalidOperationException; GetRXBufferLength reports how many bytes are still waiting.
        /// </summary>
        public Queue<byte> Incoming = new Queue<byte>();
        public List<byte> Written = new List<byte>();

        public override byte ReadByte() { return Incoming.Dequeue(); }
        public override void WriteByte(byte b) { Written.Add(b); }
        public override long GetRXBufferLength() { return Incoming.Count; }
        internal override void ClearRXBuffer() { Incoming.Clear(); }
        public override void Shutdown() { }

        /// <summary>
        /// Queues data and the CRC that continues from the frame last written.
        /// </summary>
        public void Reply(byte[] data, ushort crcXor)
        {
            // The CRC runs over the whole written frame and then the reply data, continuing one
            // checksum across request and reply.
            FlexbusCRC crc = new FlexbusCRC();
            crc.AddBytes(Written.ToArray());
            crc.AddBytes(data);
            // A crcXor of 0 leaves the CRC valid; any other value flips those bits, for example
            // 0x0001 spoils the low byte and 0x0100 the high byte.
            ushort value = (ushort)(crc.GetCRC() ^ crcXor);
            foreach (byte b in data) Incoming.Enqueue(b);
            // The CRC is queued low byte first, matching the order the master writes it.
            Incoming.Enqueue((byte)(value & 0xFF));
            Incoming.Enqueue((byte)(value >> 8));
        }
    }

    public class FlexbusMasterTests
    {
        TestDevice device = new TestDevice();
        FlexbusMaster master;

        public FlexbusMasterTests()
        {
            master = new FlexbusMaster(device);
        }

        FlexbusCommand Command(byte nr, byte expected, long timeout)
        {
            // BytesExpected is the reply data length the master waits for, and Timeout limits how
            // long it waits.
            FlexbusCommand cmd = new FlexbusCommand(0, nr);
            cmd.BytesExpected = expected;
            cmd.Timeout = timeout;
            return cmd;
        }

        [Fact]
        public void CRCMatchesTheCheckValue()
        {
            FlexbusCRC crc = new FlexbusCRC();
            // "123456789" is the usual input for a CRC check value, so this pins the algorithm and
            // its settings.
            crc.AddBytes(Encoding.ASCII.GetBytes("123456789"));
            Assert.Equal(0xE5CC, crc.GetCRC());
        }

        [Fact]
        public void FrameHoldsLengthCommandParametersAndCRC()
        {
            FlexbusCommand cmd = Command(0x03, 4, 1000);
            cmd.AddParameters(new byte[] { 0x10, 0x20, 0x30 }, 3);
            master.AddCommand(cmd);
            master.ProcessQueue();

            FlexbusCRC crc = new FlexbusCRC();
            crc.AddBytes(new byte[] { 12, 0x03, 0x10, 0x20, 0x30 });
            // One ProcessQueue call writes exactly one whole frame: 12, the command 0x03, the
            // three parameters, then the CRC low and high bytes.
            Assert.Equal(new byte[] { 12, 0x03, 0x10, 0x20, 0x30, (byte)crc.GetCRC(), (byte)(crc.GetCRC() >> 8) }, device.Written.ToArray());
            // After sending, the command waits for its reply rather than completing.
            Assert.Equal(FlexbusCommandState.InProgress, cmd.State);
        }

        [Fact]
        public void ParametersAddedAfterTheGivenOnesAreAppended()
        {
            byte[] given = { 0x10, 0x20 };
            FlexbusCommand cmd = new FlexbusCommand(0, 0x03, given);
            cmd.AddParameters(0x30);

            Assert.Equal(new byte[] { 0x10, 0x20, 0x30 }, cmd.ParameterStream.ToArray());
            // The array given to the constructor stays two bytes long, so appending writes to the
            // command's own stream and not to the caller's array.
            Assert.Equal(new byte[] { 0x10, 0x20 }, given);
        }

        [Fact]
        public void ReplyWithRightCRCIsAccepted()
        {
            FlexbusCommand cmd = Command(0x01, 2, 1000);
            master.AddCommand(cmd);
            master.ProcessQueue();
            device.Reply(new byte[] { 0xAB, 0xCD }, 0);
            master.ProcessReceive();

            // A reply of exactly BytesExpected bytes with a matching CRC completes the command
            // with Success and its data.
            Assert.Equal(FlexbusCommandState.Completed, cmd.State);
            Assert.Equal(FlexbusResponseStatus.Success, cmd.Response.Status);
            Assert.Equal(new byte[] { 0xAB, 0xCD }, cmd.Response.ResponseStream.ToArray());
        }

        [Fact]
        public void CRCErrorIsRetriedThenFails()
        {
            FlexbusCommand cmd = Command(0x01, 1, 1000);
            cmd.Retries = 1;
            master.AddCommand(cmd);
            master.ProcessQueue();
            device.Reply(new byte[] { 0x55 }, 0x0001);
            master.ProcessReceive();

            // The bad CRC makes the master resend the four-byte frame (length, command, two CRC
            // bytes), so Written grows from 4 to 8 and the one retry is used.
            Assert.Equal(8, device.Written.Count);
            Assert.Equal(FlexbusCommandState.InProgress, cmd.State);

            // Dropping the first frame leaves only the resent one, so Reply's CRC continues from
            // the frame now in flight.
            device.Written.RemoveRange(0, 4);
            device.Reply(new byte[] { 0x55 }, 0x0100);
            master.ProcessReceive();

            Assert.Equal(FlexbusCommandState.Completed, cmd.State);
            // The second bad CRC finds no retries left, so the command completes with CRCError
            // instead of being sent again.
            Assert.Equal(FlexbusResponseStatus.CRCError, cmd.Response.Status);
        }

        [Fact]
        public void NoReplyTimesOut()
        {
            // A timeout of 0 expires at the first ProcessReceive, when nothing has been queued to
            // read.
            FlexbusCommand cmd = Command(0x01, 1, 0);
            master.AddCommand(cmd);
            master.ProcessQueue();
            master.ProcessReceive();

            Assert.Equal(FlexbusCommandState.Completed, cmd.State);
            Assert.Equal(FlexbusResponseStatus.Timeout, cmd.Response.Status);
        }

        [Fact]
        public void PriorityCommandGoesFirst()
        {
            FlexbusCommand normal = Command(0x01, 0, 1000);
            FlexbusCommand priority = Command(0x02, 0, 1000);
            master.AddCommand(normal);
            master.AddCommandPriority(priority);
            master.ProcessQueue();

            // Written[1] is the command byte of the first frame, so 0x02 shows the priority
            // command was sent ahead of the one queued before it.
            Assert.Equal(0x02, device.Written[1]);
            Assert.Equal(FlexbusCommandState.InProgress, priority.State);
            // One ProcessQueue sends one command, leaving the normal one waiting.
            Assert.Equal(FlexbusCommandState.InQueue, normal.State);
        }
    }
}
