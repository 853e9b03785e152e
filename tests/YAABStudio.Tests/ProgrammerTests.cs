/*
 * Checks for YAAB revisions 0 to 2 that flash and EEPROM sizes equal block count times block size,
 * with Program.ftdi set before the YAAB object is built.
 */
using FTD2XX_NET;
using Xunit;

namespace YAABStudio.Tests
{
    public class ProgrammerTests
    {
        [Fact]
        public void MemorySizesMatchTheirBlocksForEachRevision()
        {
            Program.ftdi = new FTDI();
            YAAB yaab = new YAAB("A1B2C3", "YAAB rev. 2");
            for (byte revision = 0; revision <= 2; revision++)
            {
                yaab.yaabRevision = revision;
                Assert.Equal(yaab.flashBlocks * yaab.flashBlockSize, yaab.flashSize);
                Assert.Equal(yaab.eepromBlocks * yaab.eepromBlockSize, yaab.eepromSize);
            }
        }
    }
}
