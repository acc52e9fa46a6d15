/*
 * Checks package search twice: once straight through OperationsMgr.Search against hand-written
 * Tags.xml and Packages.xml, and once through the main window's query box, its autocomplete list,
 * the thumbnail view and the delete command. Each test first resets the data root with
 * TestSupport.FreshData. The first test then overwrites the configuration files and calls
 * TestSupport.Initialize so the singleton reloads them before searching. Results are compared as
 * package names sorted alphabetically and joined by spaces, so the expected strings do not depend
 * on the order Search returns indexes in.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Atalasoft.Imaging.WinControls;
using CustomComponents;
using Xunit;

namespace ScanNTagApplication.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Read on every access, so it always gives the instance that is current after any
        /// TestSupport.Initialize call.
        /// </summary>
        static OperationsMgr OM { get { return OperationsMgrSingleton.Instance; } }

        /// <summary>
        /// Alpha (2020; a.txt; Invoice), Beta (today; report.txt; Invoice, Tax) and Tax (today; report.txt,
        /// c.txt; untagged): "Tax" names a tag and a package, "report.txt" files of two packages.
        /// </summary>
        [Theory]
        [InlineData("Invoice", "", "Alpha Beta")]
        [InlineData(" invoice ,INVOICE,", "", "Alpha Beta")]
        [InlineData("Invoice, Tax", "", "Beta")]
        [InlineData("Tax", "", "Beta Tax")]
        [InlineData("Alpha", "", "Alpha")]
        [InlineData("a.txt", "", "Alpha")]
        [InlineData("report.txt", "", "Beta Tax")]
        [InlineData("c.txt, report.txt", "", "Tax")]
        [InlineData("Beta, report.txt", "", "Beta")]
        [InlineData("Alpha, Beta", "", "")]
        [InlineData("Alpha, unknown", "", "")]
        [InlineData("", "", "Alpha Beta Tax")]
        [InlineData("", "recent", "Beta Tax")]
        [InlineData("Invoice", "2019-2021", "Alpha")]
        public void SearchMatchesTagsNamesFilesAndDates(string query, string dates, string expected)
        {
            // The query terms are ANDed, and each may match a tag, a package name or a file name.
            // For example "Invoice, Tax" drops Alpha (no Tax) and the Tax package (matched by name
            // but not tagged Invoice), leaving only Beta.
            TestSupport.FreshData();
            // Uses the same dd/MM/yyyy form as Alpha's fixed date, so Beta and Tax fall inside the
            // 30-day "recent" window and outside the 2019–2021 range.
            string today = DateTime.Now.ToString("dd/MM/yyyy", Constants.InvariantCulture);
            // Tag id 0 is the untagged tag. The Tax package carries only that one, so a "Tax"
            // query reaches it by its name alone and gives "Beta Tax".
            File.WriteAllText(Path.Combine(TestSupport.ConfigurationPath, "Tags.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Tags version=\"3\">"
                + "<Tag name=\"Not Tagged\" id=\"0\" /><Tag name=\"Invoice\" id=\"1\" /><Tag name=\"Tax\" id=\"2\" /></Tags>");
            File.WriteAllText(Path.Combine(TestSupport.ConfigurationPath, "Packages.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Packages version=\"3\">"
                + Package(1, "Alpha", "01/01/2020", new[] { "a.txt" }, 1)
                + Package(2, "Beta", today, new[] { "report.txt" }, 1, 2)
                + Package(3, "Tax", today, new[] { "report.txt", "c.txt" }, 0) + "</Packages>");
            // Runs after both files are written, so the reload sees this data and not the fresh
            // root's.
            TestSupport.Initialize();

            QueryDetails q = new QueryDetails();
            q.QueryString = query;
            // A new DateFilter left with its default type restricts nothing, as the rows with
            // empty dates returning all three packages show.
            q.DateFilter = new DateFilter();
            if (dates == "recent")
            {
                q.DateFilter.DateFilterType = DateFilter.DateFilterTypes.RecentDays;
                // Thirty days back from today excludes Alpha's 2020 date.
                q.DateFilter.RecentDaysCount = 30;
            }
            else if (dates != "")
            {
                q.DateFilter.DateFilterType = DateFilter.DateFilterTypes.DatesRange;
                q.DateFilter.DatesRange.FromDate = new DateTime(2019, 1, 1);
                // 2019-01-01 to 2021-01-01 contains Alpha's 2020-01-01 but not today's Beta, so
                // "Invoice" narrows to Alpha.
                q.DateFilter.DatesRange.ToDate = new DateTime(2021, 1, 1);
            }
            // Search yields indexes into PackagesList, which are mapped to names here.
            Assert.Equal(expected, string.Join(" ", OM.Search(q).Select(i => OM.Packages.PackagesList[i].name).OrderBy(n => n)));
        }

        /// <summary>
        /// Builds one Package element in which every file takes the package's date and size 1, and
        /// each tag id becomes a Tag child. Values are concatenated without XML escaping, so names
        /// must not contain quotes, &lt; or &amp;.
        /// </summary>
        internal static string Package(int id, string name, string date, string[] files, params int[] tags)
        {
            return "<Package id=\"" + id + "\" name=\"" + name + "\" date=\"" + date + "\" defaultFileName=\"\" cont=\"0\"><Files>"
                + string.Concat(files.Select(f => "<File name=\"" + f + "\" date=\"" + date + "\" size=\"1\" />"))
                + "</Files><Tags>" + string.Concat(tags.Select(t => "<Tag id=\"" + t + "\" />")) + "</Tags></Package>";
        }

        [Fact]
        public void SearchButtonListsMatchesWithoutDeletedPackagesAndShowsImageThumbnails()
        {
            TestSupport.FreshData();
            TestSupport.RunUI(() =>
            {
                // Answering Yes lets the delete confirmations below go through without a user.
                using (frmMain frm = TestSupport.ShowMainForm())
                using (DialogAnswerer dlg = new DialogAnswerer(DialogResult.Yes))
                {
                    // Alpha holds the only image file, which is why the thumbnail view later shows
                    // one item for two matches.
                    PackageMetaData alpha = PackageData.NewPackage(frm, "Alpha.png", "notes.txt");
                    PackageMetaData beta = PackageData.NewPackage(frm, "Beta.txt");
                    ListView results = TestSupport.Field<ListView>(frm, "lstvResults");
                    ToolStripLabel matches = TestSupport.Field<ToolStripLabel>(frm, "lblMatches");
                    PackageData.Search(frm, "Alpha");
                    Assert.Equal(new[] { "Alpha" }, results.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // The label text is the resource format "Matches" filled with the result
                    // count.
                    Assert.Equal(string.Format(Utilities.GRN("Matches"), 1), matches.Text);

                    ACTextBox query = TestSupport.Field<ACTextBox>(frm, "actxtQuery");
                    query.Text = "";
                    // The box needs a key press before its text changes before it offers
                    // completions. Setting the text to "al" then lists both the package name and
                    // the file name that start with it, regardless of case.
                    TestSupport.Call(query, "OnKeyPress", new KeyPressEventArgs('a'));
                    query.Text = "al";
                    Assert.True(query.internalListBox.Visible);
                    Assert.Equal(new[] { "Alpha", "Alpha.png" }, query.internalListBox.Items.Cast<string>());

                    PackageData.Search(frm, "");
                    Assert.Equal(string.Format(Utilities.GRN("Matches"), 2), matches.Text);
                    // Thumbnails are counted in their own view, and the details view is restored
                    // so the later checks read the results list.
                    TestSupport.Call(frm, "butThumbnailsView_Click", null, EventArgs.Empty);
                    ThumbnailView thumbs = TestSupport.Field<ThumbnailView>(frm, "thumbnailView1");
                    Assert.Equal(1, thumbs.Items.Count);
                    TestSupport.Call(frm, "butDetailsView_Click", null, EventArgs.Empty);

                    // After each deletion, an empty search must list exactly the packages still
                    // counted as valid, so deleted ones are left out and the label agrees.
                    foreach (PackageMetaData p in new[] { beta, alpha })
                    {
                        TestSupport.Call(frm, "OpenPackage", p.ID);
                        TestSupport.Field<TabControl>(frm, "tabMain").SelectedIndex = 0;
                        TestSupport.Call(frm, "mnuFileDeletePackage_Click", null, EventArgs.Empty);
                        PackageData.Search(frm, "");
                        Assert.Equal(OM.Packages.GetValidPackagesCount(), results.Items.Count);
                        Assert.Equal(string.Format(Utilities.GRN("Matches"), results.Items.Count), matches.Text);
                    }
                    // Once both packages are gone, the empty-results label is shown.
                    Assert.True(TestSupport.Field<Label>(frm, "lblNoResults").Visible);
                }
            });
        }
    }
}
