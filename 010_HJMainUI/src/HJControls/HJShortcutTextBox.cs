/*
 * Turns key presses into a label such as "Ctrl + Alt + 3" instead of accepting typed text:
 * OnKeyDown builds it into keyString, OnTextChanged forces the shown text back to keyString, and
 * OnKeyUp clears a label that lacks Ctrl or a digit.
 */
using System;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
    public class HJShortcutTextBox : HJTextBox, IHJBaseControl
    {
        private String keyString;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            this.Text = GetKeysString(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.Text == "Ctrl + Alt + " || this.Text == "Ctrl + " || this.Text == "" || this.Text.IndexOf("Ctrl") == -1)
            {
                keyString = "";
                // Null makes OnTextChanged reset the text without raising TextChanged.
                OnTextChanged(null);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.Text = keyString==null?"":keyString;
            if (this.Text.Length > 0)
                Select(this.Text.Length, 0);
            if(e != null)
                base.OnTextChanged(e);
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                keyString = value;
                base.Text = value;
            }
        }

        private String GetKeysString(KeyEventArgs e)
        {
            
            if (e.Control && e.Alt)
                keyString = "Ctrl + Alt + ";
            else if (e.Control)
                keyString = "Ctrl + ";
            else
            {
                keyString = "";
                return keyString;
            }
            // Key codes 49 to 57 minus 48 give the digits 1 to 9; e.g. Ctrl+Alt with code 51
            // yields "Ctrl + Alt + 3", while any other key leaves only the prefix, which OnKeyUp
            // then clears.
            if ((int)e.KeyCode >= 49 && (int)e.KeyCode <= 57)
                if (e.Control && e.Alt)
                    keyString = "Ctrl + Alt + " + ((int)e.KeyCode - 48);
                else if (e.Control)
                    keyString = "Ctrl + " + ((int)e.KeyCode - 48);
            return keyString;
        }
    }
}
