/*
 * Combines a TextBox, a flat drop button and a context menu into a combo box whose selection is an
 * index into Items. The index and the text are kept in step from both sides: SelectedIndex and
 * Value write the item's text into the box, and any other text that differs from the selected
 * item's text drops the selection to -1. The menu is rebuilt from Items each time it opens, so
 * Items may be replaced or changed at any time, and SelectedIndex reads an index left past the end
 * of a shorter list as -1. SelectedIndexChanged fires only through setIndex, and only when the
 * index really changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.AddIns.ObdelixControls {
    // A text box with a drop button and a list built from Items when it opens.
    public class ComboBox : UserControl {
        readonly System.Windows.Forms.TextBox inner = new System.Windows.Forms.TextBox { Dock = DockStyle.Fill };
        readonly Button drop = new Button { Dock = DockStyle.Right, Width = 20, TabStop = false, FlatStyle = FlatStyle.Flat };
        readonly ContextMenuStrip menu = new ContextMenuStrip { ShowImageMargin = false, ShowCheckMargin = true };
        List<object> items = new List<object>();
        int index = -1;
        /// <summary>
        /// Set while SelectedIndex writes an item's text, so onTextChanged doesn't treat that write
        /// as typing.
        /// </summary>
        bool settingText;

        /// <summary>
        /// inner is added before drop, so drop, which comes later in the collection, is docked
        /// first and takes the right edge while the text box fills the rest. Key presses in the
        /// text box are passed on as this control's KeyDown.
        /// </summary>
        public ComboBox() {
            drop.FlatAppearance.BorderSize = 0;
            drop.Paint += onDropPaint;
            drop.Click += (s, e) => showList();
            inner.MouseDown += (s, e) => { if (IsDropDown) showList(); };
            inner.TextChanged += onTextChanged;
            inner.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(inner);
            Controls.Add(drop);
        }

        public event EventHandler SelectedIndexChanged;

        public System.Windows.Forms.TextBox InnerTextBox { get { return inner; } }
        public bool AllowOnlyNumbers { get; set; }
        public bool AllowPopupWhenTextChanged { get; set; }
        public bool AutoResetErrorMode { get; set; }
        public int DescriptionWidthPercent { get; set; }
        public TextBoxErrorMode ErrorMode { get; set; }
        public bool IsSymbolsTyping { get; set; }
        public int MaxPopupItemsCount { get; set; }
        public string Placeholder { get; set; }
        public bool ShowDescription { get; set; }
        public bool UseDefaultStyle { get; set; }
        public int MaxLength { get { return inner.MaxLength; } set { inner.MaxLength = value; } }
        public char PasswordChar { get { return inner.PasswordChar; } set { inner.PasswordChar = value; } }
        public bool ShowDropButton { get { return drop.Visible; } set { drop.Visible = value; } }

        public List<object> Items {
            get { return items; }
            set { items = value ?? new List<object>(); }
        }

        // List only: the text can't be typed.
        public bool IsDropDown {
            get { return inner.ReadOnly; }
            // A read-only TextBox turns grey by default; resetting the back colour keeps the
            // list-only box looking like a normal box.
            set { inner.ReadOnly = value; inner.BackColor = SystemColors.Window; }
        }

        public override string Text {
            get { return inner.Text; }
            set { inner.Text = value; }
        }

        public int SelectedIndex {
            // An index left past the end after Items is replaced or shrunk reads as -1.
            get { return index < items.Count ? index : -1; }
            set {
                // Out-of-range values, negative or too large, clear the selection and leave the
                // text as it is.
                if (value < 0 || value >= items.Count) {
                    value = -1;
                } else {
                    // The text is written while index still holds the old value. Without the flag,
                    // onTextChanged would see a mismatch and fire a spurious change to -1 before
                    // the real one.
                    settingText = true;
                    inner.Text = items[value].ToString();
                    settingText = false;
                }
                setIndex(value);
            }
        }

        // The selected item while its text is shown, else the text.
        public object Value {
            // SelectedIndex >= 0 proves index is inside items. The item is returned only while its
            // ToString still matches the box; otherwise the plain text string is returned.
            get { return SelectedIndex >= 0 && items[index].ToString() == inner.Text ? items[index] : inner.Text; }
            set {
                // IndexOf matches by Equals, so an equal object selects that item. Otherwise the
                // selection is cleared before the text is set, so onTextChanged already finds
                // index -1. Null gives empty text.
                int i = items.IndexOf(value);
                if (i >= 0) {
                    SelectedIndex = i;
                } else {
                    setIndex(-1);
                    inner.Text = value == null ? string.Empty : value.ToString();
                }
            }
        }

        void setIndex(int value) {
            if (index != value) {
                index = value;
                if (SelectedIndexChanged != null) {
                    SelectedIndexChanged(this, EventArgs.Empty);
                }
            }
        }

        void onTextChanged(object sender, EventArgs e) {
            // Text that no longer equals the selected item's text, or an index left past the end
            // of Items, drops the selection. The change is then raised as this control's
            // TextChanged.
            if (!settingText && index >= 0 && (index >= items.Count || items[index].ToString() != inner.Text)) {
                setIndex(-1);
            }
            OnTextChanged(e);
        }

        void showList() {
            menu.Items.Clear();
            for (int i = 0; i < items.Count; i++) {
                // Copied because a for variable is shared by all iterations; without the copy each
                // handler would see items.Count.
                int k = i;
                menu.Items.Add(new ToolStripMenuItem(items[i].ToString(), null, (s, e) => { SelectedIndex = k; inner.Focus(); }) { Checked = i == SelectedIndex });
            }
            // The menu is at least as wide as the control and opens right under it.
            menu.MinimumSize = new Size(Width, 0);
            menu.Font = Font;
            menu.Show(this, new Point(0, Height));
        }

        void onDropPaint(object sender, PaintEventArgs e) {
            // Fills a downward triangle 8 px wide and 4 px tall around the button centre. For
            // example, width 20 and height 22 give the points (6,9), (14,9) and (10,13).
            int x = drop.Width / 2, y = drop.Height / 2;
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // The menu isn't in Controls, so the base Dispose doesn't reach it.
                menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
