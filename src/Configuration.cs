/*
    Class: Configuration
*/

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;

namespace ScanNTagApplication
{
    /// <summary>
    /// Stores the application's settings, counters and ID sequences as XML. Each small settings
    /// class reads attributes from an XmlReader placed on its own element and writes its own
    /// element through an XmlWriter. Configuration.Load and Save walk Configuration.xml in one
    /// fixed element order and hand each section to those classes, reading the tag buttons and
    /// filter lists inline. General keeps the next package and tag IDs in General.xml, and
    /// advancing the package ID rewrites that file through a temporary copy. Load expects elements
    /// in the order Save writes them, so a change to the write order needs the same change to the
    /// read order.
    /// </summary>
    class DateFilter : IXMLReadable, IXMLWriteable
    {
        /// <summary>
        /// Chooses which branch IsPackageInRange takes; None lets every package through.
        /// </summary>
        public enum DateFilterTypes
        {
            None = 0,
            DatesRange = 1,
            RecentDays = 2
        }

        /// <summary>
        /// Starts as None, so a new filter accepts every package until Read or the setter changes
        /// the type.
        /// </summary>
        DateFilterTypes dateFilterType = DateFilterTypes.None;
        /// <summary>
        /// Exists whatever the filter type is, so Write can always emit a DatesRange element and
        /// Read always has an object to fill.
        /// </summary>
        DatesRange datesRange = new DatesRange();
        /// <summary>
        /// Number of days back for RecentDays. With 0, the cutoff is today's midnight and the
        /// strict comparison admits only packages dated after today.
        /// </summary>
        int recentDaysCount = 0;

        /// <summary>
        /// Produces the exact names that Read compares against. An out-of-range enum value is
        /// written as "Unknown", which Read maps back to None.
        /// </summary>
        private string ConvertToString(DateFilterTypes dateFilterType)
        {
            switch (dateFilterType)
            {
                case DateFilterTypes.None:
                    return "None";

                case DateFilterTypes.DatesRange:
                    return "DatesRange";

                case DateFilterTypes.RecentDays:
                    return "RecentDays";

                default:
                    return "Unknown";
            }
        }

        public DateFilterTypes DateFilterType { get { return this.dateFilterType; } set { this.dateFilterType = value; } }
        public DatesRange DatesRange { get { return this.datesRange; } }
        public int RecentDaysCount { get { return this.recentDaysCount; } set { this.recentDaysCount = value; } }

        /// <summary>
        /// Expects the reader on the DateFilter element. A missing or unrecognised type attribute
        /// becomes None. Both child elements are required, and a missing one throws instead of
        /// keeping defaults.
        /// </summary>
        public bool Read(XmlReader xmlIn)
        {
            string type = xmlIn["type"];
            if (type == "DatesRange") this.dateFilterType = DateFilterTypes.DatesRange;
            else if (type == "RecentDays") this.dateFilterType = DateFilterTypes.RecentDays;
            else this.dateFilterType = DateFilterTypes.None;

            // Descending moves the reader off DateFilter, which is why the type attribute has to
            // be read before this call.
            if (xmlIn.ReadToDescendant("DatesRange"))
            {
                // Hands the reader, positioned on the DatesRange element, to DatesRange to fill
                // the range.
                this.datesRange.Read(xmlIn);
            }
            else
                throw new Exception("DatesRange node is mandatory in configuration.xml!");

            // Looks for RecentDays as a later sibling at the reader's current depth, matching the
            // order Write uses: DatesRange first, then RecentDays.
            if (xmlIn.ReadToNextSibling("RecentDays"))
            {
                // A missing value attribute gives null, which Convert turns into 0. A non-numeric
                // string throws a FormatException.
                this.recentDaysCount = Convert.ToInt32(xmlIn["value"]);
            }
            else
                throw new Exception("RecentDays node is mandatory in configuration.xml!");

            return true;
        }

        /// <summary>
        /// Writes the type attribute, then the DatesRange child, then RecentDays. This is the order
        /// Read walks, so the two must change together.
        /// </summary>
        public bool Write(XmlWriter xmlOut)
        {
            xmlOut.WriteStartElement("DateFilter");
            xmlOut.WriteAttributeString("type", ConvertToString(this.dateFilterType));
            this.datesRange.Write(xmlOut);
            xmlOut.WriteStartElement("RecentDays");
            xmlOut.WriteAttributeString("value", this.recentDaysCount.ToString());
            xmlOut.WriteEndElement();
            xmlOut.WriteEndElement();

            return true;
        }

        /// <summary>
        /// Decides whether a package passes the filter. Any type other than DatesRange or
        /// RecentDays passes everything.
        /// </summary>
        public bool IsPackageInRange(PackageMetaData package)
        {
            if (this.dateFilterType == DateFilterTypes.DatesRange)
            {
                // Inclusive at both ends and compares the full DateTime, time included. If ToDate
                // holds midnight, a package from later that same day falls outside the range.
                if (package.date >= this.datesRange.FromDate && package.date <= this.datesRange.ToDate)
                    return true;
                else
                    return false;
            }
            else if (this.dateFilterType == DateFilterTypes.RecentDays)
            {
                // Worked example: on day D with a count of 3, the cutoff is midnight of D−3. The
                // strict comparison on the package's date part then admits D−2, D−1 and D (and any
                // later date), which is three calendar days counting today.
                DateTime FilterFromDate = DateTime.Now.Date - new TimeSpan(this.recentDaysCount, 0, 0, 0);
                if (package.date.Date > FilterFromDate)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
    }

    /// <summary>
    /// Holds the search frame's date filter and nests it under a SearchFrame element.
    /// </summary>
    class SearchFrameMetaData : IXMLReadable, IXMLWriteable
    {
        DateFilter dateFilter = new DateFilter();

        public bool Read(XmlReader xmlIn)
        {
            bool found = false;
            // Configuration passes a subtree reader placed on SearchFrame. A missing DateFilter
            // child throws rather than leaving the default filter.
            if (xmlIn.ReadToDescendant("DateFilter"))
            {
                this.dateFilter.Read(xmlIn);
            }
            else
                throw new Exception("DateFilter node is mandatory in configuration.xml!");

            return found;
        }

        public bool Write(XmlWriter xmlOut)
        {
            xmlOut.WriteStartElement("SearchFrame");
            this.dateFilter.Write(xmlOut);
            xmlOut.WriteEndElement();
            return true;
        }

        public DateFilter DateFilter { get { return this.dateFilter; } }
    }

    /// <summary>
    /// Holds the scan frame's files list view state: whether it is visible and its height.
    /// </summary>
    class ScanFrameMetaData : IXMLReadable, IXMLWriteable
    {
        FilesListView filesListView = new FilesListView();

        public bool Read(XmlReader xmlIn)
        {
            bool found = false;
            // If FilesListView is absent, the list view keeps its current values and the method
            // returns false.
            if (xmlIn.ReadToDescendant("FilesListView"))
            {
                // An empty visible attribute means visible. A missing one yields null, and
                // Convert.ToBoolean(null) gives false, so the view loads hidden.
                if (xmlIn["visible"] == "")
                    this.filesListView.Visible = true;
                else
                    this.filesListView.Visible = Convert.ToBoolean(xmlIn["visible"]);
                // A missing height attribute converts to 0.
                this.filesListView.Height = Convert.ToInt32(xmlIn["height"]);
                found = true;
            }

            return found;
        }

        /// <summary>
        /// Writes FilesListView nested inside ScanFrame, the element that Configuration.Load finds
        /// and passes in as a subtree.
        /// </summary>
        public bool Write(XmlWriter xmlOut)
        {
            xmlOut.WriteStartElement("ScanFrame");
            xmlOut.WriteStartElement("FilesListView");
            xmlOut.WriteAttributeString("visible", this.filesListView.Visible.ToString());
            xmlOut.WriteAttributeString("height", this.filesListView.Height.ToString());
            xmlOut.WriteEndElement();
            xmlOut.WriteEndElement();
            return true;
        }

        public FilesListView FilesListView { get { return this.filesListView; } }
    }
    
    /// <summary>
    /// Groups the three frames' settings. It has no Read or Write of its own: Configuration reads
    /// and writes the tags frame inline and delegates the other two.
    /// </summary>
    class GUIMetaData
    {
        TagsFrameMetaData tagsFrame = new TagsFrameMetaData();
        ScanFrameMetaData scanFrame = new ScanFrameMetaData();
        SearchFrameMetaData searchFrame = new SearchFrameMetaData();
        
        public TagsFrameMetaData TagsFrame { get { return this.tagsFrame; } }
        public ScanFrameMetaData ScanFrame { get { return this.scanFrame; } }
        public SearchFrameMetaData SearchFrame { get { return this.searchFrame; } }
    }

    /// <summary>
    /// Scanner settings stored as attributes of a single ScanSettings element.
    /// </summary>
    class ScanSettings : IXMLReadable, IXMLWriteable
    {
        public enum ScanColor
        {
            BlackAndWhite = 0,
            Grayscale = 1,
            Color = 2
        }

        /// <summary>
        /// Produces the strings Read recognises. Grayscale is never compared in Read because it is
        /// Read's fallback.
        /// </summary>
        private string ConvertToString(ScanColor scanColor)
        {
            switch (scanColor)
            {
                case ScanColor.BlackAndWhite:
                    return "BlackAndWhite";

                case ScanColor.Grayscale:
                    return "Grayscale";

                case ScanColor.Color:
                    return "Color";

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Public fields, read and changed directly by callers. Read overwrites all of them except
        /// useLzwTifCompression, which it keeps when the attribute is absent.
        /// </summary>
        public string source = null;
        public ScanColor scanColor = ScanColor.BlackAndWhite;
        public int DPI = 0;
        public int jpegQuality = 0;
        public int bwThreshold = 0;
        public bool showTwainGUI = false;
        public bool ADF = false;
        public bool showOnNextScan = false;
        public int delaySecsBetweenScans = 0;
        public int timedScanMaxPages = 0;
        public bool eachPageNewPackage = false;
        public bool useLzwTifCompression = true;

        public bool Read(XmlReader xmlIn)
        {
            //reading the data to our data-structure
            this.source = xmlIn["source"];
            // Any colour other than the two names checked, including a missing attribute, loads as
            // Grayscale, not as the BlackAndWhite field default.
            string color = xmlIn["color"];
            if (color == "BlackAndWhite")
                this.scanColor = ScanColor.BlackAndWhite;
            else if (color == "Color")
                this.scanColor = ScanColor.Color;
            else
                this.scanColor = ScanColor.Grayscale;
            // A missing attribute gives null, which Convert turns into 0 or false. An older file
            // without these attributes therefore loads with zeros instead of failing, while
            // malformed text throws.
            this.DPI = Convert.ToInt32(xmlIn["DPI"]);
            this.jpegQuality = Convert.ToInt32(xmlIn["jpegQuality"]);
            this.bwThreshold = Convert.ToInt32(xmlIn["bwThreshold"]);
            this.showTwainGUI = Convert.ToBoolean(xmlIn["showTwainGUI"]);
            this.ADF = Convert.ToBoolean(xmlIn["ADF"]);
            this.showOnNextScan = Convert.ToBoolean(xmlIn["showOnNextScan"]);
            this.delaySecsBetweenScans = Convert.ToInt32(xmlIn["delaySecsBetweenScans"]);
            // Unlike the other numbers, this one passes "10" as the fallback for a missing
            // attribute, so it does not become 0.
            this.timedScanMaxPages = Convert.ToInt32(Utilities.IfNullGetDefault(xmlIn["timedScanMaxPages"], "10"));
            this.eachPageNewPackage = Convert.ToBoolean(xmlIn["eachPageNewPackage"]);
            // Overwritten only when the attribute exists. Otherwise the current value (true on a
            // new instance) is kept.
            if (xmlIn["useLzwTifCompression"] != null)
                this.useLzwTifCompression = Convert.ToBoolean(xmlIn["useLzwTifCompression"]);

            return true;
        }

        /// <summary>
        /// Writes every field as an attribute, using the same names Read looks up. Booleans are
        /// written as "True" or "False", which Convert.ToBoolean reads back.
        /// </summary>
        public bool Write(XmlWriter xmlOut)
        {
            //writting the configuration
            xmlOut.WriteStartElement("ScanSettings");
            xmlOut.WriteAttributeString("source", this.source);
            xmlOut.WriteAttributeString("color", ConvertToString(this.scanColor));
            xmlOut.WriteAttributeString("DPI", this.DPI.ToString());
            xmlOut.WriteAttributeString("jpegQuality", this.jpegQuality.ToString());
            xmlOut.WriteAttributeString("bwThreshold", this.bwThreshold.ToString());
            xmlOut.WriteAttributeString("showTwainGUI", this.showTwainGUI.ToString());
            xmlOut.WriteAttributeString("ADF", this.ADF.ToString());
            xmlOut.WriteAttributeString("showOnNextScan", this.showOnNextScan.ToString());
            xmlOut.WriteAttributeString("delaySecsBetweenScans", this.delaySecsBetweenScans.ToString());
            xmlOut.WriteAttributeString("timedScanMaxPages", this.timedScanMaxPages.ToString());
            xmlOut.WriteAttributeString("eachPageNewPackage", this.eachPageNewPackage.ToString());
            xmlOut.WriteAttributeString("useLzwTifCompression", this.useLzwTifCompression.ToString());
            xmlOut.WriteEndElement();

            return true;
        }
    }
    
    /// <summary>
    /// This class stores information regarding the use of the First use mode.
    /// </summary>
    class FirstUseHelp : IXMLReadable, IXMLWriteable
    {
        /// <summary>
        /// Flag used to disable all First use help.
        /// </summary>
        public bool disableAllFirstUseHelp = false;

        /// <summary>
        /// Flag used to ascertain if the open folder for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstOpen = true;

        /// <summary>
        /// Flag used to ascertain if the scan folder for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstScan = true;

        /// <summary>
        /// Flag used to ascertain if the attachment for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstAttach = true;

        /// <summary>
        /// Flag used to ascertain if the tags folder for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstTagPackage = true;

        /// <summary>
        /// Flag used to ascertain if the search tags folder for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstTagSearch = true;

        /// <summary>
        /// Flag used to ascertain if the export folder for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstExport = true;

        /// <summary>
        /// Flag used to ascertain if the send folder for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstSend = true;

        /// <summary>
        /// Flag used to ascertain if the locate folder for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstLocate = true;

        /// <summary>
        /// Flag used to ascertain if the search folder for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstSearch = true;

        /// <summary>
        /// Flag used to ascertain if the search tab for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstSearchTab = true;

        /// <summary>
        /// Flag used to ascertain if the extra tags folder for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstExtraTags = true;

        /// <summary>
        /// Flag used to ascertain if the package naming for the first time help box has been
        /// shown to the user and he has passed it.
        /// </summary>
        public bool firstPackageNaming = true;

        /// <summary>
        /// Enable all First use boxes.
        /// </summary>
        public void EnableAll()
        {
            // Also clears the global disable flag, so every first-use box can show again.
            this.disableAllFirstUseHelp = false;
            this.firstOpen = true;
            this.firstScan = true;
            this.firstAttach= true;
            this.firstTagPackage = true;
            this.firstTagSearch = true;
            this.firstExport = true;
            this.firstSend = true;
            this.firstLocate = true;
            this.firstSearch = true;
            this.firstSearchTab = true;
            this.firstExtraTags = true;
            this.firstPackageNaming = true;
        }

        public bool Read(XmlReader xmlIn)
        {
            // Each attribute falls back to the field's own current value as text. A missing
            // attribute leaves that flag unchanged instead of resetting it.
            this.disableAllFirstUseHelp = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["disableAllFirstUseHelp"], this.disableAllFirstUseHelp.ToString()));
            this.firstOpen = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstOpen"], this.firstOpen.ToString()));
            this.firstScan = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstScan"], this.firstScan.ToString()));
            this.firstAttach = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstAttach"], this.firstAttach.ToString()));
            this.firstTagPackage = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstTagPackage"], this.firstTagPackage.ToString()));
            this.firstTagSearch = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstTagSearch"], this.firstTagSearch.ToString()));
            this.firstExport = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstExport"], this.firstExport.ToString()));
            this.firstSend = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstSend"], this.firstSend.ToString()));
            this.firstLocate = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstLocate"], this.firstLocate.ToString()));
            this.firstSearch = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstSearch"], this.firstSearch.ToString()));
            this.firstSearchTab = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstSearchTab"], this.firstSearchTab.ToString()));
            this.firstExtraTags = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstExtraTags"], this.firstExtraTags.ToString())); ;
            this.firstPackageNaming = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["firstPackageNaming"], this.firstPackageNaming.ToString()));

            return true;
        }

        public bool Write(XmlWriter xmlOut)
        {
            // Writes all thirteen flags as attributes of one FirstUseHelp element.
            // Configuration.Load reads it only if it sits where it is expected in the file.
            xmlOut.WriteStartElement("FirstUseHelp");
            xmlOut.WriteAttributeString("disableAllFirstUseHelp", this.disableAllFirstUseHelp.ToString());
            xmlOut.WriteAttributeString("firstOpen", this.firstOpen.ToString());
            xmlOut.WriteAttributeString("firstScan", this.firstScan.ToString());
            xmlOut.WriteAttributeString("firstAttach", this.firstAttach.ToString());
            xmlOut.WriteAttributeString("firstTagPackage", this.firstTagPackage.ToString());
            xmlOut.WriteAttributeString("firstTagSearch", this.firstTagSearch.ToString());
            xmlOut.WriteAttributeString("firstExport", this.firstExport.ToString());
            xmlOut.WriteAttributeString("firstSend", this.firstSend.ToString());
            xmlOut.WriteAttributeString("firstLocate", this.firstLocate.ToString());
            xmlOut.WriteAttributeString("firstSearch", this.firstSearch.ToString());
            xmlOut.WriteAttributeString("firstSearchTab", this.firstSearchTab.ToString());
            xmlOut.WriteAttributeString("firstExtraTags", this.firstExtraTags.ToString());
            xmlOut.WriteAttributeString("firstPackageNaming", this.firstPackageNaming.ToString());
            xmlOut.WriteEndElement();
            return true;
        }
    }

    /// <summary>
    /// Settings for checking for updates, plus the time of the last check and the last version
    /// offered.
    /// </summary>
    class Updates : IXMLReadable, IXMLWriteable
    {
        public bool autoCheckForUpdates = true;
        public bool mediumCheckForUpdates = false;
        public DateTime lastCheckForUpdates = new DateTime();
        public string lastOfferedUpdateVersion = String.Empty;
        
        public bool Read(System.Xml.XmlReader xmlIn)
        {
            this.autoCheckForUpdates = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["autoCheckForUpdates"], this.autoCheckForUpdates.ToString()));
            this.mediumCheckForUpdates = Convert.ToBoolean(Utilities.IfNullGetDefault(xmlIn["mediumCheckForUpdates"], this.mediumCheckForUpdates.ToString()));
            // Must be present and in exactly day/month/year form, otherwise ParseExact throws.
            // Because Write uses the same format, only the date survives a save and reload; the
            // time of day is lost.
            this.lastCheckForUpdates = DateTime.ParseExact(xmlIn["lastCheckForUpdates"], "dd/MM/yyyy", Constants.InvariantCulture);
            // Becomes null when the attribute is missing, not String.Empty.
            this.lastOfferedUpdateVersion = xmlIn["lastOfferedUpdateVersion"];
            return true;
        }

        public bool Write(XmlWriter xmlOut)
        {
            xmlOut.WriteStartElement("Updates");
            xmlOut.WriteAttributeString("autoCheckForUpdates", this.autoCheckForUpdates.ToString());
            xmlOut.WriteAttributeString("mediumCheckForUpdates", this.mediumCheckForUpdates.ToString());
            // The format must stay identical to the one ParseExact uses in Read.
            xmlOut.WriteAttributeString("lastCheckForUpdates", this.lastCheckForUpdates.ToString("dd/MM/yyyy", Constants.InvariantCulture));
            xmlOut.WriteAttributeString("lastOfferedUpdateVersion", this.lastOfferedUpdateVersion);
            xmlOut.WriteEndElement();
            return true;
        }

    }
    
    /// <summary>
    /// Referral details stored as attributes. The XML attribute is named AdID while the field is
    /// adID.
    /// </summary>
    class ReachInfo : IXMLReadable, IXMLWriteable
    {
        public string googleKeywords = String.Empty;
        public string URLReferrer = String.Empty;
        public Int32 adID = 0;

        public bool Read(XmlReader xmlIn)
        {
            this.googleKeywords = xmlIn["googleKeywords"];
            this.URLReferrer = xmlIn["URLReferrer"];
            // A missing AdID converts to 0.
            this.adID = Convert.ToInt32(xmlIn["AdID"]);
            return true;
        }

        public bool Write(XmlWriter xmlOut)
        {
            xmlOut.WriteStartElement("ReachInfo");
            xmlOut.WriteAttributeString("googleKeywords", this.googleKeywords);
            xmlOut.WriteAttributeString("URLReferrer", this.URLReferrer);
            xmlOut.WriteAttributeString("AdID", this.adID.ToString());
            xmlOut.WriteEndElement();

            return true;
        }
    }

    /// <summary>
    /// Usage counters. A missing attribute reads as 0.
    /// </summary>
    class Statistics : IXMLReadable, IXMLWriteable
    {
        public int NumberOfInputs = 0;
        public int NumberOfBuyNowAppearances = 0;
        public int NumberOfFeedbackFormAppearances = 0;
        
        public bool Read(XmlReader xmlIn)
        {
            this.NumberOfInputs = Convert.ToInt32(xmlIn["NumberOfInputs"]);
            this.NumberOfBuyNowAppearances = Convert.ToInt32(xmlIn["NumberOfBuyNowAppearances"]);
            this.NumberOfFeedbackFormAppearances = Convert.ToInt32(xmlIn["NumberOfFeedbackFormAppearances"]);

            return true;
        }

        public bool Write(XmlWriter xmlOut)
        {
            xmlOut.WriteStartElement("Statistics");
            xmlOut.WriteAttributeString("NumberOfInputs", this.NumberOfInputs.ToString());
            xmlOut.WriteAttributeString("NumberOfBuyNowAppearances", this.NumberOfBuyNowAppearances.ToString());
            xmlOut.WriteAttributeString("NumberOfFeedbackFormAppearances", this.NumberOfFeedbackFormAppearances.ToString());
            xmlOut.WriteEndElement();

            return true;
        }
    }

    /// <summary>
    /// Write-only. Configuration.Load fills Filters directly while it reads the MRUFilters element.
    /// </summary>
    class HistoryFilters : IXMLWriteable
    {
        /// <summary>
        /// The initial capacity is Constants.NumberOfHistoryFilters, which sizes the list but does
        /// not limit how many filters can be added.
        /// </summary>
        private List<String> filters = new List<string>(Constants.NumberOfHistoryFilters);

        public List<String> Filters { get { return this.filters; } }

        public bool Write(XmlWriter xmlOut)
        {
            // Configuration.Save wraps this element in a Search element, and Load depends on that
            // wrapper when it consumes the Search end tag.
            xmlOut.WriteStartElement("MRUFilters");
            foreach (String filter in this.filters)
            {
                xmlOut.WriteStartElement("Filter");
                xmlOut.WriteAttributeString("text", filter);
                xmlOut.WriteEndElement();
            }
            xmlOut.WriteEndElement();

            return true;
        }
    }
    
    /// <summary>
    /// Write-only list of message IDs. Configuration.Load fills MessageIDs from Message children.
    /// Duplicates are not removed and each is written out.
    /// </summary>
    class MessagesNotToShow : IXMLWriteable
    {
        private List<int> messageIDs = new List<int>();

        public List<int> MessageIDs { get { return this.messageIDs; } }

        public bool Write(XmlWriter xmlOut)
        {
            xmlOut.WriteStartElement("MessagesNotToShowAgain");
            foreach (int id in this.messageIDs)
            {
                xmlOut.WriteStartElement("Message");
                xmlOut.WriteAttributeString("id", id.ToString());
                xmlOut.WriteEndElement();
            }
            xmlOut.WriteEndElement();

            return true;
        }
    }

    /// <summary>
    /// This class handles the general package information.
    /// This information is stored under General.xml.
    /// This information is product wide and is not specific to any client.
    /// </summary>
    class General : ILoadable, ISaveable
    {
        /// <summary>
        /// The next ID to hand out. AdvanceNextPackageID and AdvanceNextTagID return the current
        /// value and then increment it.
        /// </summary>
        private int nextPackageID = 0;
        private int nextTagID = 0;
        /// <summary>
        /// Defaults to 1, the value Load uses when the file has no version attribute.
        /// </summary>
        private int configurationVersion = 1;
        public NewPackageMetaData newPackage = null;
        public PackageMetaData currentPackage = null;

        public int NextPackageID { get { return this.nextPackageID; } }
        public int NextTagID { get { return this.nextTagID; } }
        public int ConfigurationVersion { get { return this.configurationVersion; } }

        /// <summary>
        /// Reads General.xml. The element holding next_package_id is named Packages in files older
        /// than Constants.FirstCollectionConfigurationVersion and Collections in newer ones.
        /// </summary>
        public bool Load()
        {
            string filePath = GetXMLFullPath("xml");
            XmlReader xmlIn = XmlReader.Create(filePath, ConstantsSignleton.Instance.DefaultXmlReaderSettings);
            xmlIn.ReadToDescendant("General");

            if (xmlIn["version"] == null)
                this.configurationVersion = 1;
            else
                this.configurationVersion = Convert.ToInt32(xmlIn["version"]);
            
            string collectionsExtraInfoNodeName = "Collections";
            if (this.configurationVersion < Constants.FirstCollectionConfigurationVersion)
                collectionsExtraInfoNodeName = "Packages";
            xmlIn.ReadToDescendant(collectionsExtraInfoNodeName);
            // Read while the reader is still on the start element, before ReadStartElement moves
            // past it.
            this.nextPackageID = Convert.ToInt32(xmlIn["next_package_id"]);
            // ReadStartElement steps past the empty Collections or Packages element, so the reader
            // must land on Tags next, as Save writes it, for next_tag_id to be read from the right
            // element.
            xmlIn.ReadStartElement(collectionsExtraInfoNodeName);

            this.nextTagID = Convert.ToInt32(xmlIn["next_tag_id"]);
            xmlIn.ReadStartElement("Tags");

            xmlIn.Close();

            return true;
        }

        /// <summary>
        /// Suffix "xml" gives the live file and "tmp" the staging file that AdvanceNextPackageID
        /// uses.
        /// </summary>
        public string GetXMLFullPath(string xmlSuffix)
        {
            string filePath = ConstantsSignleton.Instance.ConfigurationPath + "\\General." + xmlSuffix;
            return filePath;
        }

        /// <summary>
        /// Always writes the current Constants.ConfigurationVersion and the Collections name, so a
        /// file loaded under the older Packages name is rewritten in the newer form.
        /// </summary>
        public bool Save(string xmlSuffix)
        {
            string filePath = GetXMLFullPath(xmlSuffix);
            XmlWriter xmlOut = XmlWriter.Create(filePath, ConstantsSignleton.Instance.DefaultXmlWriterSettings);

            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("General");

            xmlOut.WriteAttributeString("version", Constants.ConfigurationVersion.ToString());

            xmlOut.WriteStartElement("Collections");
            xmlOut.WriteAttributeString("next_package_id", this.nextPackageID.ToString());
            xmlOut.WriteEndElement();

            xmlOut.WriteStartElement("Tags");
            xmlOut.WriteAttributeString("next_tag_id", this.nextTagID.ToString());
            xmlOut.WriteEndElement();
            
            xmlOut.WriteEndElement();

            xmlOut.Close();

            return true;
        }

        /// <summary>
        /// Worked example: with nextPackageID at 5, the counter becomes 6, 6 is saved, and 5 is
        /// returned. The new value is written to General.tmp before the live General.xml is
        /// replaced.
        /// </summary>
        public Int32 AdvanceNextPackageID()
        {
            this.nextPackageID++;
            this.Save("tmp");

            // This marker file exists only while a fully written General.tmp is being moved into
            // place. It is created after Save returns and deleted after the move.
            string finishFile = ConstantsSignleton.Instance.ConfigurationPath + "\\Finished.tmp";           
            FileStream fsWriter = new FileStream(finishFile, FileMode.Create, FileAccess.Write);
            fsWriter.Close();

            // File.Move fails when the destination exists, so the old General.xml is deleted
            // first.
            Utilities.DeleteIfExists(this.GetXMLFullPath("xml"), false);
            System.IO.File.Move(this.GetXMLFullPath("tmp"), this.GetXMLFullPath("xml"));

            Utilities.DeleteIfExists(finishFile, false);

            //returning next package id before the increment
            return this.nextPackageID - 1;
        }

        /// <summary>
        /// Unlike AdvanceNextPackageID, this does not save. The advanced value reaches General.xml
        /// only on a later Save.
        /// </summary>
        public Int32 AdvanceNextTagID()
        {
            this.nextTagID++;

            //returning next tag id before the increment
            return this.nextTagID - 1;
        }
    }

    /// <summary>
    /// The top-level user settings. Load fills this object and its sub-objects from
    /// Configuration.xml, and Save writes them back in the same element order.
    /// </summary>
    class Configuration : ILoadable, ISaveable
    {
        private int configurationVersion = 1;
        private GUIMetaData gui = new GUIMetaData();
        private ScanSettings scanSettings = new ScanSettings();
        private HistoryFilters historyFilters = new HistoryFilters();
        private FirstUseHelp firstUseHelp = new FirstUseHelp();
        private Updates updates = new Updates();
        private ReachInfo reachInfo = new ReachInfo();
        private Statistics statistics = new Statistics();
        private MessagesNotToShow messagesNotToShow = new MessagesNotToShow();
        /// <summary>
        /// Never set to true by Save, which always writes False, so only a file written by
        /// something else can make it true.
        /// </summary>
        private bool firstRun = false;
        private bool showWatchDemo = false;
        /// <summary>
        /// Local time. UTCInstallationDateTime converts it on every read.
        /// </summary>
        private DateTime installDateTime = new DateTime();
        private string appVersion = "";
        private Size screenResolution = new Size();
        private string startupCulture = "";

        public int ConfigurationVersion { get { return this.configurationVersion; } }
        public GUIMetaData GUI { get { return this.gui; } }
        public ScanSettings ScanSettings { get { return this.scanSettings; } }
        public HistoryFilters HistoryFilters { get { return this.historyFilters; } }
        public FirstUseHelp FirstUseHelp { get { return this.firstUseHelp; } }
        public Updates Updates { get { return this.updates; } }
        public ReachInfo ReachInfo { get { return this.reachInfo; } }
        public Statistics Statistics { get { return this.statistics; } }
        public MessagesNotToShow MessagesNotToShow { get { return this.messagesNotToShow; } }
        public bool FirstRun { get { return this.firstRun; } }
        public string AppVersion { get { return this.appVersion; } }
        public Size ScreenResolution { get { return this.screenResolution; } }
        public string StartupCulture { get { return this.startupCulture; } set { this.startupCulture = value; } }
        public bool ShowWatchDemo { get { return this.showWatchDemo; } set { this.showWatchDemo = value; } }
        public DateTime UTCInstallationDateTime { get { return this.installDateTime.ToUniversalTime(); } }
        public DateTime InstallationDateTime { get { return this.installDateTime; } }

        /// <summary>
        /// Walks Configuration.xml in a fixed order: root attributes, then the GUI tags frame, scan
        /// frame and search frame, then ScanSettings and MRUFilters, then the optional trailing
        /// sections. The finally block closes the file even when parsing throws.
        /// </summary>
        public bool Load()
        {
            string filePath = ConstantsSignleton.Instance.ConfigurationPath + "\\Configuration.xml";            
            XmlReader xmlIn = XmlReader.Create(filePath, ConstantsSignleton.Instance.DefaultXmlReaderSettings);

            try
            {
                xmlIn.ReadToDescendant("Configuration");

                if (xmlIn["version"] == null)
                    this.configurationVersion = 1;
                else
                    this.configurationVersion = Convert.ToInt32(xmlIn["version"]);

                if (xmlIn["firstRun"] == null)
                    this.firstRun = false;
                else
                    this.firstRun = Convert.ToBoolean(xmlIn["firstRun"]);

                if (xmlIn["showWatchDemo"] == null)
                    this.showWatchDemo = false;
                else
                    this.showWatchDemo = Convert.ToBoolean(xmlIn["showWatchDemo"]);

                // Without the attribute, the current time becomes the install time, and Save then
                // writes it back so later loads keep it.
                if (xmlIn["installDateTime"] == null)
                    this.installDateTime = DateTime.Now;
                else
                    this.installDateTime = DateTime.ParseExact(xmlIn["installDateTime"], "dd/MM/yyyy HH:mm:ss", Constants.InvariantCulture);

                if (xmlIn["appVersion"] == null)
                    this.appVersion = "";
                else
                    this.appVersion = xmlIn["appVersion"];

                // Expects "width,height". " 1280 , 1024 " trims to 1280×1024, "abc,900" gives
                // 1024×900, and any value without exactly two parts gives 1024×768.
                if (xmlIn["screenResolution"] == null)
                    this.screenResolution = new Size(1024, 768);
                else
                {
                    string[] resolutionParts = xmlIn["screenResolution"].Split(new char[] { ',' });
                    if (resolutionParts.Length != 2)
                        this.screenResolution = new Size(1024, 768);
                    else
                    {
                        int width, height;
                        if (!int.TryParse(resolutionParts[0].Trim(), out width))
                            width = 1024;

                        if (!int.TryParse(resolutionParts[1].Trim(), out height))
                            height = 768;
                        this.screenResolution = new Size(width, height);
                    }
                }

                if (xmlIn["startupCulture"] == null)
                    this.startupCulture = Constants.DefaultStartupCulture;
                else
                {
                    // Only cultures listed in Constants.TranslatedLanguages are accepted. Anything
                    // else falls back to the default culture.
                    if (Constants.TranslatedLanguages.Contains(xmlIn["startupCulture"]))
                        this.startupCulture = xmlIn["startupCulture"];
                    else
                        this.startupCulture = Constants.DefaultStartupCulture;
                }
            
                //*** GUI

                //tags frame
                xmlIn.ReadToDescendant("TagsFrame");
                // The reader is on TagsFrame here, so width comes from that element before the
                // reader descends into its sections.
                this.gui.TagsFrame.width = Convert.ToInt32(xmlIn["width"]);
                // Each Section element adds one TagSectionMetaData, in file order, to the sections
                // already in the list. Save writes them back in list order.
                if (xmlIn.ReadToDescendant("Section"))
                {
                    do
                    {
                        TagSectionMetaData tagSection = new TagSectionMetaData();
                        this.gui.TagsFrame.TagSections.Add(tagSection);

                        // Read from the Section element before the reader descends into Buttons.
                        tagSection.Height = Convert.ToInt32(xmlIn["height"]);
                        // Assumes each Section has a Buttons child. The reader then searches for
                        // Button elements under it.
                        xmlIn.ReadToDescendant("Buttons");
                        if (xmlIn.ReadToDescendant("Button"))
                        {
                            do
                            {
                                TagButtonMetaData tagButton = new TagButtonMetaData();
                                tagSection.TagButtons.Add(tagButton);

                                int tagId = Convert.ToInt32(xmlIn["tagId"]);                            

                                // Converts the stored tag ID into the index used at runtime, then
                                // raises that tag's reference count, so every loaded button counts
                                // as one use of its tag.
                                tagButton.tagIndex = OperationsMgrSingleton.Instance.Tags.TagIDToTagIndexDL[tagId];
                                OperationsMgrSingleton.Instance.Tags.IncreaseRefCount(tagButton.tagIndex);                            
                            } while (xmlIn.ReadToNextSibling("Button"));
                            // After the last Button, this consumes the Buttons end tag. When there
                            // are no buttons, the else branch's Read steps past the Buttons
                            // element instead.
                            xmlIn.ReadEndElement();
                        }
                        else
                            xmlIn.Read();
                    } while (xmlIn.ReadToNextSibling("Section"));
                }

                //scan frame
                xmlIn.ReadToFollowing("ScanFrame");
                // A subtree reader keeps ScanFrameMetaData.Read inside the ScanFrame element.
                // Closing it leaves the outer reader at the end of that element, ready for
                // ReadToFollowing.
                XmlReader xmlScanFrame = xmlIn.ReadSubtree();
                this.gui.ScanFrame.Read(xmlScanFrame);
                xmlScanFrame.Close();

                //search frame
                xmlIn.ReadToFollowing("SearchFrame");
                // Same pattern as the scan frame. SearchFrameMetaData.Read throws if its
                // DateFilter child is missing.
                XmlReader xmlSearchFrame = xmlIn.ReadSubtree();
                this.gui.SearchFrame.Read(xmlSearchFrame);
                xmlSearchFrame.Close();

                //scan settings
                xmlIn.ReadToFollowing("ScanSettings");
                // Reads only attributes, so the reader stays on the ScanSettings element and the
                // next ReadToFollowing can find MRUFilters.
                this.scanSettings.Read(xmlIn);

                //MRU filters
                xmlIn.ReadToFollowing("MRUFilters");
                // Each Filter's text attribute is appended as it appears, so the history keeps
                // file order. A missing text attribute adds null.
                if (xmlIn.ReadToDescendant("Filter"))
                {
                    do
                    {
                        this.HistoryFilters.Filters.Add(xmlIn["text"]);
                    } while (xmlIn.ReadToNextSibling("Filter"));
                }

                //finish reading MRUFilters node; an empty one is a single element with no end tag
                xmlIn.Read();

                //finish reading Search node
                xmlIn.ReadEndElement();

                // Each optional section is read only if the reader is currently on it. They must
                // appear in this order, and after each one Read() moves to the next sibling; a
                // section that is out of order is skipped without error.
                if (xmlIn.Name == "FirstUseHelp")
                {
                    this.firstUseHelp.Read(xmlIn);
                    xmlIn.Read();
                }
                if (xmlIn.Name == "Updates")
                {
                    this.updates.Read(xmlIn);
                    xmlIn.Read();
                }
                if (xmlIn.Name == "ReachInfo")
                {
                    this.reachInfo.Read(xmlIn);
                    xmlIn.Read();
                }
                if (xmlIn.Name == "Statistics")
                {
                    this.statistics.Read(xmlIn);
                    xmlIn.Read();
                }
                if (xmlIn.Name == "MessagesNotToShowAgain")
                {
                    // int.Parse throws on a missing or non-numeric id, and Message elements are
                    // only looked for as siblings of the first one.
                    if (xmlIn.ReadToDescendant("Message"))
                    {
                        do
                        {
                            this.messagesNotToShow.MessageIDs.Add(int.Parse(xmlIn["id"]));
                        } while (xmlIn.ReadToNextSibling("Message"));
                    }
                    xmlIn.Read();
                }
            }
            finally
            {
                // Runs on success and on any exception above, so the file handle is released
                // either way.
                xmlIn.Close();
            }


            return true;
        }

        public string GetXMLFullPath(string xmlSuffix)
        {
            string filePath = ConstantsSignleton.Instance.ConfigurationPath + "\\Configuration." + xmlSuffix;
            return filePath;
        }

        /// <summary>
        /// Writes the full configuration to Configuration plus the given suffix. Apart from the GUI
        /// wrapper, the element order must match what Load walks.
        /// </summary>
        public bool Save(string xmlSuffix)
        {
            string filePath = GetXMLFullPath(xmlSuffix);
            XmlWriter xmlOut = XmlWriter.Create(filePath, ConstantsSignleton.Instance.DefaultXmlWriterSettings);

            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Configuration");

            //saving configuration version
            xmlOut.WriteAttributeString("version", Constants.ConfigurationVersion.ToString());
            //saving first run
            xmlOut.WriteAttributeString("firstRun", "False");
            //saving app version
            appVersion = Application.ProductVersion;
            xmlOut.WriteAttributeString("appVersion", this.AppVersion);
            //saving screen resolution
            xmlOut.WriteAttributeString("screenResolution", Screen.PrimaryScreen.Bounds.Width.ToString() + "," + Screen.PrimaryScreen.Bounds.Height.ToString());
            //saving startup culture
            xmlOut.WriteAttributeString("startupCulture", OperationsMgrSingleton.Instance.Configuration.startupCulture);
            //saving show watch demo
            if (this.showWatchDemo)
                xmlOut.WriteAttributeString("showWatchDemo", "True");
            //saving installation date and time
            xmlOut.WriteAttributeString("installDateTime", this.installDateTime.ToString("dd/MM/yyyy HH:mm:ss", Constants.InvariantCulture));

            //*** saving GUI settings
            xmlOut.WriteStartElement("GUI");

            //tags frame
            xmlOut.WriteStartElement("TagsFrame");
            xmlOut.WriteAttributeString("width", this.gui.TagsFrame.width.ToString());
            // Buttons are saved by tag ID, not by runtime index, because indexes are rebuilt
            // through TagIDToTagIndexDL on the next Load.
            foreach (TagSectionMetaData tagSection in this.gui.TagsFrame.TagSections)
            {
                xmlOut.WriteStartElement("Section");
                xmlOut.WriteAttributeString("height", tagSection.Height.ToString());

                xmlOut.WriteStartElement("Buttons");
                foreach (TagButtonMetaData tagButton in tagSection.TagButtons)
                {
                    xmlOut.WriteStartElement("Button");
                    // Converts the runtime tag index back to the tag's ID through TagsList.
                    xmlOut.WriteAttributeString("tagId", OperationsMgrSingleton.Instance.Tags.TagsList[tagButton.tagIndex].ID.ToString());
                    xmlOut.WriteEndElement();
                }
                xmlOut.WriteEndElement();
                
                xmlOut.WriteEndElement();
            }

            xmlOut.WriteEndElement();

            //scan frame
            this.gui.ScanFrame.Write(xmlOut);

            //search frame
            this.gui.SearchFrame.Write(xmlOut);

            // Closes the GUI element, which contains TagsFrame, ScanFrame and SearchFrame.
            xmlOut.WriteEndElement();

            //scan settings
            this.ScanSettings.Write(xmlOut);

            //history filter
            xmlOut.WriteStartElement("Search");
            this.HistoryFilters.Write(xmlOut);
            xmlOut.WriteEndElement();

            //first use help
            this.firstUseHelp.Write(xmlOut);

            //autoupdates
            this.updates.Write(xmlOut);

            //reach info
            this.reachInfo.Write(xmlOut);

            //statistics
            this.statistics.Write(xmlOut);

            //messages not to show
            this.messagesNotToShow.Write(xmlOut);

            // Closes the root Configuration element after the trailing sections, which are written
            // in the order Load checks for them.
            xmlOut.WriteEndElement();

            xmlOut.Close();

            return true;
        }
    }
}
