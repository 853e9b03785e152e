using System;
using System.Threading;
using Flexbus;

namespace YAABStudio
{
    /// <summary>
    /// This class handles an YAAB device. It handles all communication with the device.
    /// </summary>
    public class YAAB
    {
        /// <summary>
        /// The FTDI device serial number
        /// </summary>
        public string ftdiSerialnumber;
        /// <summary>
        /// The FTDI device description
        /// </summary>
        public string ftdiDescription;
        /// <summary>
        /// The YAAB COM port
        /// 
        /// This is the serial COM port on the host currently running YAAB.
        /// </summary>
        public string ftdiComPort;
        /// <summary>
        /// The YAAB bootloader version.
        /// </summary>
        public uint yaabVersion;
        public byte yaabRevision;

        /// <summary>
        /// The communications interface
        /// </summary>
        private FlexbusMaster fbMaster;
        /// <summary>
        /// The serial interface
        /// </summary>
        private FlexbusSerialInterface fbInterface;
        /// <summary>
        /// A thread for communication with the YAAB device.
        /// </summary>
        private FlexbusMasterProcessThread fbThread;

        /// <summary>
        /// Whether this YAAB is connected
        /// </summary>
        public bool IsConnected
        {
            get { return fbMaster != null;  }
        }
        /// <summary>
        /// A version string for YAAB.
        /// </summary>
        public string yaabVersionString
        {
            get
            {
                // Packed decimal layout, most to least significant: MM mmm ppp rr. For example,
                // 102003005 gives major 1, minor 20, patch 30, revision 5 ("1.20.30b5"). A
                // revision of 0 drops the "b" suffix.
                byte revision = (byte)(yaabVersion % 100);
                byte patch = (byte)((yaabVersion / 100) % 1000);
                byte minor = (byte)((yaabVersion / 100000) % 1000);
                // Only two decimal digits are kept for the major number. A uint tops out near
                // 4.29e9, so the result never exceeds 42 and fits in a byte.
                byte major = (byte)((yaabVersion / 100000000) % 100);

                // yaabRevision is the board revision, not the bootloader revision. Both are read
                // from the same version reply in EnterBootloader.
                return "rev. " + yaabRevision + " (bootloader " + major + "." + minor + "." + patch + (revision > 0 ? "b" + revision : "") + ")";
            }
 
        }
        /// <summary>
        /// The size of the flash memory on the YAAB device.
        /// </summary>
        public int flashSize
        {
            get
            {
                // Revisions 0 and 1 give 0x70 blocks of 128 bytes, which is 14336 bytes. Revision
                // 2 gives 0xF0 blocks, which is 30720 bytes. Any other revision gives 0, so
                // size-based checks reject it.
                switch (yaabRevision)
                {
                    case 0:
                        return 0x70 * 128;
                    case 1:
                        return 0x70 * 128;
                    case 2:
                        return 0xF0 * 128;
                    default:
                        return 0;

                }
            }
        }
        /// <summary>
        /// The number of flash blocks on the YAAB device
        /// </summary>
        public int flashBlocks
        {
            get
            {
                // These counts must stay equal to flashSize / flashBlockSize for each revision.
                // Callers can use either value.
                switch (yaabRevision)
                {
                    case 0:
                        return 0x70;
                    case 1:
                        return 0x70;
                    case 2:
                        return 0xF0;
                    default:
                        return 0;
                }
            }
        }
        /// <summary>
        /// Whether this revision has partial updates
        /// </summary>
        public bool HasPartialUpdates
        {
            get
            {
                // Only revision 2 gets true. This matches the revision > 1 test in ClearFlash.
                switch (yaabRevision)
                {
                    case 0:
                        return false;
                    case 1:
                        return false;
                    case 2:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The size of the flash blocks on the YAAB device.
        /// </summary>
        public int flashBlockSize
        {
            get
            {
                return 128;
            }
        }
        /// <summary>
        /// The size of the EEPROM memory on the YAAB device.
        /// </summary>
        public int eepromSize
        {
            get
            {
                return eepromBlocks * eepromBlockSize;
            }
        }
        /// <summary>
        /// The number of EEPROM blocks on the YAAB device.
        /// </summary>
        public int eepromBlocks
        {
            get
            {
                // Revisions 0 and 1 use 4 blocks of 128 bytes, which is 0x200 bytes. Revision 2
                // reports 8 blocks, which is 1024 bytes. eepromSize is their product.
                switch (yaabRevision)
                {
                    case 0:
                        return 4;
                    case 1:
                        return 4;
                    case 2:
                        return 8;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// The size of each EEPROM block on the YAAB device
        /// </summary>
        public int eepromBlockSize
        {
            get
            {
                return 128;
            }
        }

        /// <summary>
        /// YAAB object constructor
        /// </summary>
        /// <param name="snr">The FTDI serial number</param>
        /// <param name="desc">The FTDI description</param>
        public YAAB(string snr, string desc)
        {
            this.ftdiSerialnumber = snr;
            this.ftdiDescription = desc;

            // The FTDI handle is opened only long enough to read the COM port name and is closed
            // again. The serial port can then be opened by FlexbusSerialInterface later.
            Program.ftdi.OpenBySerialNumber(ftdiSerialnumber);
            string com;
            Program.ftdi.GetCOMPort(out com);
            this.ftdiComPort = com;
            Program.ftdi.Close();
        }

        /// <summary>
        /// String representation of this device
        /// </summary>
        /// <returns>The FTDI description for compatibility</returns>
        public override string ToString()
        {
            return this.ftdiDescription;
        }
        /// <summary>
        /// Forces the YAAB device into bootloader through DTR reset.
        /// </summary>
        public void EnterBootloader()
        {
            // Any existing Flexbus session is torn down first, so its thread and port are released
            // before the reset and the reopen.
            if(fbMaster != null)
                Disconnect();

            // Pulse DTR to reset the device
            Program.ftdi.OpenBySerialNumber(ftdiSerialnumber);
            // Bit-bang mode with mask 0x10 and value 0x20 pulses the reset line for about 10 ms.
            // Mode 0 then returns the chip to normal UART use. The 100 ms wait gives the
            // bootloader time to start before the port is opened.
            Program.ftdi.SetBitMode(0x10, 0x20);
            Thread.Sleep(10);
            Program.ftdi.SetBitMode(0x00, 0x00);
            Thread.Sleep(100);
            // The FTDI handle must be closed before the COM port is opened. Otherwise the serial
            // open would compete for the same device.
            Program.ftdi.Close();

            // Open Flexbus connection
            fbInterface = new FlexbusSerialInterface();
            // The baud rate is chosen from the FTDI description text, not from yaabRevision,
            // because the revision is only known after the version reply. Revisions 0 and 1 run at
            // 38400, and all others at 76800 (9600 * 8).
            if(ftdiDescription.StartsWith("YAAB rev. 1") || ftdiDescription.StartsWith("YAAB rev. 0"))
                fbInterface.Open(this.ftdiComPort, 38400, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
            else
                fbInterface.Open(this.ftdiComPort, 9600 * 8, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
            fbMaster = new FlexbusMaster(fbInterface);
            fbThread = new FlexbusMasterProcessThread(fbMaster);
            fbThread.Start();

            // Test Flexbus connection with GetBootloaderVersion
            FlexbusCommand versionCommand = new FlexbusCommand(0x00);
            // Command 0x01 asks for the bootloader version. The expected reply is 5 bytes: a
            // little-endian uint version followed by one revision byte.
            versionCommand.CommandNr = 0x01;
            versionCommand.BytesExpected = 5;
            versionCommand.Timeout = 100;

            // This waits until the process thread marks the command Completed. Completion also
            // covers a timeout, so the status must be checked afterwards.
            fbMaster.AddCommand(versionCommand);
            while (versionCommand.State != FlexbusCommandState.Completed) ;

            if (versionCommand.Response.Status == FlexbusResponseStatus.Success)
            {
                uint version = (uint)(versionCommand.Response.ResponseStream.ReadByte());
                version |= (uint)(versionCommand.Response.ResponseStream.ReadByte() << 8);
                version |= (uint)(versionCommand.Response.ResponseStream.ReadByte() << 16);
                version |= (uint)(versionCommand.Response.ResponseStream.ReadByte() << 24);
                yaabVersion = version;
                yaabRevision = (byte)(versionCommand.Response.ResponseStream.ReadByte());
            }
            else
            {
                // If the version read fails, the link is stopped before throwing. fbMaster is then
                // null, so IsConnected reports false.
                FlexbusStop();
                throw new Exception("Failed connecting to YAAB - " + versionCommand.Response.Status.ToString());
            }
        }

        /// <summary>
        /// Clears the flash memory on a YAAB device.
        /// 
        /// <see cref="HasPartialUpdates"/>
        /// </summary>
        /// <returns>true</returns>
        public bool ClearFlash()
        {
            // Only revision 2 and later take a separate erase command. Earlier revisions skip it
            // and still return true.
            if (yaabRevision > 1)
            {
                FlexbusCommand clearFlashCommand = new FlexbusCommand(0x00);
                clearFlashCommand.CommandNr = 0x07;
                // An erase of the whole flash gets a 1500 ms timeout, longer than the 100 ms
                // version probe.
                clearFlashCommand.Timeout = 1500;
                clearFlashCommand.BytesExpected = 0;

                fbMaster.AddCommand(clearFlashCommand);
                while (clearFlashCommand.State != FlexbusCommandState.Completed)
                {
                    Thread.Sleep(10);
                }

                if (clearFlashCommand.Response.Status != FlexbusResponseStatus.Success)
                {
                    FlexbusStop();
                    throw new Exception("Error communicating with YAAB: " + clearFlashCommand.Response.Status.ToString());
                }
            }
            return true;
        }
        /// <summary>
        /// Sends a block in memory to the YAAB device
        /// </summary>
        /// <param name="eeprom">EEPROM or flash memory</param>
        /// <param name="block">The block number</param>
        /// <param name="data">The data to send</param>
        public void SendBlock(bool eeprom, int block, byte[] data)
        {
            System.Console.WriteLine("Writing block " + block);

            FlexbusCommand sendBlockCommand = new FlexbusCommand(0x00);

            // Command 0x05 writes EEPROM and 0x03 writes flash. Both take a 2-byte little-endian
            // byte address and then exactly one block of data.
            sendBlockCommand.CommandNr = eeprom ? (byte)0x05 : (byte)0x03;
            sendBlockCommand.BytesExpected = 0;
            sendBlockCommand.Timeout = 5000;

            // The address is a byte offset, block times 128. For example, block 3 gives 384, sent
            // as 0x80 then 0x01. The ushort cast wraps at 65536, which is beyond every flash size
            // listed here.
            ushort bptr = (ushort)(block * (eeprom ? eepromBlockSize : flashBlockSize));

            sendBlockCommand.AddParameters((byte)bptr);
            sendBlockCommand.AddParameters((byte)(bptr >> 8));

            // Exactly one block of bytes is sent from data. data must hold at least 128 bytes, and
            // any bytes past 128 are ignored.
            for (int i = 0; i < (eeprom ? eepromBlockSize : flashBlockSize); i++)
            {
                sendBlockCommand.AddParameters(data[i]);
            }

            fbMaster.AddCommand(sendBlockCommand);
            while (sendBlockCommand.State != FlexbusCommandState.Completed)
            {
                Thread.Sleep(10);
            }

            // Every failed command shuts the link down before throwing. A new EnterBootloader is
            // then needed before any further command.
            if (sendBlockCommand.Response.Status != FlexbusResponseStatus.Success)
            {
                FlexbusStop();
                throw new Exception("Error communicating with YAAB: " + sendBlockCommand.Response.Status.ToString());
            }
        }

        /// <summary>
        /// Disconnects from the YAAB device.
        /// </summary>
        public void Disconnect()
        {
            // This assumes a live session. It must not be called when fbThread or fbMaster was
            // never set, unlike FlexbusStop, which swallows such failures.
            fbThread.Stop();
            fbMaster.Shutdown();
            fbMaster = null;
        }

        /// <summary>
        /// This function asks the YAAB device to calculate the EEPROM CRC.
        /// </summary>
        /// <returns>The EEPROM CRC</returns>
        public ushort GetEEPROMCRC()
        {
            FlexbusCommand getHashCommand = new FlexbusCommand(0x00);

            getHashCommand.CommandNr = 0x06;
            getHashCommand.BytesExpected = 2;
            getHashCommand.Timeout = 5000;

            fbMaster.AddCommand(getHashCommand);
            while (getHashCommand.State != FlexbusCommandState.Completed)
            {
                Thread.Sleep(10);
            }

            if (getHashCommand.Response.Status != FlexbusResponseStatus.Success)
            {
                FlexbusStop();
                throw new Exception("Error communicating with YAAB: " + getHashCommand.Response.Status.ToString());
            }

            // The CRC comes back low byte first.
            ushort hash = (byte)(getHashCommand.Response.ResponseStream.ReadByte());
            hash |= (ushort)((byte)(getHashCommand.Response.ResponseStream.ReadByte()) << 8);
            return hash;
        }

        /// <summary>
        /// Get the flash CRC from the YAAB device.
        /// </summary>
        /// <returns>The flash CRC</returns>
        public ushort GetFlashCRC()
        {
            FlexbusCommand getHashCommand = new FlexbusCommand(0x00);

            getHashCommand.CommandNr = 0x04;
            getHashCommand.BytesExpected = 2;
            // The flash CRC gets 15 s because the device checksums the whole flash before it
            // replies.
            getHashCommand.Timeout = 15000;

            fbMaster.AddCommand(getHashCommand);
            while (getHashCommand.State != FlexbusCommandState.Completed)
            {
                Thread.Sleep(10);
            }

            if (getHashCommand.Response.Status != FlexbusResponseStatus.Success)
            {
                FlexbusStop();
                throw new Exception("Error communicating with YAAB: " + getHashCommand.Response.Status.ToString());
            }

            ushort hash = (byte)(getHashCommand.Response.ResponseStream.ReadByte());
            hash |= (ushort)((byte)(getHashCommand.Response.ResponseStream.ReadByte()) << 8);
            return hash;
        }

        /// <summary>
        /// Tells the YAAB bootloader to start the main program, known as YAAB.
        /// </summary>
        public void RunYAAB()
        {
            FlexbusCommand runProgramCommand = new FlexbusCommand(0x00);
            runProgramCommand.CommandNr = 0x02;
            runProgramCommand.BytesExpected = 0;
            runProgramCommand.Timeout = 5000;

            fbMaster.AddCommand(runProgramCommand);
            while (runProgramCommand.State != FlexbusCommandState.Completed)
            {
                Thread.Sleep(10);
            }

            if (runProgramCommand.Response.Status != FlexbusResponseStatus.Success)
            {
                FlexbusStop();
                throw new Exception("Error communicating with YAAB: " + runProgramCommand.Response.Status.ToString());
            }
        }

        /// <summary>
        /// Stops the Flexbus communication engine without complaining about any failures.
        /// 
        /// <see cref="Disconnect"/>
        /// </summary>
        public void FlexbusStop()
        {
            try
            {
                // Any exception is ignored here, so this can run from error paths even when the
                // link is half open or already stopped.
                fbThread.Stop();
                fbMaster.Shutdown();
                fbMaster = null;
            }
            catch (Exception)
            {
            }
        }
    }
}
