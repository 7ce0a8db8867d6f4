/*
 * Combines a ListView and a label panel into one group. Items are kept both in a key-indexed
 * Hashtable and in the ListView. Every add, remove or label change recomputes the group's pixel
 * height and raises DataChange so a container can lay the groups out again. A mouse press on
 * either control marks the group selected and raises AfterSelected. Selection changes in the
 * ListView are compared with the last known selection, so SelectedIndexChanged fires once for each
 * item that became selected or deselected.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 带标签栏的列表视图组
    /// </summary>
    public class HJListViewGroup
    {
        // 事件委托
        public delegate void DataChangedHandler(HJListViewGroup lvg, string key);   //定义数据发生改变事件委托
        public delegate void AfterSelectedHandler(HJListViewGroup lvg);             //定义组被选中事件委托
        public delegate void SelectedIndexChangedHandler(HJListViewGroup lvg, ListViewItem lvi);    //定义LV.item被选中事件委托

        //事件声明
        private DataChangedHandler dataChange;
        private AfterSelectedHandler afterSelected;
        private SelectedIndexChangedHandler selectedIndexChanged;

        public HJListViewGroupLabel lvgl;   //组标签
        /// <summary>
        /// Row height taken from the font of the most recently added item. CountHeight multiplies
        /// this one value by the item count, so every row is sized by the last added font.
        /// </summary>
        private int PLVH = 0; // ItemPaneLVItem 的高
        /// <summary>
        /// Maps each caller-chosen key to its ListViewItem. Hashtable.Add throws on a duplicate or
        /// null key, which keeps the keys unique.
        /// </summary>
        private Hashtable items;
        private ListView lv;
        private string text = "";
        private int TTh = 18;
        private bool showTT = true;
        private TextAlign textalign = TextAlign.Left;
        private bool selected = false;
        public int height = 0;                      //组总高（不包括文字高）
        /// <summary>
        /// Items the ListView was last known to have selected. lv_SelectedIndexChanged uses it to
        /// tell newly selected items from deselected ones.
        /// </summary>
        private ArrayList oldSelected;
        public object Tag;

        public event DataChangedHandler DataChange      //添加数据发生改变事件
        {
            add { dataChange = (DataChangedHandler)Delegate.Combine(dataChange, value); }
            remove { dataChange = (DataChangedHandler)Delegate.Remove(dataChange, value); }
        }

        public event AfterSelectedHandler AfterSelected //添加组被选中事件
        {
            add { afterSelected = (AfterSelectedHandler)Delegate.Combine(afterSelected, value); }
            remove { afterSelected = (AfterSelectedHandler)Delegate.Remove(afterSelected, value); }
        }

        public event SelectedIndexChangedHandler SelectedIndexChanged   //添加LV.item被选中事件
        {
            add { selectedIndexChanged = (SelectedIndexChangedHandler)Delegate.Combine(selectedIndexChanged, value); }
            remove { selectedIndexChanged = (SelectedIndexChangedHandler)Delegate.Remove(selectedIndexChanged, value); }
        }

        //属性
        public ListView LV { get => lv; }//lv

        public bool Selected { get => selected; set => selected = value; }//组被选中状态

        public Color labelLineCo { get => lvgl.Co; set => lvgl.Co = value; }//获取或设置文字下色带

        /// <summary>
        /// Setting the label height recomputes the total height and raises the same marker key as a
        /// visibility change, so the container lays out again from this group.
        /// </summary>
        public int TTH
        {
            get => TTh;
            set
            {
                TTh = value;
                CountHeight();
                OnDataChangeHandler("M_LABELVISIBLECHANGED");
            }
        }//组标签总高

        /// <summary>
        /// The field always takes the new value, but the height is recomputed and the change
        /// announced only when the label's visibility actually differs.
        /// </summary>
        public bool ShowTT
        {
            get => showTT;
            set
            {
                showTT = value;
                if (lvgl.Visible != showTT)
                {
                    lvgl.Visible = value;
                    CountHeight();
                    OnDataChangeHandler("M_LABELVISIBLECHANGED");
                }
            }
        }//显示标签栏

        /// <summary>
        /// 获取或设置文字对齐方式
        /// </summary>
        public TextAlign textAlign { get => textalign; set => textalign = value; }

        /// <summary>
        /// 获取组中Items的集合
        /// </summary>
        public Hashtable Items => items;

        /// <summary>
        /// 获取组的名称
        /// </summary>
        public string Text
        {
            get => text;
            // A text change raises DataChange with a null key, which the HJListViewGroups handler
            // ignores, so renaming a group causes no relayout.
            set
            {
                text = value;
                lvgl.Text = text;
                OnDataChangeHandler(null);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="groupName"></param>
        public HJListViewGroup(string groupName)
        {
            // The ListView starts at height 0 because there are no items yet. A single column is
            // added with its header hidden, so Details view shows one line per item.
            text = groupName;
            items = new Hashtable();
            lvgl = new HJListViewGroupLabel();
            lvgl.textAlign = textalign;
            lvgl.Height = TTh;
            lvgl.Text = text;
            lv = new ListView();
            lv.GridLines = false;
            lv.LabelEdit = false;
            lv.View = View.Details;
            ColumnHeader ch = new ColumnHeader();
            lv.Columns.Add(ch);
            lv.HeaderStyle = ColumnHeaderStyle.None;
            lv.BorderStyle = BorderStyle.None;
            lv.Height = height;
            oldSelected = new ArrayList();
            this.initEvents();
        }

        #region 方法
        /// <summary>
        /// 初始化鼠标事件
        /// </summary>
        private void initEvents()
        {
            // The list and its label feed the same handler, so a press anywhere in the group
            // selects it.
            lv.MouseDown += this.on_MouseDown;
            lvgl.MouseDown += this.on_MouseDown;
            lv.SelectedIndexChanged += lv_SelectedIndexChanged;
        }

        /// <summary>
        /// 移除lv中含有某键值的Item
        /// </summary>
        /// <param name="key">LVItem键值</param>
        public void Remove(string key)
        {
            // An unknown key is ignored and no DataChange is raised.
            if (items.ContainsKey(key))
            {
                lv.Items.Remove((ListViewItem)items[key]);
                items.Remove(key);
                CountHeight();
                OnDataChangeHandler(key);
            }
        }

        /// <summary>
        /// 移除lv中与某LVItem相等的Item
        /// </summary>
        /// <param name="lvi">等待移除的ListViewItem</param>
        public void Remove(ListViewItem lvi)
        {
            string key = "";
            // Finds the key by a linear scan that compares stored items with Equals. If no entry
            // matches, key stays empty and nothing is removed.
            foreach (string keyItem in items.Keys)
            {
                if (items[keyItem].Equals(lvi))
                {
                    key = keyItem;
                    break;
                }
            }
            if (key != "")
            {
                items.Remove(key);
                lv.Items.Remove(lvi);
                CountHeight();
                OnDataChangeHandler(key);
            }
        }

        /// <summary>
        /// 向lv中添加Item
        /// </summary>
        /// <param name="key">新Item的键值,用于控制lv中值的唯一性</param>
        /// <param name="lvi">一个新的ListViewItem对象</param>
        public void Add(string key, ListViewItem lvi)
        {
            // The Hashtable add comes first, so a duplicate key throws before the ListView or the
            // height is touched, leaving the group unchanged. The height is then recomputed with
            // the new item's font before the item joins the list.
            items.Add(key, lvi);
            PLVH = lvi.Font.Height;
            CountHeight();
            lv.Items.Add(lvi);
            OnDataChangeHandler(key);
        }

        /// <summary>
        /// 引发数据发生改变事件
        /// </summary>
        /// <param name="key"></param>
        private void OnDataChangeHandler(string key)
        {
            if (dataChange != null)
                dataChange(this, key);
        }

        /// <summary>
        /// 引发组被选中事件
        /// </summary>
        private void OnAfterSelected()
        {
            if (afterSelected != null)
                afterSelected(this);
        }

        /// <summary>
        /// 引发LV.item被选中事件
        /// </summary>
        /// <param name="lvi"></param>
        private void OnSelectedIndexChanged(ListViewItem lvi)
        {
            if (selectedIndexChanged != null)
                selectedIndexChanged(this, lvi);
        }

        /// <summary>
        /// 清空组
        /// </summary>
        public void Clear()
        {
            // Only the key table is emptied before both controls are disposed. DataChange with the
            // M_CLEARALL marker is raised while the controls still exist, and the group cannot be
            // shown again after this.
            items.Clear();
            CountHeight();
            OnDataChangeHandler("M_CLEARALL");
            lv.Dispose();
            lvgl.Dispose();
            oldSelected.Clear();
        }

        /// <summary>
        /// 计算组总高
        /// </summary>
        private void CountHeight()
        {
            // Example: a font height of 12 with 3 items gives (12 + 3) * 3 + 3 = 48. The ListView
            // gets 58, and with the label shown height becomes 48 + 18 = 66. With no items, height
            // stays 0 and the ListView is 10 high.
            height = 0;
            if (items.Count > 0)
                height = (PLVH + 3) * items.Count + 3;
            lv.Height = height + 10;         //补该高度

            if (showTT)
            {
                height += TTh;
                lvgl.Height = TTh;
            }
        }

        #endregion

        #region 事件
        /// <summary>
        /// 设置组被选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void on_MouseDown(object sender, MouseEventArgs e)
        {
            // Selected is set before AfterSelected is raised, and the container's handler then
            // clears Selected on every other group.
            selected = true;
            OnAfterSelected();
        }

        private void lv_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing recorded yet, every selected item is new. Otherwise each selected item
            // is looked up in a copy of the old list: found ones are struck from the copy, and
            // missing ones are added and reported. Whatever is left in the copy was deselected and
            // is dropped and reported. Example: old {A, B} and now {B, C} reports C and then A,
            // leaving {B, C}.
            if (oldSelected.Count > 0)
            {
                ArrayList temp = oldSelected.Clone() as ArrayList;
                for (int j = 0; j < lv.SelectedItems.Count; j++)
                {
                    if (temp.Contains(lv.SelectedItems[j]))
                    {
                        temp.Remove(lv.SelectedItems[j]);
                    }
                    else
                    {
                        oldSelected.Add(lv.SelectedItems[j]);
                        OnSelectedIndexChanged(lv.SelectedItems[j]);
                    }
                }
                for (int k = 0; k < temp.Count; k++)
                {
                    oldSelected.Remove(temp[k]);
                    OnSelectedIndexChanged((ListViewItem)temp[k]);
                }
            }
            else
            {
                for (int i = 0; i < lv.SelectedItems.Count; i++)
                {
                    oldSelected.Add(lv.SelectedItems[i]);
                    OnSelectedIndexChanged(lv.SelectedItems[i]);
                }
            }
        }

        #endregion
    }
}
