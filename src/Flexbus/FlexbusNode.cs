/*
 * Base for bus nodes that share a byte interface and must release it in Shutdown.
 */
namespace Flexbus
{
    public abstract class FlexbusNode
    {
        protected FlexbusInterface _interface = null;

        public FlexbusNode(FlexbusInterface intf)
        {
            this._interface = intf;
        }

        public abstract void Shutdown();
    }
}
