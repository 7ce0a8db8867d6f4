// Stands in for Infragistics NetAdvantage's Infragistics.Win.ValueList, ValueListItem and ValueListItemsCollection:
// the items of a combo (data value + display text). A combo hands its own ComboBox.Items as the store.
using System.Collections;

namespace Infragistics.Win
{
	public class ValueListItem
	{
		private Appearance appearance;

		public ValueListItem() { }
		public ValueListItem(object dataValue) { DataValue = dataValue; }
		public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }

		public object DataValue { get; set; }
		public string DisplayText { get; set; }
		public object Tag { get; set; }
		/// <summary>
		/// An item's Appearance is only kept in this stub and nothing draws with it, whereas the
		/// library's value list colours the item in its dropdown.
		/// </summary>
		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; }
		}

		/// <summary>The text a ComboBox shows for this item.</summary>
		public override string ToString()
		{
			return DisplayText ?? (DataValue == null ? "" : DataValue.ToString());
		}
	}

	public class ValueListItemsCollection : IEnumerable
	{
		private readonly IList store;

		public ValueListItemsCollection() : this(new ArrayList()) { }
		public ValueListItemsCollection(IList store) { this.store = store; }

		public int Count { get { return store.Count; } }
		public ValueListItem this[int index] { get { return (ValueListItem)store[index]; } }

		public ValueListItem Add(ValueListItem item) { store.Add(item); return item; }
		public ValueListItem Add(object dataValue) { return Add(dataValue as ValueListItem ?? new ValueListItem(dataValue)); }
		public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }
		public ValueListItem Insert(int index, object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			store.Insert(index, item);
			return item;
		}
		public void Remove(ValueListItem item) { store.Remove(item); }
		public void RemoveAt(int index) { store.RemoveAt(index); }
		public void Clear() { store.Clear(); }
		public int IndexOf(ValueListItem item) { return store.IndexOf(item); }

		/// <summary>Index of the first item whose DataValue equals dataValue (compared as text), or -1.</summary>
		public int IndexOfDataValue(object dataValue)
		{
			for (int i = 0; i < store.Count; i++)
			{
				object v = ((ValueListItem)store[i]).DataValue;
				if (Equals(v, dataValue) || (v != null && dataValue != null && v.ToString() == dataValue.ToString()))
					return i;
			}
			return -1;
		}

		public IEnumerator GetEnumerator() { return store.GetEnumerator(); }
	}

	public class ValueList
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		public ValueListItemsCollection ValueListItems { get { return items; } }
	}
}
