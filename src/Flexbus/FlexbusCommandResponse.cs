/*
 * Collects the response data bytes and the received CRC for one transmission. BytesWanted counts
 * down from the expected data length, past zero, to -2 as the data and then the two CRC bytes
 * arrive. Status leaves NotReady when the master finishes the command.
 */
namespace Flexbus
{
    public class FlexbusCommandResponse
    {
        protected System.IO.MemoryStream _ResponseStream;

        public System.IO.MemoryStream ResponseStream
        {
            get { return _ResponseStream; }
        }

        public FlexbusResponseStatus Status
        {
            get { return _Status; }
            internal set
            {
                _Status = value;
            }
        }
        protected FlexbusResponseStatus _Status = FlexbusResponseStatus.NotReady;

        public short BytesWanted = 0;

        public ushort CRCReceived = FlexbusCRC.CRCStart;

        public FlexbusCommandResponse(short byteswanted)
        {
            BytesWanted = byteswanted;
            _ResponseStream = new System.IO.MemoryStream();
        }
    }
}
