/*
 * Layout data for the tag panel: a frame holds sections, each section holds buttons, and each
 * button pairs a tag index with its GUI control object.
 */
#region Using directives

using System.Collections.Generic;
using System.Windows.Forms;
#endregion

namespace ScanNTagApplication
{
    class TagButtonMetaData
    {
        public int tagIndex = 0;
        public object GuiButton = null;
    }

    class TagSectionMetaData
    {
        public List<TagButtonMetaData> TagButtons
        {
            get { return tagButtons; }
        }

        public int Height;

        private List<TagButtonMetaData> tagButtons = new List<TagButtonMetaData>();
    }

    class TagsFrameMetaData
    {
        public List<TagSectionMetaData> TagSections
        {
            get { return tagSections; }
        }
        List<TagSectionMetaData> tagSections = new List<TagSectionMetaData>();

        public int width = 0;
    }
}
