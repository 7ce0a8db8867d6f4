/*
 * Keeps an ordered list of HJListViewGroup objects and puts each group's label and ListView into a
 * parent control collection. It also subscribes its own handlers to every group it holds.
 * Structural and data changes become ReDrawListView calls that carry the index from which the
 * layout must be redone. Selection is kept exclusive: a press on one group clears Selected on the
 * rest, and selecting an item in the selected group clears item selections in all other groups.
 */
#region

using System;
using System.Collections;
using System.Windows.Forms;

#endregion

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 列表视图组的集合，负责组的布局通知与选中状态同步。
    /// </summary>
    public class HJListViewGroups
    {
        // 列表视图重绘事件代理
        public delegate void ReDrawListViewHandler(int afterThisIndex);

        // 添加组事件代理
        public delegate void AddedItemHandler(HJListViewGroup lvg);

        /// <summary>
        /// The order of this list is the display order, and its indexes are what ReDrawListView
        /// receives.
        /// </summary>
        private ArrayList groups;

        private HJListViewGroup selectedGroup; // 被选中的组

        // 组被选中事件
        private HJListViewGroup.AfterSelectedHandler
            AFS;

        private HJListViewGroup.SelectedIndexChangedHandler
            SICH;

        // 数据变化事件
        private HJListViewGroup.DataChangedHandler DCH;
        private ReDrawListViewHandler reDrawListView;
        private AddedItemHandler addedItem;
        /// <summary>
        /// Must be set before groups are added, because Add, Remove and the indexer put each
        /// group's two controls here or take them out.
        /// </summary>
        public Control.ControlCollection parentControl;


        /// <summary>
        /// 列表视图重绘事件
        /// </summary>
        public event ReDrawListViewHandler ReDrawListView
        {
            add { reDrawListView = (ReDrawListViewHandler) Delegate.Combine(reDrawListView, value); }
            remove { reDrawListView = (ReDrawListViewHandler) Delegate.Remove(reDrawListView, value); }
        }

        /// <summary>
        /// 添加组事件
        /// </summary>
        public event AddedItemHandler AddedItem
        {
            add { addedItem = (AddedItemHandler) Delegate.Combine(addedItem, value); }
            remove { addedItem = (AddedItemHandler) Delegate.Remove(addedItem, value); }
        }


        // 标签集属性
        // 获取当前被选中的组
        public HJListViewGroup SelectedGroup => selectedGroup;

        // 标签集的索引器
        public HJListViewGroup this[int index]
        {
            get => (HJListViewGroup) groups[index];
            set
            {
                // Replacing at an index first removes the current group. That unhooks it, takes
                // its controls off the parent and raises a redraw. The new group is then hooked
                // and inserted, and a second redraw is raised from the same index.
                Remove(this[index]);
                AddEvent(value);
                groups.Insert(index, value);
                parentControl.Add(value.lvgl);
                parentControl.Add(value.LV);
                OnReDrawViewList(index);
            }
        }

        /// <summary>
        /// 获取标签集的Count
        /// </summary>
        public int Length => groups.Count;

        /// <summary>
        /// 获取标签集的内容
        /// </summary>
        public ArrayList Groups => groups;

        // 构造函数
        public HJListViewGroups(Control.ControlCollection parent)
        {
            groups = new ArrayList();
            // The handler delegates are created once, so AddEvent and DelEvent subscribe and
            // unsubscribe the same instances.
            DCH = DCH_fun;
            AFS = AS_fun;
            SICH = SICH_fun;
            parentControl = parent;
        }

        /// <summary>
        /// 在所有非当前被选中组 的 items中 解除已经被选中的项
        /// </summary>
        /// <param name="lvg"></param>
        /// <param name="lvi"></param>
        private void SICH_fun(HJListViewGroup lvg, ListViewItem lvi)
        {
            // Only an item that became selected inside the selected group clears the other groups.
            // Deselecting their items re-enters this handler through those groups, but they are
            // not Selected, so it stops there.
            if (lvg.Selected && lvi.Selected) offSelected();
        }

        /// <summary>
        /// 在所有非当前被选中组 的 items中 解除已经被选中的项
        /// </summary>
        private void offSelected()
        {
            for (int i = 0; i < Length; i++)
            {
                if (this[i].Selected == false)
                    foreach (ListViewItem lvi in this[i].LV.SelectedItems)
                        lvi.Selected = false;
            }
        }

        /// <summary>
        /// 组被选中时，取消其它组的选中状态并记录当前被选中的组
        /// </summary>
        /// <param name="lvg"></param>
        private void AS_fun(HJListViewGroup lvg)
        {
            // Compares with Equals. The group that raised the event becomes selectedGroup and
            // every other group gets Selected false. A group not in the list leaves selectedGroup
            // unchanged.
            for (int i = 0; i < Length; i++)
                if (!this[i].Equals(lvg))
                    this[i].Selected = false;
                else
                    selectedGroup = this[i];
        }

        /// <summary>
        /// 具体化数据变化事件代理，其它子组件发生数据变化时自动触发此函数
        /// </summary>
        /// <param name="lvg"></param>
        /// <param name="changeKey"></param>
        private void DCH_fun(HJListViewGroup lvg, string changeKey)
        {
            // A null key, raised by a text change, causes no redraw. M_CLEARALL redraws from index
            // 0. Any other key redraws from the raising group's index, or not at all if that group
            // is not in the list.
            if (changeKey == null) return;
            if (changeKey == "M_CLEARALL")
                OnReDrawViewList(0);
            else if (changeKey == "M_LABELVISIBLECHANGED")
            {
                for (int i = 0; i < groups.Count; i++)
                    if (groups[i].Equals(lvg))
                    {
                        OnReDrawViewList(i);
                        break;
                    }
            }
            else
            {
                for (int i = 0; i < groups.Count; i++)
                    if (groups[i].Equals(lvg))
                    {
                        OnReDrawViewList(i);
                        break;
                    }
            }
        }

        /// <summary>
        /// 添加组
        /// </summary>
        /// <param name="Text"></param>
        public void Add(string Text)
        {
            var lvg = new HJListViewGroup(Text);
            Add(lvg);
        }

        /// <summary>
        /// 添加组
        /// </summary>
        /// <param name="lvg"></param>
        public void Add(HJListViewGroup lvg)
        {
            // A group that is already present is ignored, so it is never hooked or added to the
            // parent twice.
            if (!groups.Contains(lvg))
            {
                AddEvent(lvg);
                groups.Add(lvg);
                parentControl.Add(lvg.LV);
                parentControl.Add(lvg.lvgl);
                OnReDrawViewList(groups.Count - 1);
                OnAddedItem(lvg);
            }
        }

        /// <summary>
        /// 移除组
        /// </summary>
        /// <param name="lvg"></param>
        public void Remove(HJListViewGroup lvg)
        {
            if (groups.Contains(lvg))
            {
                // The index is taken before removal, so the redraw starts at the slot the group
                // occupied, which the next group now fills.
                int index = groups.IndexOf(lvg);
                DelEvent(lvg);
                parentControl.Remove(lvg.lvgl);
                parentControl.Remove(lvg.LV);
                groups.Remove(lvg);
                OnReDrawViewList(index);
            }
        }

        /// <summary>
        /// 清空组
        /// </summary>
        public void Clear()
        {
            // Iterates over a copied array because Remove changes groups. Each group's Clear
            // disposes its controls and raises a redraw from 0 before the group is unhooked and
            // removed.
            HJListViewGroup[] a = (HJListViewGroup[])groups.ToArray(typeof(HJListViewGroup));
            for (int i = 0; i < a.Length; i++)
            {
                a[i].Clear();
                Remove(a[i]);
            }
            a = null;
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        /// <param name="lvg"></param>
        private void AddEvent(HJListViewGroup lvg)
        {
            lvg.DataChange += DCH;
            lvg.AfterSelected += AFS;
            lvg.SelectedIndexChanged += SICH;
        }

        /// <summary>
        /// 移除事件
        /// </summary>
        /// <param name="lvg"></param>
        private void DelEvent(HJListViewGroup lvg)
        {
            lvg.DataChange -= DCH;
            lvg.AfterSelected -= AFS;
            lvg.SelectedIndexChanged -= SICH;
        }


        #region 事件调用

        private void OnReDrawViewList(int afterThisIndex)
        {
            if (reDrawListView != null) reDrawListView(afterThisIndex);
        }

        private void OnAddedItem(HJListViewGroup lvg)
        {
            if (addedItem != null) addedItem(lvg);
        }

        #endregion
    }
}
