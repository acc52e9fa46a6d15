/*
 * Keeps per-page viewing state (zoom and scroll offsets) for a file, indexed by page number. The
 * list is kept aligned with the document as pages are deleted, inserted or reordered. Gaps are
 * filled with default PageMetaData objects.
 */
using System.Collections.Generic;

namespace ScanNTagApplication
{
    public class PageMetaData : System.ICloneable
    {
        // System.ICloneable Members ------------------------------------
        public object Clone()
        {
            // Copies the three value fields into a new object.
            return new PageMetaData(){Zoom = this.Zoom, ScrollX = this.ScrollX, ScrollY = this.ScrollY};
        }
        // --------------------------------------------------------------

        public byte Zoom = 100;
        public int ScrollX = 0;
        public int ScrollY = 0;
    }

    public class FileMetaData : Record
    {
        public List<PageMetaData> Pages
        {
            get { return pagesMetaData; }
        }

        public string name = null;
        public System.DateTime modifiedDate = default(System.DateTime);
        public int size = -1;

        public int packageIndex = -1;
        public int fileIndex = -1;
        public bool oldPackageName = false;

        private List<PageMetaData> pagesMetaData = new List<PageMetaData>();

        public void SetViewingInfo(int pageIndex, byte zoom, int scrollX, int scrollY)
        {
            if (pageIndex < 0)
                return;

            // Grows the list with default entries up to pageIndex; for example, two entries and
            // pageIndex 4 add three.
            while (pageIndex > pagesMetaData.Count - 1)
                pagesMetaData.Add(new PageMetaData());

            pagesMetaData[pageIndex].Zoom = zoom;
            pagesMetaData[pageIndex].ScrollX = scrollX;
            pagesMetaData[pageIndex].ScrollY = scrollY;
        }

        /// <summary>
        /// An out-of-range index gets a new default object that is not stored, so changes to it are
        /// lost. An in-range index returns the stored object itself.
        /// </summary>
        public PageMetaData GetViewingInfo(int pageIndex)
        {
            if (pageIndex < 0 || pageIndex > pagesMetaData.Count - 1)
                return new PageMetaData();
            else
                return pagesMetaData[pageIndex];
        }

        public void PageDeleted(int pageIndex)
        {
            if (pageIndex < 0 || pageIndex > pagesMetaData.Count - 1)
                return;

            pagesMetaData.RemoveAt(pageIndex);
        }

        public void PagesInserted(int pageIndex, int pagesCount)
        {
            // An index equal to the count, just past the last entry, is ignored as well.
            if (pageIndex < 0 || pageIndex > pagesMetaData.Count - 1)
                return;

            for (int i = 0; i < pagesCount; i++)
            {
                // Inserting at the same index each time pushes the existing entry back, leaving
                // pagesCount default entries in front of it.
                pagesMetaData.Insert(pageIndex, new PageMetaData());
            }
        }

        /// <summary>
        /// newPageOrder[i] is the old index of the page that ends up at position i; [2,0,1] over
        /// three entries yields old 2, old 0, old 1. Entries not named are dropped, and a repeated
        /// index makes two positions share one object.
        /// </summary>
        public void ReorderPages(List<int> newPageOrder)
        {
            // Pads the list so every index below newPageOrder.Count exists; a larger index still
            // throws ArgumentOutOfRangeException.
            while (pagesMetaData.Count < newPageOrder.Count)
                pagesMetaData.Add(new PageMetaData());

            List<PageMetaData> newPagesMetaData = new List<PageMetaData>();

            foreach (int pageIndex in newPageOrder)
            {
                newPagesMetaData.Add(pagesMetaData[pageIndex]);
            }

            pagesMetaData = newPagesMetaData;
    }
    }
}
