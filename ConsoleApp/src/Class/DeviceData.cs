/*
 * Holds one item info record per detail object, and the DeviceDataDetail constructor puts the
 * record's fields into a neutral starting state; DeviceData carries no state of its own.
 */
using BrisaToDataBase;
using System.Collections.Generic;

namespace ConsoleApp.Class
{
    public class DeviceDataDetail
    {
        public ItemCommonInfo _ItemCommonInfo;

        /// <summary>
        /// Starts the record with empty text, zero numbers, Visible true, Enable false and a new
        /// empty Itemlist, so later code can fill single fields and find the rest already set.
        /// </summary>
        public DeviceDataDetail()
        {
            _ItemCommonInfo.Product = "";
            _ItemCommonInfo.Instrument = (0);
            _ItemCommonInfo.Address = "";
            _ItemCommonInfo.Visible = true;
            _ItemCommonInfo.Enable = false;
            _ItemCommonInfo.GroupNumber = (0);
            _ItemCommonInfo.BranchNumber = (0);
            _ItemCommonInfo.RowNumber = (0);
            _ItemCommonInfo.CollumNumber = (0);
            _ItemCommonInfo.ReadWriteProperty = (0);
            _ItemCommonInfo.Value = 0;
            _ItemCommonInfo.MaxValue = 0;
            _ItemCommonInfo.MinValue = 0;
            _ItemCommonInfo.DefaultValue = 0;
            _ItemCommonInfo.DecimalPoint = (ushort)0;
            _ItemCommonInfo.Unit = "";
            _ItemCommonInfo.Name = "";
            _ItemCommonInfo.Explanation = "";
            _ItemCommonInfo.Itemlist = new List<string>();
        }
    }

    public class DeviceData
    {
        public DeviceData()
        {
        }
    }
}
