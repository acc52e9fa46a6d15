/*
 * Keeps the tag list read from Tags.xml, with sorted lookups from tag ID and from tag name to a
 * tag's position in the list. Packages hold those positions and adjust a per-tag reference count;
 * when DecreaseRefCount brings a count to zero, the tag is flagged inactive and removed from both
 * lookups but stays in the list, so other positions do not move. Save writes only active tags,
 * which is why packages persist tag IDs. Changes set ConfigurationChanged.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ScanNTagApplication
{
    /// <summary>
    /// All tags functionality. 
    /// </summary>
    class Tags : ILoadable, ISaveable
    {
        // All Tags in the system
        List<Tag> tagsList = new List<Tag>();
        // Configuration Version of the configuration xml document
        int configurationVersion = 1;
        /// <summary>
        /// Version attribute of the Tags element, or 1 when it is absent; Save writes the current
        /// constant instead.
        /// </summary>
        public int ConfigurationVersion
        {
            get { return configurationVersion; }
        }

        public List<Tag> TagsList
        {
            get { return tagsList; }
        }

        /// <summary>
        /// Filled with AddPrimaryData and SortPrimary in InitializeTagListIndices, then kept
        /// current by AddData and DeleteKeyValue.
        /// </summary>
        DoubleList<int, int> tagIDToTagIndexDL = new DoubleList<int, int>();

        public DoubleList<int, int> TagIDToTagIndexDL
        {
            get { return tagIDToTagIndexDL; }
        }

        /// <summary>
        /// Name lookup, exposed through the TagNameToTagIndexDL property.
        /// </summary>
        DoubleStringList<int> tagNameToTagIndexDSL = new DoubleStringList<int>();

        public DoubleStringList<int> TagNameToTagIndexDL
        {
            get { return tagNameToTagIndexDSL; }
        }

        /// <summary>
        /// Builds a save path from a caller's suffix, while Load always reads Tags.xml through
        /// GetTagsFilePath.
        /// </summary>
        public string GetXMLFullPath(string xmlSuffix)
        {
            
            string strXMLFullPath = ConstantsSignleton.Instance.ConfigurationPath + "\\Tags." + xmlSuffix;

            return strXMLFullPath;
        }


        /// <summary>
        /// The reader is closed even when parsing throws; lookups are built only after every tag
        /// has been read.
        /// </summary>
        public bool Load()
        {
            string filePath = GetTagsFilePath();
            XmlReader reader = XmlReader.Create(filePath, ConstantsSignleton.Instance.DefaultXmlReaderSettings);
            try
            {
                reader.ReadToDescendant("Tags");
                //<Tags version="1"
                if (reader["version"] == null)
                    configurationVersion = 1;
                else
                    configurationVersion = Convert.ToInt32(reader["version"]);

                // Load all tags
                reader.ReadToDescendant("Tag");
                // Fixed starting capacity; InitializeTagListIndices sizes both lookups from this
                // capacity.
                tagsList.Capacity = Constants.TagsInitialCapacity;

                do
                {
                    Tag newTag = new Tag();
                    newTag.name = reader["name"];
                    newTag.ID = Convert.ToInt32(reader["id"]);

                    tagsList.Add(newTag);

                    // The tag with NotTaggedID always gets this fixed name on load, whatever the
                    // file holds.
                    if (newTag.ID == Constants.NotTaggedID)
                    {
                        newTag.name = "Not Tagged";
                    }
                }
                while (reader.ReadToNextSibling("Tag"));
            }
            finally
            {
                reader.Close();
            }

            InitializeTagListIndices();
            return true;
        }

        public static string GetTagsFilePath()
        {
            string ReturnTagFileName;
            ReturnTagFileName = ConstantsSignleton.Instance.ConfigurationPath + "\\Tags.xml";

            return ReturnTagFileName;
        }

        /// <summary>
        /// Appends the language text directly before .xml; a language of "X" gives
        /// ConfigurationPath\TagsX.xml.
        /// </summary>
        internal static string TagsLanguageFilePath(string defaultTagsLanguage)
        {
          
            string ReturnTagFileName;
            ReturnTagFileName = ConstantsSignleton.Instance.ConfigurationPath + "\\Tags" +
                                defaultTagsLanguage + ".xml";
            

            return ReturnTagFileName;



        }


        /// <summary>
        /// Adds every loaded tag's ID and name with its list position, then sorts each lookup once.
        /// </summary>
        public bool InitializeTagListIndices()
        {
            // Initialize indices
            tagIDToTagIndexDL.Capacity = tagsList.Capacity;
            tagNameToTagIndexDSL.Capacity = tagsList.Capacity;

            for (int i = 0; i < tagsList.Count; i++)
            {
                tagIDToTagIndexDL.AddPrimaryData(tagsList[i].ID, i);
                tagNameToTagIndexDSL.AddPrimaryData(tagsList[i].name, i);
            }
            tagIDToTagIndexDL.SortPrimary();
            tagNameToTagIndexDSL.SortPrimary();

            return true;
        }

        /// <summary>
        /// Writes only active tags, so tags deleted at zero references disappear from the file and
        /// the positions of later tags shift on the next load.
        /// </summary>
        public bool Save(string xmlSuffix)
        {
            string filePath = GetXMLFullPath(xmlSuffix);
            XmlWriter writer = XmlWriter.Create(filePath, ConstantsSignleton.Instance.DefaultXmlWriterSettings);

            // Save XML Document declaration
            writer.WriteStartDocument();

            writer.WriteStartElement("Tags");
            writer.WriteAttributeString("version", Constants.ConfigurationVersion.ToString());

            foreach (Tag t in tagsList)
            {
                if (t.activeRecord == false)
                    continue;
                writer.WriteStartElement("Tag");
                writer.WriteAttributeString("name", t.name);
                writer.WriteAttributeString("id", t.ID.ToString());
                writer.WriteEndElement();
            }
           
            // Close that element
            writer.WriteEndElement();
            writer.Close();
            return true;

        }

        /// <summary>
        /// Allowed only at zero references; the tag remains in tagsList, flagged inactive, and only
        /// its lookup entries are removed.
        /// </summary>
        private void DeleteTag(int tagIndex)
        {
            if (tagsList[tagIndex].referenceCount != 0)
                throw new System.ArgumentException("Cannot delete tag index : '" + tagIndex + "' - reference count != 0 !");

            int tagID = tagsList[tagIndex].ID;
            string tagName = tagsList[tagIndex].name;
            tagsList[tagIndex].activeRecord = false;

            tagIDToTagIndexDL.DeleteKeyValue(tagID, tagIndex);
            tagNameToTagIndexDSL.DeleteKeyValue(tagName, tagIndex);
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        /// <summary>
        /// Renaming a tag to its own current name passes, because the duplicate found is the same
        /// index.
        /// </summary>
        public void RenameTag(int tagIndex, string newName)
        {
            if (tagNameToTagIndexDSL.IsKeyExists(newName))
            {
                int duplicatedIndex = tagNameToTagIndexDSL[newName];
                if (duplicatedIndex != tagIndex)
                    throw new System.ArgumentException("Tag name " + newName + " already exists !");
            }

            tagNameToTagIndexDSL.ChangeKeyValue(tagsList[tagIndex].name, tagIndex, newName);
            tagsList[tagIndex].name = newName;
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
        }

        /// <summary>
        /// Returns the new tag's ID, not its index; callers can reach the index through
        /// TagIDToTagIndexDL.
        /// </summary>
        public int CreateNewTag(string NewTagName)
        {
            if (tagNameToTagIndexDSL.IsKeyExists(NewTagName))
                throw new System.ArgumentException("Tag name: '" + NewTagName + "' already exists!");

            Tag newTag = new Tag();
            newTag.name = NewTagName;
            newTag.ID = OperationsMgrSingleton.Instance.General.AdvanceNextTagID();

            tagsList.Add(newTag);
            int newTagIndex = tagsList.Count - 1;
            tagIDToTagIndexDL.AddData(newTag.ID, newTagIndex);
            tagNameToTagIndexDSL.AddData(newTag.name, newTagIndex);
            OperationsMgrSingleton.Instance.ConfigurationChanged = true;
            return newTag.ID;
        }

        /// <summary>
        /// Called once for each package that lists the tag, on load, on commit and on update.
        /// </summary>
        public void IncreaseRefCount(int tagIndex)
        {
            tagsList[tagIndex].referenceCount++;
        }

        /// <summary>
        /// Reaching zero deletes the tag at once: a count of 1 drops to 0 and DeleteTag runs.
        /// </summary>
        public void DecreaseRefCount(int tagIndex)
        {
            tagsList[tagIndex].referenceCount--;
            if (tagsList[tagIndex].referenceCount == 0)
            {
                // "Delete" tag
                DeleteTag(tagIndex);
            }
        }

        
    }
}
