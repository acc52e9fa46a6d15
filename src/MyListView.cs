/*
 * Changes mouse-down handling of a list view. A left or right press on empty space only focuses
 * the control. A left press on the first selected item also only focuses it. In both cases the
 * default click handling is skipped, so the selection stays as it is. Other presses, including
 * right presses on items, reach the base handling unchanged.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace ScanNTagApplication
{
    public class MyListView : ListView
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;


        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                    {
                        // Hit-tests the current cursor position rather than the message's
                        // coordinates.
                        Point p = this.PointToClient(Cursor.Position);

                        ListViewItem item = this.HitTest(p).Item;

                        if (item == null)
                        {
                            if (!this.Focused)
                                this.Focus();

                            return;
                        }

                        if (m.Msg == WM_LBUTTONDOWN)
                            if (item != null && SelectedItems.Count > 0 && item.Index == this.SelectedItems[0].Index)
                            {
                                if (!this.Focused)
                                    this.Focus();
                                return;
                            }
                    }
                    break;
            }
            base.WndProc(ref m);
        }
    }

}
