using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CustomComponents
{
    /// <summary>
    /// Text box that offers completions for the word typed after the last comma. The Completion
    /// handler fills the list; it is shown below the box, on the form, so it can overlap other
    /// controls. Up/Down, Enter, Tab, Escape and a mouse click choose from it.
    /// </summary>
    public class ACTextBox : TextBox
    {
        public delegate void CompletionEventHandler(object sender, string prefix, List<string> completions);
        public enum ListBoxPosition { Below }

        public event CompletionEventHandler Completion;
        public ListBoxPosition ListBoxBelow { get; set; }
        public ListBox internalListBox;

        private bool typing = false;
        private bool mouseDownFocusing = false;

        public ACTextBox()
        {
            internalListBox = new CompletionList(this);
        }

        public int MaxCompletions
        {
            get { return 10; }
        }

        /// <summary>
        /// True while the box gets the focus from a mouse click, so Enter handlers can tell it
        /// from keyboard focus.
        /// </summary>
        public bool MouseDownFocusing
        {
            get { return mouseDownFocusing; }
        }

        protected override void WndProc(ref Message m)
        {
            // WM_LBUTTONDOWN, WM_RBUTTONDOWN, WM_MBUTTONDOWN
            bool down = m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207;
            if (down)
                mouseDownFocusing = !Focused;
            base.WndProc(ref m);
            if (down)
                mouseDownFocusing = false;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            typing = e.KeyChar == '\b' || !char.IsControl(e.KeyChar);
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Only typing opens the list; text set by code does not.
            if (typing)
            {
                typing = false;
                ShowCompletions();
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            if (internalListBox.Visible && (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Return
                || keyData == Keys.Tab || keyData == Keys.Escape))
                return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (internalListBox.Visible)
            {
                int i = internalListBox.SelectedIndex;
                switch (e.KeyCode)
                {
                    case Keys.Up:
                    case Keys.Down:
                        i += e.KeyCode == Keys.Down ? 1 : -1;
                        if (i >= 0 && i < internalListBox.Items.Count)
                            internalListBox.SelectedIndex = i;
                        e.Handled = true;
                        return;
                    case Keys.Escape:
                        internalListBox.Visible = false;
                        e.Handled = e.SuppressKeyPress = true;
                        return;
                    case Keys.Tab:
                    case Keys.Return:
                        // Tab takes the first completion when none is selected; Enter only a
                        // selected one. The key then goes on to the KeyDown handlers.
                        Choose(i < 0 && e.KeyCode == Keys.Tab ? 0 : i);
                        e.SuppressKeyPress = true;
                        break;
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            internalListBox.Visible = false;
            base.OnLeave(e);
        }

        private void ShowCompletions()
        {
            int comma = Text.LastIndexOf(',');
            string prefix = Text.Substring(comma + 1).TrimStart();
            List<string> completions = new List<string>();
            if (prefix != string.Empty && Completion != null)
                Completion(this, prefix, completions);
            if (completions.Count > MaxCompletions)
                completions.RemoveRange(MaxCompletions, completions.Count - MaxCompletions);

            Form form = FindForm();
            if (completions.Count == 0 || form == null
                || (completions.Count == 1 && string.Compare(completions[0], prefix, true) == 0))
            {
                internalListBox.Visible = false;
                return;
            }

            internalListBox.BeginUpdate();
            internalListBox.Items.Clear();
            internalListBox.Items.AddRange(completions.ToArray());
            internalListBox.EndUpdate();
            internalListBox.Font = Font;
            if (internalListBox.Parent != form)
                form.Controls.Add(internalListBox);
            internalListBox.Location = form.PointToClient(PointToScreen(new Point(0, Height)));
            internalListBox.ClientSize = new Size(Width - 2, internalListBox.ItemHeight * completions.Count);
            internalListBox.BringToFront();
            internalListBox.Visible = true;
        }

        /// <summary>
        /// Puts the chosen completion in place of the word being typed.
        /// </summary>
        private void Choose(int index)
        {
            if (index >= 0)
            {
                int comma = Text.LastIndexOf(',');
                Text = (comma < 0 ? string.Empty : Text.Substring(0, comma + 1) + " ") + internalListBox.Items[index];
                SelectionStart = Text.Length;
            }
            internalListBox.Visible = false;
        }

        /// <summary>
        /// A click chooses an item without taking the focus from the text box.
        /// </summary>
        private class CompletionList : ListBox
        {
            private ACTextBox owner;

            public CompletionList(ACTextBox owner)
            {
                this.owner = owner;
                Visible = false;
                TabStop = false;
                IntegralHeight = false;
                BorderStyle = BorderStyle.FixedSingle;
            }

            protected override void WndProc(ref Message m)
            {
                // WM_LBUTTONDOWN, WM_LBUTTONDBLCLK
                if (m.Msg == 0x201 || m.Msg == 0x203)
                {
                    int xy = m.LParam.ToInt32();
                    owner.Choose(IndexFromPoint((short)xy, (short)(xy >> 16)));
                }
                else
                    base.WndProc(ref m);
            }
        }
    }
}
