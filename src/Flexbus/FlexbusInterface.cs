/*
 * Abstract byte transport that the master writes frames to and reads buffered response bytes from.
 */
namespace Flexbus
{
    public abstract class FlexbusInterface
    {
        public abstract byte ReadByte();
        public abstract void WriteByte(byte b);

        public abstract long GetRXBufferLength();
        internal abstract void ClearRXBuffer();

        public abstract void Shutdown();
    }
}
