// Stands in for a TWAIN scanner device and its driver library (Atalasoft.Twain), which cannot be had here.
// Written from the program's calls only. There is one scanner when the environment variable SCANNER_PAGES
// names a folder holding page images, and none otherwise.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Atalasoft.Twain
{
    public delegate void ImageAcquiredEventHandler(object sender, AcquireEventArgs e);

    public delegate void AsynchronousExceptionEventHandler(object sender, AsynchronousExceptionEventArgs e);

    public class AcquireEventArgs : EventArgs
    {
        private Bitmap image;

        public AcquireEventArgs(Bitmap image)
        {
            this.image = image;
        }

        public Bitmap Image { get { return image; } }
    }

    public class AsynchronousExceptionEventArgs : EventArgs
    {
    }

    public enum DeviceCapability
    {
        AutomaticFeeder
    }

    public class DeviceCollection
    {
        private List<Device> devices = new List<Device>();

        internal void Add(Device device)
        {
            devices.Add(device);
        }

        public int Count { get { return devices.Count; } }

        public Device this[int index] { get { return devices[index]; } }

        public Device Default { get { return devices.Count > 0 ? devices[0] : null; } }
    }

    public class Acquisition : IDisposable
    {
        private DeviceCollection devices = new DeviceCollection();

        public event ImageAcquiredEventHandler ImageAcquired;

        public event AsynchronousExceptionEventHandler AsynchronousException;

        public Acquisition(IWin32Window parentWindow)
        {
            Device scanner = new Device(this, Environment.GetEnvironmentVariable("SCANNER_PAGES"));
            if (scanner.PageFiles().Length > 0)
                devices.Add(scanner);
        }

        /// <summary>The driver library is always present; whether a scanner is attached shows in Devices.</summary>
        public bool SystemHasTwain { get { return true; } }

        public DeviceCollection Devices { get { return devices; } }

        /// <summary>There is at most one source, so the selection dialog picks it.</summary>
        public Device ShowSelectSource()
        {
            return devices.Default;
        }

        internal void OnImageAcquired(Bitmap image)
        {
            if (ImageAcquired != null)
                ImageAcquired(this, new AcquireEventArgs(image));
        }

        internal void OnAsynchronousException()
        {
            if (AsynchronousException != null)
                AsynchronousException(this, new AsynchronousExceptionEventArgs());
        }

        public void Dispose()
        {
        }
    }
}
