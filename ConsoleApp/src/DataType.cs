using ConsoleApp.Properties;
using BrisaToDataBase;
using System;

namespace ConsoleApp
{
    /// <summary>
    /// The order sets each member's implicit value from 0, so adding members other than at the end
    /// shifts the rest.
    /// </summary>
    public enum DataType
    {
        Decimal, //10進数

        Hex, //16進数

        Reserver, //予約

        Time, //時刻形式

        Character, //文字（キャラクター）形式

        Version, //バージョン形式

        YearMonthDay, //年月日

        NosignValue, //符号なしの値
    }
}
