// Stand-in for FTDI's FTD2XX_NET driver wrapper, which needs the chip and its native driver.
// It lists the devices named in the environment variable FTDI_DEVICES, entries
// "serial|description|port" separated by ';', and none when it is unset. SetBitMode drives no
// line.
using System;
using System.Collections.Generic;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED
        }

        public class FT_DEVICE_INFO_NODE
        {
            public string SerialNumber;
            public string Description;
        }

        private string[] opened = null;

        private static List<string[]> Devices()
        {
            List<string[]> devices = new List<string[]>();
            string list = Environment.GetEnvironmentVariable("FTDI_DEVICES") ?? "";
            foreach (string entry in list.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = entry.Split('|');
                if (fields.Length == 3)
                    devices.Add(fields);
            }
            return devices;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)Devices().Count;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Fills devicelist from its start; it must hold GetNumberOfDevices entries.
        /// </summary>
        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            List<string[]> devices = Devices();
            for (int i = 0; i < devices.Count && i < devicelist.Length; i++)
            {
                devicelist[i] = new FT_DEVICE_INFO_NODE();
                devicelist[i].SerialNumber = devices[i][0];
                devicelist[i].Description = devices[i][1];
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            opened = Devices().Find(d => d[0] == serialnumber);
            return opened == null ? FT_STATUS.FT_DEVICE_NOT_FOUND : FT_STATUS.FT_OK;
        }

        public FT_STATUS GetCOMPort(out string ComPortName)
        {
            ComPortName = opened == null ? "" : opened[2];
            return opened == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS SetBitMode(byte ucMask, byte ucBitMode)
        {
            return opened == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            opened = null;
            return FT_STATUS.FT_OK;
        }
    }
}
