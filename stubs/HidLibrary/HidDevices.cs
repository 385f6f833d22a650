// Stands in for the HID library (HidLibrary) and the QUANOMEX device behind it.
// The plugged devices are the subfolders of the folder named by the
// environment variable HIDLIBRARY_DEVICES (vendor 0x04D8, product 0x003F).
using System;
using System.Collections.Generic;
using System.IO;

namespace HidLibrary
{
    public class HidDevices
    {
        public const int QuanomexVendorId = 0x04D8;
        public const int QuanomexProductId = 0x003F;

        public static HidDevice[] Enumerate(int vendorId, int productId)
        {
            List<HidDevice> devices = new List<HidDevice>();
            string folder = Environment.GetEnvironmentVariable("HIDLIBRARY_DEVICES");
            if (vendorId != QuanomexVendorId || productId != QuanomexProductId)
                return devices.ToArray();
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return devices.ToArray();

            string[] paths = Directory.GetDirectories(folder);
            Array.Sort(paths, StringComparer.Ordinal);
            foreach (string path in paths)
                devices.Add(new HidDevice(Path.GetFullPath(path), vendorId, productId));
            return devices.ToArray();
        }
    }
}
