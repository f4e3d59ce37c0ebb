/*
 * Holds one row of the SIF grids for binding: the PLC register, read/write placement, bit index,
 * data type, item number and name, and three selection and visibility states. Each
 * [ObservableProperty] field gets a generated public property that raises PropertyChanged when its
 * value changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace BrisaToDataBase
{
    /// <summary>
    /// One row of the SIF monitor, setting and register grids.
    /// </summary>
    public partial class ItemSIFInfoDisplay : ObservableObject
    {
        /// <summary>
        /// Nullable, so a row may carry no value here; it starts null.
        /// </summary>
        [ObservableProperty]
        private ushort? _indexKmk;

        [ObservableProperty]
        private uint _plcRegister;

        [ObservableProperty]
        private string _rwType = string.Empty;

        [ObservableProperty]
        private ushort _indexReadWrite;

        [ObservableProperty]
        private ushort _bitIndex;

        /// <summary>0 system, 1 monitor, other values setting.</summary>
        [ObservableProperty]
        private ushort _dataType;

        /// <summary>
        /// These three are nullable but start as false, not null.
        /// </summary>
        [ObservableProperty]
        private bool? _itemSelected = false;

        [ObservableProperty]
        private bool? _itemSelected_Default = false;

        [ObservableProperty]
        private bool? _itemVisible = false;

        [ObservableProperty]
        private string _itemName = string.Empty;

        [ObservableProperty]
        private ushort _itemNo;

        public ItemSIFInfoDisplay()
        {
        }
    }
}
