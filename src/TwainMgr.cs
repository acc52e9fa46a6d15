/*
 * Runs TWAIN scanning through the Atalasoft Acquisition and Device classes, behind one shared
 * instance from TWAINMgrSingleton. Initialization runs once, on demand. It creates the
 * acquisition, hooks the image and error events, and picks the configured device or the default
 * one. Acquire(string) records a target file and resets the page counter, then opens the device,
 * applies the scan settings and acquires. Each ImageAcquired event writes one page to that file.
 * The acquisition must exist first, so initialization has to run before Acquire or SelectSource.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Atalasoft.Twain;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec.Pdf;
using Atalasoft.Imaging.Codec.Tiff;
using Atalasoft.Imaging.Codec;

namespace ScanNTagApplication
{
    class TWAINMgr
    {
        public IWin32Window parentWindow = null;
        public Acquisition acquisition = null;
        public Device device = null;

        /// <summary>
        /// Cleared after the first attempt whether or not it succeeded, so
        /// CheckIfNeedFirstTimeInitialization does not retry a failed initialization.
        /// </summary>
        public bool didntTryToInitializeYet = true;

        private bool initializedSuccessfully = false;
        public bool InitializedSuccessfully
        {
            get { return initializedSuccessfully; }
        }

        /// <summary>
        /// Shows any initialization exception in a message box instead of passing it on.
        /// </summary>
        public void CheckIfNeedFirstTimeInitialization()
        {
            if (didntTryToInitializeYet == false)
                return;

            try
            {
                InitializeTwain();
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(
                    exc.Message,
                    ResourceMgrSingleton.Instance.GetString("InitializeTwainErrHeader"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    Utilities.AddMessageBoxRtlOptions(0));
            }

            didntTryToInitializeYet = false;
        }

        /// <summary>
        /// Picks the device whose ToString equals the name exactly; when none matches, it falls
        /// back to acquisition.Devices.Default.
        /// </summary>
        public Device GetTwainDeviceByName(string twainDeviceName)
        {
            Device res = null;

            for (int i = 0; i < TWAINMgrSingleton.Instance.acquisition.Devices.Count; i++)
            {
                string deviceName = TWAINMgrSingleton.Instance.acquisition.Devices[i].ToString();

                if (deviceName == twainDeviceName)
                {
                    res = TWAINMgrSingleton.Instance.acquisition.Devices[i];
                    break;
                }
            }

            if (res == null)
                res = acquisition.Devices.Default;

            return res;
        }

        public void InitializeTwain()
        {
            // Reuses an existing acquisition. If TWAIN is missing or reports no devices, the
            // method returns with device unset and InitializedSuccessfully still false.
            if (acquisition == null)
                acquisition = new Acquisition(parentWindow);

            // Do we have TWAIN installed....
            if (acquisition == null || !acquisition.SystemHasTwain || acquisition.Devices.Count == 0)
                return;

            // setup an event handler for any errors.
            acquisition.AsynchronousException += new AsynchronousExceptionEventHandler(acquisition_AsynchronousException);

            // Setup an event to trap the acquired images.
            acquisition.ImageAcquired += new ImageAcquiredEventHandler(acquisition_ImageAcquired);

            // Find the configured device (or the default one)
            device = GetTwainDeviceByName(OperationsMgrSingleton.Instance.Configuration.ScanSettings.source);

            UpdateDeviceParameters();
        }

        /// <summary>
        /// Success here means only that a device has been chosen; no device settings are applied.
        /// </summary>
        public void UpdateDeviceParameters()
        {
            initializedSuccessfully = false;

            // Don't do any device setup if no device is selected
            if (device == null)
                return;

            initializedSuccessfully = true;
        }

        /// <summary>
        /// Closes the device and disposes the acquisition; the finalizer calls it.
        /// </summary>
        private void KillTwain()
        {
            if (device != null)
                device.Close();

            if (acquisition != null)
                acquisition.Dispose();

            device = null;
            acquisition = null;
        }

        /// <summary>
        /// When the dialog returns null, the previously selected device is kept.
        /// </summary>
        public void SelectSource()
        {
            // Display the select source dialog
            Device tempDevice = acquisition.ShowSelectSource();
            if (tempDevice != null)
                device = tempDevice;

            try
            {
                UpdateDeviceParameters();
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(
                    exc.Message,
                    ResourceMgrSingleton.Instance.GetString("InitializeTwainErrHeader"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    Utilities.AddMessageBoxRtlOptions(0));
            }
        }

        /// <summary>
        /// Holds ConstantsSignleton.Instance.checkUpdatesLock for the whole scan, so other code
        /// that locks the same object waits until the scan finishes.
        /// </summary>
        private void Acquire()
        {
            lock (ConstantsSignleton.Instance.checkUpdatesLock)
            {
                // Reset before scanning; only the ImageAcquired handler sets it to true, after a
                // page has been written.
                AcquisitionFinishedSuccessfully = false;

                ScanSettings scanSettings = OperationsMgrSingleton.Instance.Configuration.ScanSettings;

                bool hideTwainGUI = !OperationsMgrSingleton.Instance.Configuration.ScanSettings.showTwainGUI;

                // Opened here and closed in the finally block, even when a setting or the
                // acquisition throws.
                device.Open();

                try
                {
                    device.ModalAcquire = true;
                    device.HideInterface = hideTwainGUI;

                    // The feeder is used only when the device reports the automatic feeder
                    // capability and the ADF setting is on; AutoFeed follows the same result.
                    bool isAutoFeeder = device.QueryCapability(DeviceCapability.AutomaticFeeder, false);
                    device.DocumentFeeder.Enabled = isAutoFeeder && OperationsMgrSingleton.Instance.Configuration.ScanSettings.ADF;
                    device.DocumentFeeder.AutoFeed = device.DocumentFeeder.Enabled;

                    // With the TWAIN dialog hidden, the scan parameters come from the
                    // configuration: A4 frame, the same DPI on both axes, the black-and-white
                    // threshold, and a pixel type with a matching bit depth of 1, 8 or 24. Any
                    // other colour setting falls back to 8-bit grayscale.
                    if (hideTwainGUI)
                    {
                        device.FrameSize = StaticFrameSizeType.A4;
                        device.Resolution = new TwainResolution(scanSettings.DPI, scanSettings.DPI);
                        device.Threshold = scanSettings.bwThreshold;

                        switch (scanSettings.scanColor)
                        {
                            case ScanSettings.ScanColor.BlackAndWhite:
                                device.PixelType = ImagePixelType.BlackAndWhite;
                                device.BitDepth = 1;
                                break;
                            case ScanSettings.ScanColor.Grayscale:
                                device.PixelType = ImagePixelType.Grayscale;
                                device.BitDepth = 8;
                                break;
                            case ScanSettings.ScanColor.Color:
                                device.PixelType = ImagePixelType.Color;
                                device.BitDepth = 24;
                                break;
                            default:
                                device.PixelType = ImagePixelType.Grayscale;
                                device.BitDepth = 8;
                                break;

                        }
                    }
                    device.Acquire();
                }
                finally
                {
                    device.Close();
                }
            }
        }

        public string TempFolderPath;
        string acquistionFilePath;
        /// <summary>
        /// Sets the output file and resets the page counter before scanning, because the
        /// ImageAcquired handler writes to acquistionFilePath and counts pages up from -1.
        /// </summary>
        public void Acquire(string filePath)
        {
            acquistionFilePath = filePath;

            acquistionPage = -1;
            Acquire();
        }

        public void StartNewScanSession()
        {
            Utilities.DeleteAllTempFiles(true);
        }

        /// <summary>
        /// Starts at -1; the handler increments it before saving, so the first page is 0.
        /// </summary>
        int acquistionPage = -1;
        public bool AcquisitionFinishedSuccessfully = false;

        public TWAINMgr()
        {
            // Create a program folder of temp files...
            TempFolderPath = Constants.GetApplicationTempFolder(true);
        }

        /// <summary>
        /// Releases the device and the acquisition when the instance is finalized.
        /// </summary>
        ~TWAINMgr()
        {
            KillTwain();
        }

        /// <summary>
        /// Ignores events with a null image. Each page is converted to an AtalaImage and saved to
        /// the same file, with true as the last argument for every page after the first. Both
        /// images are disposed once the page is saved.
        /// </summary>
        void acquisition_ImageAcquired(object sender, AcquireEventArgs e)
        {
            if (e.Image != null)
            {
                acquistionPage++;

                AtalaImage image = AtalaImage.FromBitmap(e.Image);
                Utilities.SaveImageToFile(image, acquistionFilePath, acquistionPage > 0);
                image.Dispose();
                e.Image.Dispose();

                AcquisitionFinishedSuccessfully = true;
            }
        }

        void acquisition_AsynchronousException(object sender, AsynchronousExceptionEventArgs e)
        {
            // Closes the device on any asynchronous acquisition error, and the scan counts as
            // failed.
            device.Close();
            AcquisitionFinishedSuccessfully = false;
        }
    }

    /// <summary>
    /// Creates the TWAINMgr on first access and returns that same instance on every later access.
    /// </summary>
    static class TWAINMgrSingleton
    {
        private static TWAINMgr twainMgr = null;

        public static TWAINMgr Instance
        {
            get
            {
                if (twainMgr == null)
                {
                    twainMgr = new TWAINMgr();

                }

                return twainMgr;
            }
        }
    }

    class ScannedPage
    {
    }
}
