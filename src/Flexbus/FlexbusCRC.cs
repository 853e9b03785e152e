/*
 * Computes a 16-bit CRC with polynomial 0x1021, most significant bit first, starting from 0x1D0F
 * with no final XOR. Bytes are fed in one at a time, and GetCRC returns the running value at any
 * point.
 */
namespace Flexbus
{
    public class FlexbusCRC
    {
        public static ushort CRCPolynome = 0x1021;
        public static ushort CRCStart = 0x1D0F;
        protected ushort _CRCValue;
        
        public FlexbusCRC()
        {
            this._CRCValue = CRCStart;
        }

        public byte AddByte(byte b)
        {
            ushort j = 0;

            // The byte enters the high half of the register. Each of the eight shift steps then
            // XORs in the polynomial when bit 15 was set before the shift.
            _CRCValue = (ushort)((b << 8) ^ _CRCValue);

            for (; j < 8; j++)
            {
                if ((_CRCValue & 0x8000) == 0x8000)
                {
                    _CRCValue = (ushort)((_CRCValue << 1) ^ CRCPolynome);
                }
                else
                {
                    _CRCValue <<= 1;
                }
            }

            return b;
        }

        public void AddBytes(byte[] by)
        {
            foreach (byte b in by)
            {
                this.AddByte(b);
            }
        }

        public ushort GetCRC()
        {
            return _CRCValue;
        }
    }
}
