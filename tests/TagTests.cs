/*
 * Exercises tagging from the main window: tag buttons in tag sections, the tags box and its
 * autocomplete, the keywords form, the tag context menu and group tagging of search results. Each
 * test builds its data with TagButtons, opens the main window under RunUI and answers dialogs
 * through a DialogAnswerer callback that fills in the form and picks a result. Private handlers
 * and fields are reached by name through TestSupport. TagNames gives a package's tag names sorted,
 * and a package with no other tag shows Not Tagged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CustomComponents;
using Xunit;

namespace ScanNTagApplication.Tests
{
    public class TagTests
    {
        static OperationsMgr OM { get { return OperationsMgrSingleton.Instance; } }

        /// <summary>A data root whose one tag section shows "Not Tagged" and a button for each of these tags.</summary>
        static void TagButtons(params string[] names)
        {
            TestSupport.FreshData();
            string cfg = TestSupport.ConfigurationPath;
            // Tags take ids 1 to n in argument order, after Not Tagged at 0.
            File.WriteAllText(Path.Combine(cfg, "Tags.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Tags version=\"3\"><Tag name=\"Not Tagged\" id=\"0\" />"
                + string.Concat(names.Select((n, i) => "<Tag name=\"" + n + "\" id=\"" + (i + 1) + "\" />")) + "</Tags>");
            // next_tag_id is n+1, so a tag created during the test gets an id not already in use.
            File.WriteAllText(Path.Combine(cfg, "General.xml"), "<General version=\"3\"><Collections next_package_id=\"1\" /><Tags next_tag_id=\"" + (names.Length + 1) + "\" /></General>");
            string config = File.ReadAllText(Path.Combine(cfg, "Configuration.xml"));
            // Replaces the single Not Tagged button entry of the fresh configuration with buttons
            // for ids 0 to n. If that exact text is absent, Replace changes nothing and only the
            // existing buttons remain.
            File.WriteAllText(Path.Combine(cfg, "Configuration.xml"), config.Replace("<Button tagId=\"0\" />",
                string.Concat(Enumerable.Range(0, names.Length + 1).Select(i => "<Button tagId=\"" + i + "\" />"))));
            TestSupport.Initialize();
        }

        static ToolStripButton Button(frmMain frm, string name)
        {
            // Searches every section strip and returns null when no button has that text, which
            // the deletion checks rely on.
            return TestSupport.Field<List<ToolStrip>>(frm, "tagSectionStrips").SelectMany(s => s.Items.Cast<ToolStripItem>())
                .OfType<ToolStripButton>().FirstOrDefault(b => b.Text == name);
        }

        static string[] TagNames(PackageMetaData p)
        {
            // A package's tags are indexes into TagsList.
            return p.tags.Select(i => OM.Tags.TagsList[i].name).OrderBy(n => n).ToArray();
        }

        /// <summary>A new package with these tags typed in its tags box before its file is attached.</summary>
        static PackageMetaData Tagged(frmMain frm, string tags, string file)
        {
            TestSupport.Call(frm, "NewPackage");
            // The text is set before the file is attached, and attaching takes the box's tags onto
            // the new package. The package returned is whichever is current afterwards.
            TestSupport.Field<TextBox>(frm, "actxtTags").Text = tags;
            PackageData.Attach(frm, PackageData.UserFile(file));
            return OM.General.currentPackage;
        }

        /// <summary>Types the text in the box as a user does and returns the completions it lists.</summary>
        static string[] Complete(ACTextBox box, string typed)
        {
            box.Text = "";
            // Only the last typed character is sent as a key press, before the full text is set.
            // For "Tax, re" that is 'e', and the completions cover only the last term.
            TestSupport.Call(box, "OnKeyPress", new KeyPressEventArgs(typed[typed.Length - 1]));
            box.Text = typed;
            return box.internalListBox.Visible ? box.internalListBox.Items.Cast<string>().ToArray() : new string[0];
        }

        static void TypeTags(frmMain frm, string tags)
        {
            TextBox box = TestSupport.Field<TextBox>(frm, "actxtTags");
            box.Text = tags;
            // Return commits the box's text to the open package.
            TestSupport.Call(frm, "actxtTags_KeyDown", box, new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void ButtonsAndTheTagsBoxTagThePackageAndTheBoxOffersExistingTags()
        {
            TagButtons("Invoice", "Tax");
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(DialogResult.OK))
                {
                    ACTextBox box = TestSupport.Field<ACTextBox>(frm, "actxtTags");
                    // With no package open yet, the button only appends "Invoice, " to the box,
                    // and attaching the file applies it.
                    Button(frm, "Invoice").PerformClick();
                    Assert.Equal("Invoice, ", box.Text);
                    PackageData.Attach(frm, PackageData.UserFile("a.txt"));
                    PackageMetaData p = OM.General.currentPackage;
                    Assert.Equal(new[] { "Invoice" }, TagNames(p));

                    // Typing an unknown name creates the tag Receipt.
                    TypeTags(frm, "Invoice, Receipt");
                    Assert.Equal(new[] { "Invoice", "Receipt" }, TagNames(p));
                    Label status = TestSupport.Field<Label>(frm, "labelSaved");
                    // The saved status must be visible and tall enough inside its padding for one
                    // line of its font.
                    Assert.True(status.Visible && status.ClientSize.Height - status.Padding.Vertical >= status.Font.Height, status.Text + " " + status.ClientSize);
                    Button(frm, "Tax").PerformClick();
                    // A second click on a checked button removes that tag, and the checked states
                    // follow the package.
                    Button(frm, "Invoice").PerformClick();
                    Assert.Equal(new[] { "Receipt", "Tax" }, TagNames(p));
                    Assert.False(Button(frm, "Invoice").Checked);
                    Assert.True(Button(frm, "Tax").Checked);

                    Assert.Equal(new[] { "Receipt" }, Complete(box, "Tax, re"));
                    // Nothing is offered for "n", although Not Tagged starts with it.
                    Assert.Empty(Complete(box, "n"));
                    // An empty commit leaves only Not Tagged. Receipt, which no longer has any
                    // use, disappears from the name lookup and from the completions.
                    TypeTags(frm, "");
                    Assert.Equal(new[] { Constants.NotTaggedTag }, TagNames(p));
                    Assert.False(OM.Tags.TagNameToTagIndexDL.IsKeyExists("Receipt"));
                    Assert.Empty(Complete(box, "re"));
                }
            });
        }

        [Fact]
        public void TheKeywordsFormTagsThePackageAndAddsRenamesAndDeletesTags()
        {
            TagButtons("Invoice", "Tax");
            string typed = null;
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(f =>
                {
                    // When the keywords form shows, Tax is ticked. Every other dialog is answered
                    // through PackageData.Answer with the currently typed text.
                    if (f is FormKeywords)
                        ((FormKeywords)f).lstvKeywords.Items.Cast<ListViewItem>().First(i => i.Text == "Tax").Checked = true;
                    return PackageData.Answer(f, typed, DialogResult.OK);
                }))
                {
                    PackageMetaData p = Tagged(frm, "", "a.txt");
                    TestSupport.Call(frm, "butKeywords_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "Tax" }, TagNames(p));
                    // Unlike a button click, the keywords form writes the tag without a trailing
                    // separator.
                    Assert.Equal("Tax", TestSupport.Field<TextBox>(frm, "actxtTags").Text);

                    // The form is read through its field name exactly as spelled.
                    ListView list = TestSupport.Field<FormKeywords>(frm, "frmKeyeords").lstvKeywords;
                    typed = "Receipt";
                    frm.AddTagToKeywordsForm();
                    // A tag added from the form arrives ticked.
                    Assert.True(list.Items.Cast<ListViewItem>().Single(i => i.Text == "Receipt").Checked);
                    typed = "Invoice";
                    ListViewItem tax = list.Items.Cast<ListViewItem>().Single(i => i.Text == "Tax");
                    frm.RenameTagFromKeywordsForm("Tax", tax);
                    // Renaming to the existing Invoice is refused, so the item keeps its text.
                    Assert.Equal("Tax", tax.Text);
                    typed = "Levy";
                    frm.RenameTagFromKeywordsForm("Tax", tax);
                    Assert.Equal("Levy", tax.Text);
                    // The rename reaches the list item, the package's tags and the tag button.
                    Assert.Equal(new[] { "Levy" }, TagNames(p));
                    Assert.NotNull(Button(frm, "Levy"));

                    // Removal clears the tag from the package, its button and the list.
                    frm.RemoveTagFromKeywordsForm("Levy");
                    Assert.DoesNotContain("Levy", TagNames(p));
                    Assert.Null(Button(frm, "Levy"));
                    Assert.DoesNotContain("Levy", list.Items.Cast<ListViewItem>().Select(i => i.Text));
                }
            });
        }

        [Fact]
        public void TagButtonsAreAddedRenamedAndDeletedAndSectionsAddedAndKept()
        {
            TagButtons("Invoice", "Tax");
            string typed = null;
            DialogResult other = DialogResult.Yes;
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(f =>
                {
                    // FormNewTag receives the typed name and OK. Other dialogs get the typed text
                    // and the current choice in other, which starts as Yes.
                    if (!(f is FormNewTag))
                        return PackageData.Answer(f, typed, other);
                    ((FormNewTag)f).txtNewTag.Text = typed;
                    return DialogResult.OK;
                }))
                {
                    // Receipt is on the package but has no button.
                    PackageMetaData p = Tagged(frm, "Invoice, Tax, Receipt", "a.txt");
                    // Sets the menu's source control to the first section strip, as a right-click
                    // there would, so the new button lands in that section.
                    TestSupport.Call(TestSupport.Field<ContextMenuStrip>(frm, "cmnuTags"), "SetSourceControl", TestSupport.Field<List<ToolStrip>>(frm, "tagSectionStrips")[0]);
                    ToolStripItem newTag = TestSupport.Field<ToolStripItem>(frm, "cmnuTagsNewTag");
                    typed = "Receipt";
                    TestSupport.Call(frm, "cmnuTagsNewTag_Click", newTag, EventArgs.Empty);
                    // The name box offers only existing tags that have no button yet.
                    Assert.Equal(new[] { "Receipt" }, TestSupport.Field<FormNewTag>(frm, "frmNewTag").txtNewTag.AutoCompleteCustomSource.Cast<string>());
                    ToolStripButton receipt = Button(frm, "Receipt");
                    Assert.True(receipt.Checked);
                    typed = "receipt";
                    TestSupport.Call(frm, "cmnuTagsNewTag_Click", newTag, EventArgs.Empty);
                    // "receipt" differs only in case, so no fifth button is added beside Not
                    // Tagged, Invoice, Tax and Receipt.
                    Assert.Equal(4, OM.Configuration.GUI.TagsFrame.TagSections[0].TagButtons.Count);

                    FieldInfo clicked = typeof(frmMain).GetField("clickedButton", BindingFlags.Instance | BindingFlags.NonPublic);
                    // The private clickedButton field is set directly, as a right-click on that
                    // button would set it, so the rename and delete handlers act on it.
                    clicked.SetValue(frm, receipt);
                    typed = "Tax";
                    TestSupport.Call(frm, "cmnuTagsRenameTag_Click", null, EventArgs.Empty);
                    // Renaming to the existing Tax is refused.
                    Assert.Equal("Receipt", receipt.Text);
                    typed = "Bill";
                    TestSupport.Call(frm, "cmnuTagsRenameTag_Click", null, EventArgs.Empty);
                    Assert.Equal("Bill", receipt.Text);
                    // The package's tags follow the rename.
                    Assert.Equal(new[] { "Bill", "Invoice", "Tax" }, TagNames(p));

                    clicked.SetValue(frm, Button(frm, "Tax"));
                    // Deleting with Yes also removes the tag from the package.
                    TestSupport.Call(frm, "cmnuTagsDeleteTag_Click", null, EventArgs.Empty);
                    Assert.Null(Button(frm, "Tax"));
                    Assert.Equal(new[] { "Bill", "Invoice" }, TagNames(p));
                    // No keeps the tag on the packages, the open one too.
                    other = DialogResult.No;
                    clicked.SetValue(frm, Button(frm, "Invoice"));
                    TestSupport.Call(frm, "cmnuTagsDeleteTag_Click", null, EventArgs.Empty);
                    // Leaving the box commits its text, and Invoice is still kept.
                    TestSupport.Call(frm, "txtTags_Leave", TestSupport.Field<TextBox>(frm, "actxtTags"), EventArgs.Empty);
                    Assert.Null(Button(frm, "Invoice"));
                    Assert.Equal(new[] { "Bill", "Invoice" }, TagNames(p));

                    // A frame narrower than a button still fits the sections, one button a line.
                    TestSupport.Field<SplitContainer>(frm, "splSections").SplitterDistance = 30;
                    TestSupport.Call(frm, "newSectionToolStripMenuItem_Click", null, EventArgs.Empty);
                    // The new section adds a second strip.
                    Assert.Equal(2, TestSupport.Field<List<ToolStrip>>(frm, "tagSectionStrips").Count);
                }
            });
            OM.SaveAll();
            // After saving and reloading, both sections remain, and the first holds only Not
            // Tagged and Bill, so deleted buttons stay gone.
            TestSupport.Initialize();
            Assert.Equal(2, OM.Configuration.GUI.TagsFrame.TagSections.Count);
            Assert.Equal(new[] { Constants.NotTaggedTag, "Bill" },
                OM.Configuration.GUI.TagsFrame.TagSections[0].TagButtons.Select(b => OM.Tags.TagsList[b.tagIndex].name));
        }

        [Fact]
        public void GroupTaggingAddsAndRemovesTagsOnTheSelectedResults()
        {
            TagButtons("Invoice", "Tax");
            List<string> removable = null;
            TestSupport.RunUI(() =>
            {
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(f =>
                {
                    // The form's removable tags are captured, then the answer adds Receipt and
                    // removes Tax.
                    FormGroupTagging g = f as FormGroupTagging;
                    if (g != null)
                    {
                        removable = g.removableTags.ToList();
                        g.actxtAddTags.Text = "Receipt";
                        g.actxtRemoveTags.Text = "Tax";
                    }
                    return DialogResult.OK;
                }))
                {
                    PackageMetaData p1 = Tagged(frm, "Invoice, Tax", "a.txt");
                    PackageMetaData p2 = Tagged(frm, "", "b.txt");
                    PackageMetaData p3 = Tagged(frm, "Tax", "c.txt");
                    PackageData.Search(frm, "");
                    ListView results = TestSupport.Field<ListView>(frm, "lstvResults");
                    foreach (ListViewItem item in results.Items)
                        item.Selected = item.Tag != p2;
                    TestSupport.Call(frm, "tagToolStripMenuItem_Click", null, EventArgs.Empty);
                    // Tags offered for removal are those carried by the selected packages.
                    Assert.Equal(new[] { "Invoice", "Tax" }, removable.OrderBy(n => n));
                    Assert.Equal(new[] { "Invoice", "Receipt" }, TagNames(p1));
                    // p2 was not selected, so it is unchanged.
                    Assert.Equal(new[] { Constants.NotTaggedTag }, TagNames(p2));
                    // p3 is the open package: the next commit of its tags box keeps the new tags.
                    TestSupport.Call(frm, "txtTags_Leave", TestSupport.Field<TextBox>(frm, "actxtTags"), EventArgs.Empty);
                    Assert.Equal(new[] { "Receipt" }, TagNames(p3));
                    // Tax is gone from the open package, so its button is unchecked.
                    Assert.False(Button(frm, "Tax").Checked);
                }
            });
        }
    }
}
