// Stand-in for the outside library Be.Windows.Forms.HexBox (the control), written from the
// project's callers: shows the provider's bytes as hex lines (optional address column, column
// header and text column) and edits them with the keyboard, the mouse and a context menu.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Be.Windows.Forms
{
    public enum HexCasing
    {
        Upper,
        Lower
    }

    /// <summary>The Copy/Cut/Paste/Select All menu of a HexBox; copies bytes as hex text.</summary>
    public class BuiltInContextMenu
    {
        private readonly ToolStripMenuItem copy, cut, paste, selectAll;

        internal BuiltInContextMenu(HexBox hexBox)
        {
            copy = new ToolStripMenuItem("Copy", null, (s, e) => hexBox.Copy());
            cut = new ToolStripMenuItem("Cut", null, (s, e) => hexBox.Cut());
            paste = new ToolStripMenuItem("Paste", null, (s, e) => hexBox.Paste());
            selectAll = new ToolStripMenuItem("Select All", null, (s, e) => hexBox.Select(0, hexBox.ByteProvider?.Length ?? 0));
            var menu = new ContextMenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { copy, cut, paste, selectAll });
            menu.Opening += (s, e) => cut.Enabled = paste.Enabled = !hexBox.ReadOnly;
            hexBox.ContextMenuStrip = menu;
        }

        public string CopyMenuItemText { get => copy.Text; set => copy.Text = value; }
        public string CutMenuItemText { get => cut.Text; set => cut.Text = value; }
        public string PasteMenuItemText { get => paste.Text; set => paste.Text = value; }
        public string SelectAllMenuItemText { get => selectAll.Text; set => selectAll.Text = value; }
    }

    public class HexBox : Control
    {
        private readonly VScrollBar scrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private IByteProvider byteProvider;
        private int bytesPerLine = 16;
        private long position;       // caret byte index, 0..Length
        private bool lowNibble;      // caret on the second hex digit of the byte
        private long selectionLength;
        private long firstLine;      // first line shown
        private int verticalByteCount;

        public HexBox()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Font = new Font(FontFamily.GenericMonospace, 9f);
            BackColor = Color.White;
            BuiltInContextMenu = new BuiltInContextMenu(this);
            scrollBar.Scroll += (s, e) => { firstLine = scrollBar.Value; Invalidate(); };
            Controls.Add(scrollBar);
        }

        public event EventHandler ByteProviderChanged;
        public event EventHandler VerticalByteCountChanged;
        public event EventHandler CurrentLineChanged;
        public event EventHandler CurrentPositionInLineChanged;
        public event EventHandler CurrentPositionAndLineChanged;

        public BuiltInContextMenu BuiltInContextMenu { get; }

        public IByteProvider ByteProvider
        {
            get => byteProvider;
            set
            {
                if (byteProvider != null) byteProvider.Changed -= OnProviderChanged;
                byteProvider = value;
                if (byteProvider != null) byteProvider.Changed += OnProviderChanged;
                selectionLength = 0;
                firstLine = 0;
                SetPosition(0, false);
                ByteProviderChanged?.Invoke(this, EventArgs.Empty);
                UpdateLayout();
            }
        }

        /// <summary>Bytes per line when UseFixedBytesPerLine is set; otherwise as many as fit.</summary>
        public int BytesPerLine
        {
            get => UseFixedBytesPerLine ? bytesPerLine : Math.Max(1, (HexAreaWidth() / CharWidth - (StringViewVisible ? 2 : 1)) / (StringViewVisible ? 4 : 3));
            set { bytesPerLine = Math.Max(1, value); UpdateLayout(); }
        }

        public bool UseFixedBytesPerLine { get; set; }
        public bool LineInfoVisible { get; set; }
        public bool ColumnInfoVisible { get; set; }
        public bool StringViewVisible { get; set; }
        public bool ReadOnly { get; set; }
        public HexCasing HexCasing { get; set; }
        public Color InfoForeColor { get; set; } = Color.Gray;
        /// <summary>Colour of the address column; Color.Empty uses InfoForeColor.</summary>
        public Color LineInfoForeColor { get; set; } = Color.Empty;
        public Color ShadowSelectionColor { get; set; } = Color.FromArgb(100, 60, 188, 255);
        public Color BackColorDisabled { get; set; } = SystemColors.Control;

        public bool VScrollBarVisible
        {
            get => scrollBar.Visible;
            set { scrollBar.Visible = value; UpdateLayout(); }
        }

        /// <summary>Address shown for the first byte in the address column.</summary>
        public long StartAddress { get; set; }

        public long LineInfoOffset
        {
            get => StartAddress;
            set => StartAddress = value;
        }

        public long SelectionStart => position;

        /// <summary>1-based line of the caret.</summary>
        public long CurrentLine => position / BytesPerLine + 1;

        /// <summary>1-based column of the caret within its line.</summary>
        public long CurrentPositionInLine => position % BytesPerLine + 1;

        public void Select(long start, long length)
        {
            selectionLength = Math.Max(0, length);
            SetPosition(start, false);
        }

        private int CharWidth => Math.Max(1, TextRenderer.MeasureText("0", Font, Size.Empty, TextFormatFlags.NoPadding).Width);
        private int LineHeight => Font.Height;
        private int HeaderHeight => ColumnInfoVisible ? LineHeight : 0;
        private int LineInfoWidth => LineInfoVisible ? 9 * CharWidth : 0;
        private int HexAreaWidth() => ClientSize.Width - LineInfoWidth - (scrollBar.Visible ? scrollBar.Width : 0) - 4;
        private int VisibleLines => Math.Max(1, (ClientSize.Height - HeaderHeight) / LineHeight);
        private long Length => byteProvider?.Length ?? 0;
        private string Hex(long value, int digits) => value.ToString((HexCasing == HexCasing.Upper ? "X" : "x") + digits, CultureInfo.InvariantCulture);

        private void OnProviderChanged(object sender, EventArgs e)
        {
            if (position > Length) SetPosition(Length, false);
            UpdateLayout();
        }

        private void SetPosition(long newPosition, bool nibble)
        {
            long oldLine = CurrentLine, oldColumn = CurrentPositionInLine;
            position = Math.Max(0, Math.Min(newPosition, Length));
            lowNibble = nibble && position < Length;
            if (position / BytesPerLine < firstLine) firstLine = position / BytesPerLine;
            if (position / BytesPerLine >= firstLine + VisibleLines) firstLine = position / BytesPerLine - VisibleLines + 1;
            UpdateLayout();
            if (oldLine != CurrentLine) CurrentLineChanged?.Invoke(this, EventArgs.Empty);
            if (oldColumn != CurrentPositionInLine) CurrentPositionInLineChanged?.Invoke(this, EventArgs.Empty);
            if (oldLine != CurrentLine || oldColumn != CurrentPositionInLine) CurrentPositionAndLineChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateLayout()
        {
            long lines = Length / BytesPerLine + 1;
            scrollBar.Maximum = (int)Math.Max(0, lines - 1);
            scrollBar.LargeChange = VisibleLines;
            scrollBar.Value = (int)Math.Min(firstLine, scrollBar.Maximum);
            int count = VisibleLines * BytesPerLine;
            if (count != verticalByteCount)
            {
                verticalByteCount = count;
                VerticalByteCountChanged?.Invoke(this, EventArgs.Empty);
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(Enabled ? BackColor : BackColorDisabled);
            int cw = CharWidth, bpl = BytesPerLine, x0 = LineInfoWidth + 2;
            Color info = InfoForeColor, lineInfo = LineInfoForeColor.IsEmpty ? InfoForeColor : LineInfoForeColor;
            if (ColumnInfoVisible)
            {
                for (int c = 0; c < bpl; c++)
                    TextRenderer.DrawText(g, Hex(c, 2), Font, new Point(x0 + c * 3 * cw, 0), info, TextFormatFlags.NoPadding);
            }
            using (var selection = new SolidBrush(ShadowSelectionColor))
            {
                for (long line = firstLine; line < firstLine + VisibleLines && line * bpl <= Length; line++)
                {
                    int y = HeaderHeight + (int)(line - firstLine) * LineHeight;
                    if (LineInfoVisible)
                        TextRenderer.DrawText(g, Hex(StartAddress + line * bpl, 8), Font, new Point(2, y), lineInfo, TextFormatFlags.NoPadding);
                    for (int c = 0; c < bpl && line * bpl + c < Length; c++)
                    {
                        long index = line * bpl + c;
                        byte b = byteProvider.ReadByte(index);
                        int x = x0 + c * 3 * cw;
                        if (index >= position && index < position + selectionLength)
                            g.FillRectangle(selection, x, y, 2 * cw, LineHeight);
                        TextRenderer.DrawText(g, Hex(b, 2), Font, new Point(x, y), ForeColor, TextFormatFlags.NoPadding);
                        if (StringViewVisible)
                            TextRenderer.DrawText(g, b >= 0x20 && b < 0x7F ? ((char)b).ToString() : ".", Font, new Point(x0 + (3 * bpl + 1 + c) * cw, y), ForeColor, TextFormatFlags.NoPadding);
                    }
                }
            }
            long caretLine = position / bpl;
            if (Focused && caretLine >= firstLine && caretLine < firstLine + VisibleLines)
            {
                int cx = x0 + (int)(position % bpl) * 3 * cw + (lowNibble ? cw : 0);
                int cy = HeaderHeight + (int)(caretLine - firstLine) * LineHeight;
                g.FillRectangle(SystemBrushes.Highlight, cx, cy + LineHeight - 2, cw, 2);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down: case Keys.Home: case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int bpl = BytesPerLine;
            switch (e.KeyCode)
            {
                case Keys.Left: Select(lowNibble ? position : position - 1, 0); break;
                case Keys.Right: Select(position + 1, 0); break;
                case Keys.Up: if (position >= bpl) Select(position - bpl, 0); break;
                case Keys.Down: Select(position + bpl, 0); break;
                case Keys.Home: Select(position - position % bpl, 0); break;
                case Keys.End: Select(Math.Min(Length, position - position % bpl + bpl - 1), 0); break;
                case Keys.Delete: if (!ReadOnly) DeleteSelection(true); break;
                case Keys.Back: if (!ReadOnly && (selectionLength > 0 || position > 0)) { if (selectionLength == 0) Select(position - 1, 1); DeleteSelection(true); } break;
                case Keys.C when e.Control: Copy(); break;
                case Keys.X when e.Control: Cut(); break;
                case Keys.V when e.Control: Paste(); break;
                case Keys.A when e.Control: Select(0, Length); break;
                default: return;
            }
            e.Handled = true;
        }

        /// <summary>A hex digit overwrites the nibble under the caret; at the end it appends a byte.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            int digit;
            if (ReadOnly || byteProvider == null || !int.TryParse(e.KeyChar.ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out digit))
                return;
            e.Handled = true;
            selectionLength = 0;
            long index = position;
            if (index == Length)
            {
                byteProvider.InsertBytes(index, new[] { (byte)(digit << 4) });
                SetPosition(index, true);
                return;
            }
            byte old = byteProvider.ReadByte(index);
            byteProvider.WriteByte(index, lowNibble ? (byte)((old & 0xF0) | digit) : (byte)((old & 0x0F) | (digit << 4)));
            if (lowNibble) SetPosition(index + 1, false); else SetPosition(index, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left) return;
            int cw = CharWidth, column = (e.X - LineInfoWidth - 2) / cw;
            long line = firstLine + Math.Max(0, e.Y - HeaderHeight) / LineHeight;
            // Clicks in the text column fall outside this range and do nothing in this stub. The
            // library's control moves the caret into that column there, so typed characters edit
            // the bytes.
            if (column >= 0 && column < 3 * BytesPerLine)
            {
                selectionLength = 0;
                SetPosition(line * BytesPerLine + column / 3, column % 3 == 1);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            firstLine = Math.Max(0, Math.Min(scrollBar.Maximum, firstLine - Math.Sign(e.Delta) * 3));
            UpdateLayout();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        private byte[] SelectedOrAllBytes()
        {
            long start = selectionLength > 0 ? position : 0, count = selectionLength > 0 ? Math.Min(selectionLength, Length - position) : Length;
            var bytes = new byte[Math.Max(0, count)];
            for (long i = 0; i < bytes.Length; i++) bytes[i] = byteProvider.ReadByte(start + i);
            return bytes;
        }

        /// <summary>
        /// Copies the selection, or every byte when nothing is selected, as two-digit hex pairs
        /// joined by spaces. The Be.Windows.Forms HexBox copies only when there is a selection. It
        /// puts the bytes on the clipboard as binary data and as ASCII text, and leaves hex text to
        /// CopyHex.
        /// </summary>
        internal void Copy()
        {
            if (byteProvider == null || Length == 0) return;
            Clipboard.SetText(string.Join(" ", SelectedOrAllBytes().Select(b => Hex(b, 2))));
        }

        internal void Cut()
        {
            if (ReadOnly || byteProvider == null || selectionLength == 0) return;
            Copy();
            DeleteSelection(false);
        }

        private void DeleteSelection(bool atLeastOne)
        {
            long count = Math.Min(Math.Max(selectionLength, atLeastOne ? 1 : 0), Length - position);
            if (byteProvider == null || count <= 0) return;
            selectionLength = 0;
            byteProvider.DeleteBytes(position, count);
            SetPosition(position, false);
        }

        /// <summary>Inserts the hex pairs of the clipboard text (e.g. "0A 1B" or "0A-1B") at the caret.</summary>
        internal void Paste()
        {
            if (ReadOnly || byteProvider == null || !Clipboard.ContainsText()) return;
            // Only the hex digits of the text are kept, and an odd last digit is dropped, so "0A
            // 1B" and "0A-1B" both give two bytes. The library's Paste instead takes binary
            // clipboard data or inserts the text's characters as ASCII bytes, leaving hex parsing
            // to PasteHex.
            string digits = new string(Clipboard.GetText().Where(Uri.IsHexDigit).ToArray());
            var bytes = Enumerable.Range(0, digits.Length / 2).Select(i => byte.Parse(digits.Substring(2 * i, 2), NumberStyles.HexNumber)).ToArray();
            if (bytes.Length == 0) return;
            DeleteSelection(false);
            long at = position;
            byteProvider.InsertBytes(at, bytes);
            SetPosition(at + bytes.Length, false);
        }
    }
}
