/*
 * Event data pairing a TenKeyDataInfor with a ResultOk flag that defaults to false.
 */
using System;

namespace TenKeyLibrary.TenKey
{
    public class SettingChangeEventArgs : EventArgs
    {
        public Boolean ResultOk = false;
        public TenKeyDataInfor dataInfor;
    }
}
