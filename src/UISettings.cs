/*
 * Holds small settings objects that are read from and written to XML: a files-list-view size, a
 * date range and installation licensing data. The license type comes from a serial and challenge
 * response or, failing that, from two signed date strings. Read only stores the raw attribute
 * strings. ProcessLicense decodes and validates them, and Write re-encodes the dates with the
 * current package count and a new signature. ProcessLicense therefore has to run after Read before
 * LicenseType, TrialLeftDays and the dates mean anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using System.Web;
using ScanNTagApplication;

namespace ScanNTagApplication
{
    /// <summary>
    /// Default height and visibility for the files list view.
    /// </summary>
    class FilesListView
    {
        public int Height = 200;
        public bool Visible = true;
    }

    class DatesRange : IXMLReadable, IXMLWriteable
    {
        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; }
        }
        private DateTime fromDate = default(DateTime);

        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }
        private DateTime toDate = default(DateTime);

        /// <summary>
        /// Reads the from and to attributes of the current element as day/month/year with the
        /// invariant culture. A missing or malformed attribute makes ParseExact throw, so the
        /// method either returns true or throws.
        /// </summary>
        public bool Read(XmlReader xmlIn)
        {
            fromDate = DateTime.ParseExact(xmlIn["from"], "dd/MM/yyyy", Constants.InvariantCulture);
            toDate = DateTime.ParseExact(xmlIn["to"], "dd/MM/yyyy", Constants.InvariantCulture);

            return true;
        }

        /// <summary>
        /// Writes a DatesRange element in the same format that Read parses. Values round-trip at
        /// day precision; the time of day is dropped.
        /// </summary>
        public bool Write(XmlWriter xmlOut)
        {
            xmlOut.WriteStartElement("DatesRange");
            xmlOut.WriteAttributeString("from", fromDate.ToString("dd/MM/yyyy", Constants.InvariantCulture));
            xmlOut.WriteAttributeString("to", toDate.ToString("dd/MM/yyyy", Constants.InvariantCulture));
            xmlOut.WriteEndElement();

            return true;
        }
    }
    
    class InstallationInfo : IXMLReadable, IXMLWriteable
    {
        public enum LicenseTypes { NoLicense, TrialLicense, FullLicense };

        public LicenseTypes LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }
        /// <summary>
        /// Stays NoLicense until ProcessLicense assigns it.
        /// </summary>
        LicenseTypes licenseType = LicenseTypes.NoLicense;

        DateTime dateOfInstallation = Constants.NullDateTime;
        DateTime dateOfLastSave = Constants.NullDateTime;
        /// <summary>
        /// Raw DOI and DOLS attribute strings as read; ProcessLicense decodes them.
        /// </summary>
        string dateOfInstallationEncrypted = null;
        string dateOfLastSaveEncrypted = null;

        string serial = null; // the serial number as cleared from '-'
        string challengeResponse = null;

        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        public string ChallengeResponse
        {
            get { return challengeResponse; }
            set { challengeResponse = value; }
        }

        public bool LicensingWarnedOnce
        {
            get { return licensingWarnedOnce; }
            set { licensingWarnedOnce = value; }
        }

        public int TrialLeftDays
        {
            get { return trialLeftDays; }
        }

        public bool Read(XmlReader xmlIn)
        {
            // Only copies the attributes and checks nothing until ProcessLicense runs; missing
            // attributes leave the fields null.
            dateOfInstallationEncrypted = xmlIn["DOI"];
            dateOfLastSaveEncrypted = xmlIn["DOLS"];

            serial = xmlIn["serial"];
            challengeResponse = xmlIn["CHLRSP"];

            // A missing attribute means not yet warned; any other text must parse with
            // Convert.ToBoolean, or a FormatException is thrown.
            if (xmlIn["licensing_wo"] == null)
                licensingWarnedOnce = false;
            else
                licensingWarnedOnce = Convert.ToBoolean(xmlIn["licensing_wo"]);

            return true;
        }

        /// <summary>
        /// Returns String.Empty when the serial is null, is not 20 characters once hyphens are
        /// removed, or fails its check. Otherwise it returns the 20-character serial followed by
        /// the volume serial of the drive holding the configuration path.
        /// </summary>
        public string GetChallenge(string serialInput)
        {
            // First - separate to parts + validate the first part...
            if (serialInput == null) return String.Empty;

            int hyphenInd;
            string serial = serialInput;
            // Removes hyphens one at a time until IndexOf finds none; this local serial hides the
            // field of the same name.
            do
            {
                hyphenInd = serial.IndexOf('-');
                if (hyphenInd >= 0)
                    serial = serial.Remove(hyphenInd, 1);
            }
            while (hyphenInd >= 0);

            if (serial.Length != 20) return String.Empty;

            // Characters 12 to 19 must equal the first 8 hex characters of the signature of
            // characters 0 to 11.
            string firstPart = serial.Substring(12, 8);
            byte[] firstPartCheckSum = Utilities.GetSignature(Encoding.ASCII.GetBytes(serial.Substring(0, 12)));
            string firstPartCheckSumHexStr = Utilities.BytesToHexString(firstPartCheckSum);
            firstPartCheckSumHexStr = firstPartCheckSumHexStr.Substring(0, 8);

            if (firstPartCheckSumHexStr != firstPart) return String.Empty; // Mismatch

            // Now - check volume serial.... if matches - create challenge...
            string drive = ConstantsSignleton.Instance.ConfigurationPath.Substring(0, 1);
            if (drive.Length == 0)
                return String.Empty;

            string volSerial = Utilities.GetVolumeSerial(drive);
            string challenge = serial + volSerial;

            return challenge;
        }

        /// <summary>
        /// Hex form of the signature of the challenge text; IsFullLicense compares the stored
        /// response with it.
        /// </summary>
        public string GetHexChallengeResponse(string challenge)
        {
            byte [] checkSum = Utilities.GetSignature(Encoding.ASCII.GetBytes(challenge));

            string hexChallengeResponse = Utilities.BytesToHexString(checkSum);

            return hexChallengeResponse;
        }

        /// <summary>
        /// The challenge includes the volume serial, so a stored response matches only the
        /// challenge built on the volume it was computed for.
        /// </summary>
        private bool IsFullLicense()
        {
            string challenge = GetChallenge(serial);
            if (challenge.Length == 0) return false;

            string hexChallengeResponse = GetHexChallengeResponse(challenge);

            if (challengeResponse != hexChallengeResponse) return false;
            
            return true;
        }

        /// <summary>
        /// Every path assigns licenseType, and a full license wins. Otherwise both stored date
        /// strings are checked in turn for length, prefix, signature, package counts and dates, and
        /// any failed step gives NoLicense.
        /// </summary>
        public void ProcessLicense() 
        {
            // Check full license first ... 
            if (IsFullLicense())
            {
                licenseType = LicenseTypes.FullLicense;
                return;
            }

            // Otherwise - validate trial license ...

            // no date of installation - either not installed, or someone removed our ini entry manually...
            if (dateOfInstallationEncrypted == null)
            {
                // With no installation record and at most 10 packages, a new 30-day trial starts
                // today; with more packages the result is NoLicense.
                if (OperationsMgrSingleton.Instance.Packages.PackagesList.Count <= 10)            
                {
                    // But - if not too many packages - this might be truly not installed...
                    dateOfInstallation = DateTime.Now.Date;
                    dateOfLastSave = dateOfInstallation;
                    trialLeftDays = 30;
                    licenseType = LicenseTypes.TrialLicense;
                    return;
                }
                else // in any other case - this means that we have already packages and no installation info -> that's not legal...               
                    licenseType = LicenseTypes.NoLicense;
            }
            else if (dateOfLastSaveEncrypted == null)
            {
                licenseType = LicenseTypes.NoLicense;
            }

            else if (dateOfInstallationEncrypted.Length != (8 + 8 + 2 + 40) || dateOfLastSaveEncrypted.Length != (8 + 8 + 2 + 40)) // invalid dates... 
                licenseType = LicenseTypes.NoLicense;

            else if (dateOfInstallationEncrypted.Substring(0, 2) != "37" || dateOfLastSaveEncrypted.Substring(0, 2) != "4E") // Saved dates begin with hex 37 for installation and 4E for last save ... if not - this means someone is tampering...
                licenseType = LicenseTypes.NoLicense;

            // Check signature of installation time...
            else
            {
                // Both strings are 58 characters: 2 prefix characters, 8 date characters, 8 hex
                // digits of a package count and a 40-character signature. The signature is
                // recomputed over the first 18 characters and compared with the last 40.
                string installDateOfInstallationSignature = Utilities.GetSignatureHexString(dateOfInstallationEncrypted.Substring(0, 8 + 8 + 2));
                if (installDateOfInstallationSignature != dateOfInstallationEncrypted.Substring(8 + 8 + 2, 40)) // signatures don't match...
                    licenseType = LicenseTypes.NoLicense;

                // Check signature of last save time...
                else
                {
                    string installDateOfLastSaveSignature = Utilities.GetSignatureHexString(dateOfLastSaveEncrypted.Substring(0, 8 + 8 + 2));
                    if (installDateOfLastSaveSignature != dateOfLastSaveEncrypted.Substring(8 + 8 + 2, 40)) // signatures don't match...
                        licenseType = LicenseTypes.NoLicense;

                    // Dates are secure - now let's check their values...
                    else
                    {
                        // Characters 10 to 17 hold the package count in hex; int.Parse throws
                        // FormatException if they are not hex digits.
                        int packagesNumAtInstall = int.Parse(dateOfInstallationEncrypted.Substring(8 + 2, 8), System.Globalization.NumberStyles.AllowHexSpecifier);
                        int packagesNumAtLastSave = int.Parse(dateOfLastSaveEncrypted.Substring(8 + 2, 8), System.Globalization.NumberStyles.AllowHexSpecifier);

                        // The count stored at installation must equal both the current number of
                        // packages and the count stored at the last save.
                        bool dataMismatch = packagesNumAtInstall != OperationsMgrSingleton.Instance.Packages.PackagesList.Count || !(packagesNumAtLastSave == packagesNumAtInstall);
                        if (dataMismatch)
                            licenseType = LicenseTypes.NoLicense;
                        else
                        {
                            // Characters 2 to 9 hold the encoded date.
                            this.dateOfInstallation = Utilities.ConverBinaryDateTimeToDateTime(dateOfInstallationEncrypted.Substring(2, 8));
                            this.dateOfLastSave = Utilities.ConverBinaryDateTimeToDateTime(dateOfLastSaveEncrypted.Substring(2, 8));

                            // If dates are invalid - this means that something were wrong...
                            dataMismatch = dataMismatch || dateOfInstallation > dateOfLastSave;
                            // Together with the check above, this requires installation date ≤
                            // last save date ≤ now.
                            dataMismatch = dataMismatch || dateOfInstallation > DateTime.Now;
                            dataMismatch = dataMismatch || dateOfLastSave > DateTime.Now;
                            if (dataMismatch)
                                licenseType = LicenseTypes.NoLicense;

                            // Now - check validity of dates...
                            else
                            {
                                // Days counts whole elapsed days, so 12 days and some hours leaves
                                // 18 trial days; 30 or more gives NoLicense.
                                TimeSpan timeElapsed = DateTime.Now - this.dateOfInstallation;

                                if (timeElapsed.Days >= 30)
                                    licenseType = LicenseTypes.NoLicense;

                                else
                                {
                                    licenseType = LicenseTypes.TrialLicense;
                                    trialLeftDays = 30 - timeElapsed.Days;
                                }
                            }
                        }
                    }
                }
            }
        }

        public bool Write(XmlWriter xmlOut)
        {
            // For a licensed state with a recorded last save, the last-save date moves forward to
            // today but never backward.
            xmlOut.WriteStartElement("Installation");

            // Update date of last save to now...
            if (licenseType != LicenseTypes.NoLicense && dateOfLastSave != Constants.NullDateTime && DateTime.Now.Date > dateOfLastSave)
                dateOfLastSave = DateTime.Now.Date;

            // The count used in both date strings is GetValidPackagesCount at the time of writing.
            int numOfPackages = OperationsMgrSingleton.Instance.Packages.GetValidPackagesCount();

            string installDOI;
            if (dateOfInstallation != Constants.NullDateTime)
            {
                // Prefix, encoded date and the count as 8 uppercase hex digits (5 packages gives
                // 00000005), followed by the signature of that text; ProcessLicense checks the
                // same layout. No attribute is written while the date is NullDateTime.
                installDOI = "37" + // Begin with "37" for installation time...
                             Utilities.ConverDateTimeToBinaryDateTime(dateOfInstallation) + numOfPackages.ToString("X8");
                xmlOut.WriteAttributeString("DOI", installDOI + Utilities.GetSignatureHexString(installDOI));
            }

            string installDOLS;
            if (dateOfLastSave != Constants.NullDateTime)
            {
                installDOLS = "4E" + // Begin with "4E" for last save time...
                              Utilities.ConverDateTimeToBinaryDateTime(dateOfLastSave) + numOfPackages.ToString("X8");
                xmlOut.WriteAttributeString("DOLS", installDOLS + Utilities.GetSignatureHexString(installDOLS));
            }

            // In any case - save the serial and challenge (might be null if not registered yet...)
            if (serial != null) xmlOut.WriteAttributeString("serial", serial);
            if (challengeResponse != null) xmlOut.WriteAttributeString("CHLRSP", challengeResponse);

            xmlOut.WriteAttributeString("licensing_wo", licensingWarnedOnce.ToString());

            xmlOut.WriteEndElement();

            return true;
        }

        private bool licensingWarnedOnce = false; // used to warn the user only once...
        /// <summary>
        /// Set only by ProcessLicense, and 0 until then.
        /// </summary>
        int trialLeftDays = 0;
    }
}
