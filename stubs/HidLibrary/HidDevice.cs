// Stands in for the HID library (HidLibrary) and the QUANOMEX device behind it:
// a device is a folder; every written report is answered by QuanomexDevice.
using System;
using System.IO;

namespace HidLibrary
{
    public class HidDevice
    {
        private byte[] reply;

        public HidDevice(string devicePath, int vendorId, int productId)
        {
            DevicePath = devicePath;
            Attributes = new HidDeviceAttributes(vendorId, productId);
            Capabilities = new HidDeviceCapabilities();
        }

        public string DevicePath { get; private set; }
        public HidDeviceAttributes Attributes { get; private set; }
        public HidDeviceCapabilities Capabilities { get; private set; }
        public bool IsOpen { get; private set; }

        public void OpenDevice()
        {
            if (!Directory.Exists(DevicePath))
                throw new IOException("Device not connected: " + DevicePath);
            IsOpen = true;
        }

        public void CloseDevice()
        {
            IsOpen = false;
        }

        public bool Write(byte[] data)
        {
            reply = null;
            if (!IsOpen || !Directory.Exists(DevicePath))
                return false;
            // This stub works out the answer at once from the device folder and keeps it for the
            // next Read, whereas HidLibrary sends the report to the device.
            reply = QuanomexDevice.Get(DevicePath).Answer(data);
            return true;
        }

        // No answer within the time: empty data, as a timed-out read gives.
        public HidDeviceData Read(int timeout)
        {
            byte[] data = reply ?? new byte[0];
            reply = null;
            return new HidDeviceData(data);
        }
    }

    public class HidDeviceAttributes
    {
        public HidDeviceAttributes(int vendorId, int productId)
        {
            VendorId = vendorId;
            ProductId = productId;
            VendorHexId = "0x" + vendorId.ToString("X4");
            ProductHexId = "0x" + productId.ToString("X4");
        }

        public int VendorId { get; private set; }
        public int ProductId { get; private set; }
        public string VendorHexId { get; private set; }
        public string ProductHexId { get; private set; }
    }

    public class HidDeviceCapabilities
    {
        public HidDeviceCapabilities()
        {
            // Fixed here, whereas HidLibrary takes the report lengths from the device's
            // capabilities.
            InputReportByteLength = 65;
            OutputReportByteLength = 65;
        }

        public short InputReportByteLength { get; private set; }
        public short OutputReportByteLength { get; private set; }
    }

    public class HidDeviceData
    {
        public HidDeviceData(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
