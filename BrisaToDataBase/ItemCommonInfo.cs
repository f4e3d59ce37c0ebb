/*
 * Holds one instrument setting for binding: the raw value with its minimum, maximum and default, a
 * decimal point, a value type and a read/write mode, the instrument, group, branch, row and column
 * it belongs to, and its display texts and flags. Each [ObservableProperty] field gets a generated
 * public property, named from the field without the underscore, that raises PropertyChanged when
 * its value changes, so bound views follow edits.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace BrisaToDataBase
{
    /// <summary>
    /// One setting of one instrument: its value, range, decimal point and display data.
    /// </summary>
    public partial class ItemCommonInfo : ObservableObject
    {
        [ObservableProperty]
        private long _value;

        [ObservableProperty]
        private long _minValue;

        [ObservableProperty]
        private long _maxValue;

        [ObservableProperty]
        private long _defaultValue;

        [ObservableProperty]
        private ushort _decimalPoint;

        [ObservableProperty]
        private ushort _valueType;

        /// <summary>0 read/write, 1 read only, 2 write only.</summary>
        [ObservableProperty]
        private ushort _readWriteProperty;

        [ObservableProperty]
        private ushort _instrument;

        [ObservableProperty]
        private ushort _groupNumber;

        [ObservableProperty]
        private ushort _branchNumber;

        [ObservableProperty]
        private ushort _rowNumber;

        /// <summary>
        /// The generated property keeps this spelling: CollumNumber.
        /// </summary>
        [ObservableProperty]
        private ushort _collumNumber;

        [ObservableProperty]
        private string _product = string.Empty;

        [ObservableProperty]
        private string _address = string.Empty;

        [ObservableProperty]
        private string _unit = string.Empty;

        [ObservableProperty]
        private string _name = string.Empty;

        [ObservableProperty]
        private string _explanation = string.Empty;

        [ObservableProperty]
        private string _displayValue = string.Empty;

        [ObservableProperty]
        private bool _visible;

        [ObservableProperty]
        private bool _enable;

        /// <summary>
        /// Assigning a new list raises a change, but adding to or removing from this List does not
        /// notify bound views.
        /// </summary>
        [ObservableProperty]
        private List<string> _itemlist = new List<string>();

        /// <summary>Bit flags: 1 write request, 2 direct write.</summary>
        [ObservableProperty]
        private int _requestToProduct;

        /// <summary>
        /// Strings start empty, numbers at zero and flags false.
        /// </summary>
        public ItemCommonInfo()
        {
        }
    }
}
