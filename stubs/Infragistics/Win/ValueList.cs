// Stand-in for the Infragistics controls: Infragistics.Win.ValueList, the list of values behind a
// combo box tool or an option set.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public class ValueListItem
    {
        public ValueListItem()
        {
        }

        public ValueListItem(object dataValue)
        {
            DataValue = dataValue;
        }

        public object DataValue { get; set; }

        /// <summary>The label shown; DataValue's text when empty.</summary>
        public string DisplayText { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(DisplayText) ? (DataValue == null ? string.Empty : DataValue.ToString()) : DisplayText;
        }
    }

    public class ValueListItemsCollection : IEnumerable
    {
        readonly List<ValueListItem> mItems = new List<ValueListItem>();

        /// <summary>Raised after the items change.</summary>
        internal event System.EventHandler Changed;

        /// <summary>Adds a ValueListItem as it is, or any other value as a new item's DataValue.</summary>
        public ValueListItem Add(object dataValue)
        {
            ValueListItem item = dataValue as ValueListItem ?? new ValueListItem(dataValue);
            mItems.Add(item);
            OnChanged();
            return item;
        }

        public void AddRange(ValueListItem[] items)
        {
            mItems.AddRange(items);
            OnChanged();
        }

        public void Clear()
        {
            mItems.Clear();
            OnChanged();
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public ValueListItem this[int index]
        {
            get { return mItems[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        void OnChanged()
        {
            if (Changed != null)
                Changed(this, System.EventArgs.Empty);
        }
    }

    public class ValueList
    {
        readonly ValueListItemsCollection mItems = new ValueListItemsCollection();

        public ValueList()
        {
            MaxDropDownItems = 8;
        }

        /// <summary>The number is the list's identifier in the designer; it has no effect here.</summary>
        public ValueList(int contextID)
            : this()
        {
        }

        public ValueListItemsCollection ValueListItems
        {
            get { return mItems; }
        }

        public int MaxDropDownItems { get; set; }
        public Size PreferredDropDownSize { get; set; }
    }
}
