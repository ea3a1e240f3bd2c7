/*
 * Hex editor that keeps its byte provider's length between a minimum and a maximum by truncating
 * or zero-padding the provider. It rechecks whenever the provider's length, the caret position or
 * the vertical byte count changes, and when the limits are set. It also tracks the current
 * provider so the LengthChanged subscription moves when ByteProvider is replaced. It pulls the
 * caret back onto the last allowed byte when the caret goes past the maximum.
 */
using Be.Windows.Forms;
using System;

namespace Elnovex.Uhf.UhfManager.Controls
{
    public class LengthConstrainedHexBox : HexBox
    {
        private long minLength;
        private long maxLength = 100;
        /// <summary>
        /// Provider whose LengthChanged event is subscribed, kept so the handler can be detached
        /// from it when ByteProvider is replaced.
        /// </summary>
        private IByteProvider actualByteProvider;

        public LengthConstrainedHexBox()
        {
            this.ByteProviderChanged        += new EventHandler(this.OnByteProviderChanged);
            this.VerticalByteCountChanged   += new EventHandler(this.OnContentChanged);
            this.CurrentPositionAndLineChanged += new EventHandler(this.OnContentChanged);
        }

        public void SetConstraints(long minLength, long maxLength)
        {
            this.minLength = minLength;
            this.maxLength = maxLength;
            // Applies the new limits to the current content at once instead of waiting for the
            // next edit.
            this.OnContentChanged(this, null);
        }

        private void OnByteProviderChanged(Object sender, EventArgs e)
        {
            if(actualByteProvider != null)
            {
                actualByteProvider.LengthChanged -= new EventHandler(this.OnContentChanged);
                actualByteProvider = null;
            }
            if(this.ByteProvider != null)
            {
                actualByteProvider = this.ByteProvider;
                actualByteProvider.LengthChanged += new EventHandler(this.OnContentChanged);
            }
        }

        private void OnContentChanged(Object sender, EventArgs e)
        {
            if(this.ByteProvider != null)
            {
                if(this.ByteProvider.Length > maxLength)
                {
                    // Example: with maxLength 100 and 104 bytes, this deletes 4 bytes starting at
                    // index 100.
                    this.ByteProvider.DeleteBytes(maxLength, this.ByteProvider.Length - maxLength);
                }
                else if(this.ByteProvider.Length < minLength)
                {
                    // Pads the end with a zero-filled array; for example, minLength 6 and length 2
                    // appends 4 zero bytes.
                    this.ByteProvider.InsertBytes(this.ByteProvider.Length, new byte[minLength - this.ByteProvider.Length]);
                }
            }

            if((this.CurrentLine - 1) * this.BytesPerLine + this.CurrentPositionInLine > maxLength)
            {
                if(this.ByteProvider != null && this.ByteProvider.Length >= maxLength) 
                {
                    // Selects nothing at the last allowed byte, which moves the caret there; this
                    // happens only when the content actually reaches the limit.
                    this.Select(maxLength - 1, 0);
                }
            }

            this.Invalidate();
        }
    }
}
