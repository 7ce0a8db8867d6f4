/*
 * Implements a tab strip: clickable MyPanel labels laid out left to right in a top bar, each
 * owning a hidden panel in the body that becomes visible when its label is selected. The keys list
 * fixes the order, while three hash tables hold each key's label, panel and close flag, and every
 * add and remove updates all four together. Selection goes through SelectLabel, which raises
 * SelectedChanged. Close clicks only raise CloseLabel and leave removal to the caller.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace HJControlLibrary.MyTabControl
{
	/// <summary>
	/// 自定义选项卡控件：上方一排标签(MyPanel)，下方为当前标签的面板；
	/// 每个标签以键区分，并带一个数据对象(标签的Tag)与可选的关闭按钮。
	/// </summary>
	public class MTcon : UserControl
	{
        public delegate void SelectedChangedHandler(MTcon sender, MyPanel SelecteChangedObject, bool selected);
        public delegate void CloseLabelHandler(MTcon sender, MyPanel SelecteChangedObject, string Key);

        /// <summary>
        /// 选中的标签改变：先对原标签发 selected=false，再对新标签发 selected=true
        /// </summary>
        public event SelectedChangedHandler SelectedChanged;
        /// <summary>
        /// 点击了标签上的关闭按钮
        /// </summary>
        public event CloseLabelHandler CloseLabel;

        private const int labelWidth = 120;
        private const int labelHeight = 22;
        private const int closeWidth = 16;

        private Panel labelBar;
        private Panel body;
        /// <summary>
        /// Keys in insertion order; a key's position here is its tab index and its label's
        /// horizontal slot.
        /// </summary>
        private ArrayList keys = new ArrayList();
        private Hashtable labels = new Hashtable();
        private Hashtable panels = new Hashtable();
        private Hashtable closable = new Hashtable();
        private string selectedItemKey = null;

        public MTcon()
        {
            labelBar = new Panel();
            labelBar.Dock = DockStyle.Top;
            labelBar.Height = labelHeight;
            body = new Panel();
            body.Dock = DockStyle.Fill;
            this.Controls.Add(body);
            // Body is added first and the bar second. WinForms docks the later-added control
            // first, so the bar takes the top 22 pixels and the body fills the rest.
            this.Controls.Add(labelBar);
        }

        #region 属性
        /// <summary>
        /// 所有标签，按加入顺序
        /// </summary>
        public ArrayList Labels
        {
            get
            {
                ArrayList a = new ArrayList();
                foreach (string key in keys)
                    a.Add(labels[key]);
                return a;
            }
        }

        /// <summary>
        /// 当前选中标签的键，没有标签时为null
        /// </summary>
        public string SelectedItemKey
        {
            get { return selectedItemKey; }
            // Setting an unknown key, null or the current key does nothing.
            set { SelectLabel(value); }
        }

        /// <summary>
        /// 当前选中标签的序号，没有选中时为-1
        /// </summary>
        public int SelectedItemIndex
        {
            get { return selectedItemKey == null ? -1 : keys.IndexOf(selectedItemKey); }
            set
            {
                // Out-of-range indexes are ignored.
                if (value >= 0 && value < keys.Count)
                    SelectLabel((string)keys[value]);
            }
        }
        #endregion

        #region 标签
        /// <summary>
        /// 加入一个标签
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="text">标题</param>
        /// <param name="content">放在该标签面板里的控件</param>
        /// <param name="data">标签的数据对象</param>
        /// <param name="canClose">是否显示关闭按钮</param>
        public void AddLabel(string key, string text, Control content, object data, bool canClose)
        {
            // A null or duplicate key is ignored silently. The new tab is not selected, and its
            // panel stays hidden until it is.
            if (key == null || labels.ContainsKey(key)) return;
            MyPanel label = new MyPanel();
            label.Text = text;
            label.Tag = data;
            // Labels are 20 pixels high inside the 22-pixel bar and are placed at y = 2 by
            // LayoutLabels.
            label.Size = new Size(labelWidth, labelHeight - 2);
            label.TextLocation = new Point(4, 4);
            label.BackColor = SystemColors.Control;
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Cursor = Cursors.Hand;
            label.MouseUp += new MouseEventHandler(label_MouseUp);
            label.Paint += new PaintEventHandler(label_Paint);

            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.Visible = false;
            if (content != null)
                panel.Controls.Add(content);

            keys.Add(key);
            labels.Add(key, label);
            panels.Add(key, panel);
            closable.Add(key, canClose);
            labelBar.Controls.Add(label);
            body.Controls.Add(panel);
            LayoutLabels();
        }

        /// <summary>
        /// 移除一个标签；移除的是选中标签时，不再有选中项(不发事件)
        /// </summary>
        public void RemoveLabel(string key)
        {
            if (key == null || !labels.ContainsKey(key)) return;
            MyPanel label = (MyPanel)labels[key];
            Panel panel = (Panel)panels[key];
            labelBar.Controls.Remove(label);
            body.Controls.Remove(panel);
            // 面板里的控件由调用方处理，这里只释放标签和面板本身
            panel.Controls.Clear();
            label.Dispose();
            panel.Dispose();
            keys.Remove(key);
            labels.Remove(key);
            panels.Remove(key);
            closable.Remove(key);
            // No other tab is selected in its place, so every panel stays hidden until SelectLabel
            // runs again; the remaining labels shift left.
            if (selectedItemKey == key) selectedItemKey = null;
            LayoutLabels();
        }

        public MyPanel GetLabels(string key)
        {
            if (key == null) return null;
            return (MyPanel)labels[key];
        }

        public Panel GetPanels(string key)
        {
            if (key == null) return null;
            return (Panel)panels[key];
        }

        public object getDataAt(string key)
        {
            MyPanel label = GetLabels(key);
            return label == null ? null : label.Tag;
        }

        public void setDataAt(string key, object data)
        {
            MyPanel label = GetLabels(key);
            if (label != null) label.Tag = data;
        }

        public int getIndexByKey(string key)
        {
            return key == null ? -1 : keys.IndexOf(key);
        }

        /// <summary>
        /// 未选中的标签闪烁提示(有新消息)，直到被选中
        /// </summary>
        public void FlashLabel(string key)
        {
            // Nothing flashes for an unknown key or the selected tab. Each call starts its own
            // timer, tagged with the key.
            if (key == null || !labels.ContainsKey(key) || key == selectedItemKey) return;
            TimerWithTag timer = new TimerWithTag();
            timer.Tag = key;
            timer.Interval = 500;
            timer.Tick += new EventHandler(flashTimer_Tick);
            timer.Start();
        }
        #endregion

        #region 内部
        private void SelectLabel(string key)
        {
            if (key == null || !labels.ContainsKey(key) || key == selectedItemKey) return;
            // The old label is notified first, while selectedItemKey still holds its key.
            MyPanel old = GetLabels(selectedItemKey);
            if (old != null && SelectedChanged != null)
                SelectedChanged(this, old, false);
            selectedItemKey = key;
            // Only the chosen panel is made visible and its label turns white; every other label
            // returns to the control colour.
            foreach (string k in keys)
            {
                bool sel = k == key;
                ((Panel)panels[k]).Visible = sel;
                ((MyPanel)labels[k]).BackColor = sel ? Color.White : SystemColors.Control;
            }
            if (SelectedChanged != null)
                SelectedChanged(this, (MyPanel)labels[key], true);
        }

        private void LayoutLabels()
        {
            for (int i = 0; i < keys.Count; i++)
            {
                MyPanel label = (MyPanel)labels[keys[i]];
                // Each slot is 122 pixels wide (120 plus a 2-pixel gap); for example, index 2
                // starts at x = 244.
                label.Location = new Point(i * (labelWidth + 2), 2);
            }
        }

        /// <summary>
        /// Linear search by reference, needed because a label's Tag holds the data object rather
        /// than the key.
        /// </summary>
        private string KeyOf(MyPanel label)
        {
            foreach (string k in keys)
                if (labels[k] == label) return k;
            return null;
        }

        private void label_MouseUp(object sender, MouseEventArgs e)
        {
            MyPanel label = (MyPanel)sender;
            string key = KeyOf(label);
            // Right and middle clicks, and clicks on labels that are already removed, are ignored.
            if (key == null || e.Button != MouseButtons.Left) return;
            // 点在右侧关闭按钮上时发关闭事件，否则选中
            if ((bool)closable[key] && e.X >= label.Width - closeWidth)
            {
                if (CloseLabel != null)
                    CloseLabel(this, label, key);
            }
            else
                SelectLabel(key);
        }

        private void label_Paint(object sender, PaintEventArgs e)
        {
            MyPanel label = (MyPanel)sender;
            string key = KeyOf(label);
            if (key != null && (bool)closable[key])
                TextRenderer.DrawText(e.Graphics, "×", label.Font, new Rectangle(label.Width - closeWidth, 2, closeWidth - 2, label.Height - 4), Color.DimGray);
        }

        private void flashTimer_Tick(object sender, EventArgs e)
        {
            TimerWithTag timer = (TimerWithTag)sender;
            string key = (string)timer.Tag;
            MyPanel label = GetLabels(key);
            // The timer ends once the label is gone or its tab is selected. A selected label is
            // reset to white, so the selection colour replaces the last flash.
            if (label == null || key == selectedItemKey)
            {
                if (label != null) label.BackColor = Color.White;
                timer.Stop();
                timer.Dispose();
                return;
            }
            // Every 500 ms, the background toggles between orange and the control colour.
            label.BackColor = label.BackColor == Color.Orange ? SystemColors.Control : Color.Orange;
        }
        #endregion
	}
}
