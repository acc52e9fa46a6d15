/*
 * Event data that carries a single AtalaImage to event handlers.
 */
using System;
using Atalasoft.Imaging;

namespace ScanNTagApplication
{
    class ScanTWAINSkipEventArgs : EventArgs
    {
        public AtalaImage img;
    }
}
