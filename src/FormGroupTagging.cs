using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    /// <summary>
    /// Asks which tags to add to and remove from the selected search results. The caller fills
    /// removableTags and applies both boxes after OK.
    /// </summary>
    public partial class FormGroupTagging : Form
    {
        public frmMain mainFrm = null;
        public List<string> removableTags = new List<string>();

        public FormGroupTagging()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            actxtAddTags.Select();
        }

        private void actxtAddTags_Completion(object sender, string prefix, List<string> completions)
        {
            mainFrm.actxtTags_CompletionEventHandler(sender, prefix, completions);
        }

        /// <summary>
        /// Only the tags of the selected packages can be removed.
        /// </summary>
        private void actxtRemoveTags_Completion(object sender, string prefix, List<string> completions)
        {
            foreach (string tag in removableTags)
                if (tag.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
                    completions.Add(tag);
            completions.Sort();
        }
    }
}
