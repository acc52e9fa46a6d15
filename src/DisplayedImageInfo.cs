/*
 * Tracks which page of which file is shown and how many pages it has; Reset clears all three.
 */
namespace ScanNTagApplication
{
    public class DisplayedImageInfo
    {
        public int displayedPage = -1;
        public int pagesCount = -1;
        public string filePath = null;

        public void Reset()
        {
            displayedPage = -1;
            pagesCount = 0;
            filePath = null;
        }
    }

}
