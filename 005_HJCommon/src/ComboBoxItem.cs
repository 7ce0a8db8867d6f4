/*
 * Pairs a display Key with any Tag object; ToString returns Key, so list controls display Key.
 */
using System;
using System.Windows.Forms;

namespace HJCommon
{
    public class ComboBoxItem
    {
        public object Tag;
        public String Key;
        public ComboBoxItem(string key, object tag)
        {
            this.Tag = tag;
            this.Key = key;
        }


        public override string ToString()
        {
            return Key;
        }
    }
}
