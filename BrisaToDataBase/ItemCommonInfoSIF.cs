/*
 * Holds one SIF parameter for binding: a 32-bit value and default, 16-bit minimum and maximum, a
 * data type, the instrument and its text fields. Each [ObservableProperty] field gets a generated
 * public property that raises PropertyChanged when its value changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace BrisaToDataBase
{
    /// <summary>
    /// One SIF parameter of one module.
    /// </summary>
    public partial class ItemCommonInfoSIF : ObservableObject
    {
        [ObservableProperty]
        private uint _value;

        [ObservableProperty]
        private uint _defaultValue;

        [ObservableProperty]
        private ushort _minValue;

        [ObservableProperty]
        private ushort _maxValue;

        /// <summary>DataType / 100: 1 monitor selection word, 2 setting selection word.</summary>
        [ObservableProperty]
        private ushort _dataType;

        [ObservableProperty]
        private ushort _instrument;

        [ObservableProperty]
        private string _product = string.Empty;

        [ObservableProperty]
        private string _address = string.Empty;

        [ObservableProperty]
        private string _unit = string.Empty;

        [ObservableProperty]
        private string _name = string.Empty;

        /// <summary>
        /// Strings start empty and numbers at zero.
        /// </summary>
        public ItemCommonInfoSIF()
        {
        }
    }
}
