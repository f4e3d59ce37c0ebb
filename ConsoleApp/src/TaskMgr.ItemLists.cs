/*
 * Builds fixed tables of device register blocks for each request kind, and uses them to fill in
 * item values when no instrument is connected. GetItemList maps an EListType to a new list of
 * ComRWInf entries. Each entry holds a four-hex-digit start address with an H suffix, a DataNo and
 * a per-block timeout. GetDataOffline finds the kind for an address through GetEListType and
 * expands each entry into DataNo + 1 consecutive addresses. For each address that
 * CheckGetDefaultValue accepts, it rewrites the matching ItemCommon value by clamping it against
 * OCK scale limits, rescaling it or loading a default.
 */
using System;
using System.Collections.Generic;
using ConsoleApp.ViewModel;

namespace ConsoleApp
{
    public partial class TaskMgr
    {
        /// <summary>
        /// 通信取得/設定データ確認
        /// </summary>
        /// <param name="type">取得/設定種別</param>
        /// <returns>通信データリスト</returns>
        public List<ComRWInf> GetItemList(EListType type)
        {
            // A new list is built on every call, so callers can change the returned list without
            // affecting later calls. An EListType value that has no case below falls through the
            // switch and returns this list empty.
            List<ComRWInf> lstItm = new();
            lstItm.Clear();

            // Each case appends one literal table. Cases stacked on one body, such as _AllRD and
            // _OnlineRD, get identical lists, so editing a shared table changes every kind that
            // uses it.
            switch (type)
            {
                #region 全項目リード
                // Full read uses 25 blocks in ascending order from 0000H to F110H. Expanded as
                // GetDataOffline does it, 0000H with DataNo 8 covers 0000H..0008H (9 addresses),
                // and 1000H with DataNo 63 covers 1000H..103FH (64 addresses).
                case EListType._AllRD :
                // Online read shares the full-read table instead of having its own.
                case EListType._OnlineRD :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "0000H", DataNo = 8, TimeOut = 1000 },
                        new() { address = "0020H", DataNo = 9, TimeOut = 1000 },
                        new() { address = "0030H", DataNo = 18, TimeOut = 1000 },
                        new() { address = "0050H", DataNo = 26, TimeOut = 1000 },
                        new() { address = "0080H", DataNo = 10, TimeOut = 1000 },
                        new() { address = "0090H", DataNo = 5, TimeOut = 500 },
                        new() { address = "0098H", DataNo = 4, TimeOut = 500 },
                        new() { address = "00A0H", DataNo = 3, TimeOut = 400 },
                        new() { address = "00A8H", DataNo = 2, TimeOut = 1000 },
                        new() { address = "00ACH", DataNo = 3, TimeOut = 400 },
                        new() { address = "00B0H", DataNo = 8, TimeOut = 1000 },
                        new() { address = "00C0H", DataNo = 12, TimeOut = 1000 },
                        new() { address = "00CDH", DataNo = 1, TimeOut = 300 },
                        new() { address = "00D0H", DataNo = 6, TimeOut = 1000 },
                        new() { address = "00D8H", DataNo = 1, TimeOut = 300 },
                        new() { address = "00E0H", DataNo = 11, TimeOut = 1000 },
                        new() { address = "03E8H", DataNo = 13, TimeOut = 1000 },
                        new() { address = "03FDH", DataNo = 0, TimeOut = 1000 },
                        new() { address = "0400H", DataNo = 19, TimeOut = 1000 },
                        new() { address = "1000H", DataNo = 63, TimeOut = 1000 },
                        new() { address = "1100H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "1120H", DataNo = 63, TimeOut = 1000 },
                        new() { address = "F000H", DataNo = 4, TimeOut = 300 },
                        new() { address = "F100H", DataNo = 9, TimeOut = 1000 },
                        new() { address = "F110H", DataNo = 17, TimeOut = 1000 }

                    });
                    break;
                #endregion

                #region 全項目ライト
                // The full-write table has 26 blocks and splits the numbered areas into runs of
                // 20, 20, 20 and 4 addresses. For example, 1000H..1013H, 1014H..1027H,
                // 1028H..103BH and 103CH..103FH together equal the read table's single 1000H block
                // with DataNo 63, and 1120H..115FH is split the same way.
                case EListType._WRITEALL :
                    // Compared with the full-read table, this skips 0000H, 0040H, 0098H,
                    // 00D1H..00D6H and the 00E0H, 03E8H..0400H and F000H..F110H blocks. Elsewhere
                    // the spans line up: 0030H..003FH plus 0041H..0042H give the read span
                    // 0030H..0042H without 0040H, and 0050H..0063H plus 0064H..006AH equal
                    // 0050H..006AH.
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "0020H", DataNo = 9, TimeOut = 1000 },
                        new() { address = "0001H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "0030H", DataNo = 15, TimeOut = 1000 },
                        new() { address = "0041H", DataNo = 1, TimeOut = 300 },
                        new() { address = "0050H", DataNo = 19, TimeOut = 1000 },
                        new() { address = "0064H", DataNo = 6, TimeOut = 1000 },
                        new() { address = "0080H", DataNo = 10, TimeOut = 1000 },
                        new() { address = "0090H", DataNo = 5, TimeOut = 500 },
                        new() { address = "0099H", DataNo = 3, TimeOut = 500 },
                        new() { address = "00A0H", DataNo = 3, TimeOut = 400 },
                        new() { address = "00A8H", DataNo = 2, TimeOut = 1000 },
                        new() { address = "00ACH", DataNo = 3, TimeOut = 400 },
                        new() { address = "00B0H", DataNo = 8, TimeOut = 1000 },
                        new() { address = "00C0H", DataNo = 12, TimeOut = 1000 },
                        new() { address = "00CDH", DataNo = 1, TimeOut = 300 },
                        new() { address = "00D8H", DataNo = 1, TimeOut = 300 },
                        new() { address = "1000H", DataNo = 19, TimeOut = 1000 },
                        new() { address = "1014H", DataNo = 19, TimeOut = 1000 },
                        new() { address = "1028H", DataNo = 19, TimeOut = 1000 },
                        new() { address = "103CH", DataNo = 3, TimeOut = 400 },
                        new() { address = "1100H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "1120H", DataNo = 19, TimeOut = 1000 },
                        new() { address = "1134H", DataNo = 19, TimeOut = 1000 },
                        new() { address = "1148H", DataNo = 19, TimeOut = 1000 },
                        new() { address = "115CH", DataNo = 3, TimeOut = 400 },

                        new() { address = "00D0H", DataNo = 0, TimeOut = 1000 },
                    });
                    // 00D0H is the last entry, placed after the numbered-area blocks, so
                    // GetDataOffline handles it last for this kind. Reordering the table changes
                    // that order.
                    break;
                #endregion

                #region 入力種別
                // The input-type table is mostly single addresses (DataNo 0) with 200 ms timeouts.
                // It also has the runs 0001H..0008H and 0080H..0085H, sixteen four-address groups
                // from 1000H to 103FH, and the 1100H..1107H and 1120H..115FH blocks.
                case EListType._InputTen :
                    // Entries are not in address order: 03E8H and 03EBH come first, and
                    // 00A9H..00C4H follow the 1120H block. GetDataOffline walks them in this
                    // listed order.
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "03E8H", DataNo = 0, TimeOut = 200 },
                        new() { address = "03EBH", DataNo = 0, TimeOut = 200 },
                        new() { address = "0001H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "0022H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0023H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0028H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0032H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0039H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0052H", DataNo = 0, TimeOut = 200 },
                        new() { address = "005BH", DataNo = 0, TimeOut = 200 },
                        new() { address = "0064H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0080H", DataNo = 5, TimeOut = 500 },
                        new() { address = "0088H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0089H", DataNo = 0, TimeOut = 200 },
                        new() { address = "008AH", DataNo = 0, TimeOut = 200 },
                        new() { address = "0093H", DataNo = 0, TimeOut = 200 },
                        new() { address = "009AH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00ADH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00AEH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00AFH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00CEH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1000H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1004H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1008H", DataNo = 3, TimeOut = 200 },
                        new() { address = "100CH", DataNo = 3, TimeOut = 200 },
                        new() { address = "1010H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1014H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1018H", DataNo = 3, TimeOut = 200 },
                        new() { address = "101CH", DataNo = 3, TimeOut = 200 },
                        new() { address = "1020H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1024H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1028H", DataNo = 3, TimeOut = 200 },
                        new() { address = "102CH", DataNo = 3, TimeOut = 200 },
                        new() { address = "1030H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1034H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1038H", DataNo = 3, TimeOut = 200 },
                        new() { address = "103CH", DataNo = 3, TimeOut = 200 },
                        new() { address = "1100H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "1120H", DataNo = 63, TimeOut = 1000 },
                        new() { address = "00A9H", DataNo = 0, TimeOut = 200 },
                        new() { address = "00AAH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00C3H", DataNo = 0, TimeOut = 200 },
                        new() { address = "00C4H", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion

                #region 1ch/2chのみ
                // Channel 1 and channel 2 kinds share one table, which is the _InputTen table plus
                // 0024H and 009CH. The returned list is the same whichever channel is meant.
                case EListType._CH1RD :
                case EListType._CH2RD :
                    // GetDataOffline has no case for these two kinds, so each expanded address
                    // that passes CheckGetDefaultValue is reset through GetDefaultValue.
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "03E8H", DataNo = 0, TimeOut = 200 },
                        new() { address = "03EBH", DataNo = 0, TimeOut = 200 },
                        new() { address = "0001H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "0022H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0023H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0024H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0028H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0032H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0039H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0052H", DataNo = 0, TimeOut = 200 },
                        new() { address = "005BH", DataNo = 0, TimeOut = 200 },
                        new() { address = "0064H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0080H", DataNo = 5, TimeOut = 500 },
                        new() { address = "0088H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0089H", DataNo = 0, TimeOut = 200 },
                        new() { address = "008AH", DataNo = 0, TimeOut = 200 },
                        new() { address = "0093H", DataNo = 0, TimeOut = 200 },
                        new() { address = "009AH", DataNo = 0, TimeOut = 200 },
                        new() { address = "009CH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00ADH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00AEH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00AFH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00CEH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1000H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1004H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1008H", DataNo = 3, TimeOut = 200 },
                        new() { address = "100CH", DataNo = 3, TimeOut = 200 },
                        new() { address = "1010H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1014H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1018H", DataNo = 3, TimeOut = 200 },
                        new() { address = "101CH", DataNo = 3, TimeOut = 200 },
                        new() { address = "1020H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1024H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1028H", DataNo = 3, TimeOut = 200 },
                        new() { address = "102CH", DataNo = 3, TimeOut = 200 },
                        new() { address = "1030H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1034H", DataNo = 3, TimeOut = 200 },
                        new() { address = "1038H", DataNo = 3, TimeOut = 200 },
                        new() { address = "103CH", DataNo = 3, TimeOut = 200 },
                        new() { address = "1100H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "1120H", DataNo = 63, TimeOut = 1000 },
                        new() { address = "00A9H", DataNo = 0, TimeOut = 200 },
                        new() { address = "00AAH", DataNo = 0, TimeOut = 200 },
                        new() { address = "00C3H", DataNo = 0, TimeOut = 200 },
                        new() { address = "00C4H", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion

                #region 目盛上限
                // The upper-scale table holds 0001H..0008H, the single address 0093H and the first
                // address of each four-address group from 1000H to 103CH. It is identical to the
                // _SclLRD table; the two kinds differ only in the clamp GetDataOffline applies.
                case EListType._SclHRD :
                    // Every group entry has DataNo 0, so only 1000H, 1004H, …, 103CH are visited,
                    // not the three addresses after each one.
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "0001H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "0093H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1000H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1004H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1008H", DataNo = 0, TimeOut = 200 },
                        new() { address = "100CH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1010H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1014H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1018H", DataNo = 0, TimeOut = 200 },
                        new() { address = "101CH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1020H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1024H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1028H", DataNo = 0, TimeOut = 200 },
                        new() { address = "102CH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1030H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1034H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1038H", DataNo = 0, TimeOut = 200 },
                        new() { address = "103CH", DataNo = 0, TimeOut = 200 },
                    });
                    break;
                #endregion

                #region 目盛下限
                // The lower-scale table has the same entries as the upper one. Offline handling
                // raises values below the instrument's lower scale instead of lowering values
                // above the upper scale.
                case EListType._SclLRD :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "0001H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "0093H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1000H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1004H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1008H", DataNo = 0, TimeOut = 200 },
                        new() { address = "100CH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1010H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1014H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1018H", DataNo = 0, TimeOut = 200 },
                        new() { address = "101CH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1020H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1024H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1028H", DataNo = 0, TimeOut = 200 },
                        new() { address = "102CH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1030H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1034H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1038H", DataNo = 0, TimeOut = 200 },
                        new() { address = "103CH", DataNo = 0, TimeOut = 200 },
                    });
                    break;
                #endregion

                #region Channel ID
                // The channel ID table has 16 entries, two in each 8-address step from 1120H to
                // 115FH. Each entry has DataNo 1 and so covers two addresses: 1121H expands to
                // 1121H and 1122H, and 1124H to 1124H and 1125H, giving 32 addresses in all.
                case EListType._IDTen :
                    // GetDataOffline rescales each of these addresses by a factor of ten, dividing
                    // or multiplying depending on the value stored at add_IDDPSelection.
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "1121H", DataNo = 1, TimeOut = 300 },
                        new() { address = "1124H", DataNo = 1, TimeOut = 300 },
                        new() { address = "1129H", DataNo = 1, TimeOut = 300 },
                        new() { address = "112CH", DataNo = 1, TimeOut = 300 },
                        new() { address = "1131H", DataNo = 1, TimeOut = 300 },
                        new() { address = "1134H", DataNo = 1, TimeOut = 300 },
                        new() { address = "1139H", DataNo = 1, TimeOut = 300 },
                        new() { address = "113CH", DataNo = 1, TimeOut = 300 },
                        new() { address = "1141H", DataNo = 1, TimeOut = 300 },
                        new() { address = "1144H", DataNo = 1, TimeOut = 300 },
                        new() { address = "1149H", DataNo = 1, TimeOut = 300 },
                        new() { address = "114CH", DataNo = 1, TimeOut = 300 },
                        new() { address = "1151H", DataNo = 1, TimeOut = 300 },
                        new() { address = "1154H", DataNo = 1, TimeOut = 300 },
                        new() { address = "1159H", DataNo = 1, TimeOut = 300 },
                        new() { address = "115CH", DataNo = 1, TimeOut = 300 }
                    });
                    break;
                #endregion

                #region 時間単位
                // The time-unit table holds 03F3H and the second address of each four-address
                // group, 1001H to 103DH in steps of 4, all as single addresses. GetDataOffline
                // leaves these values unchanged even when CheckGetDefaultValue returns true.
                case EListType._TimeUnit :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "03F3H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1001H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1005H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1009H", DataNo = 0, TimeOut = 200 },
                        new() { address = "100DH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1011H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1015H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1019H", DataNo = 0, TimeOut = 200 },
                        new() { address = "101DH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1021H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1025H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1029H", DataNo = 0, TimeOut = 200 },
                        new() { address = "102DH", DataNo = 0, TimeOut = 200 },
                        new() { address = "1031H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1035H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1039H", DataNo = 0, TimeOut = 200 },
                        new() { address = "103DH", DataNo = 0, TimeOut = 200 },
                    });
                    break;
                #endregion

                #region 設定変化率
                // Both setting-rate kinds share 00C3H and 00C4H, the same pair that is appended at
                // the end of the input and channel tables. Offline, these values are left
                // unchanged.
                case EListType._TimeSVRateFall :
                case EListType._SVRateFall :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "00C3H", DataNo = 0, TimeOut = 200 },
                        new() { address = "00C4H", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion

                #region プログラム運転終了動作

                // Program-run end reads 00D3H..00D5H and 0098H as single addresses. GetDataOffline
                // has no case for this kind, so they fall to the default branch.
                case EListType._ProgramRunEnd :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "00D3H", DataNo = 0, TimeOut = 200 },
                        new() { address = "00D4H", DataNo = 0, TimeOut = 200 },
                        new() { address = "00D5H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0098H", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion

                #region トラブルリセット
                // Trouble reset uses F110H with DataNo 13, covering F110H..F11DH (14 addresses).
                // That is narrower than the F110H..F121H span in the full-read table. Offline,
                // these values are left unchanged.
                case EListType._Reset :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "F110H", DataNo = 13, TimeOut = 200 }
                    });
                    break;
                #endregion

                #region プログラム RUN ADV
                // Program advance touches only 00D5H, which is also the last address in the
                // _ProgramRunEnd table.
                case EListType._ProgramADV :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "00D5H", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion

                #region 機器情報読み込み
                // The device-information read repeats the full-read table from 00E0H onward and
                // adds 00D0H..00D2H, 00D3H and 0098H. Every timeout is 1000 ms except 300 ms for
                // F000H.
                case EListType._ReadDeviceInfor :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "00D0H", DataNo = 2, TimeOut = 1000 },
                        new() { address = "00D3H", DataNo = 0, TimeOut = 1000 },
                        new() { address = "0098H", DataNo = 0, TimeOut = 1000 },
                        new() { address = "00E0H", DataNo = 11, TimeOut = 1000 },
                        new() { address = "03E8H", DataNo = 13, TimeOut = 1000 },
                        new() { address = "03FDH", DataNo = 0, TimeOut = 1000 },
                        new() { address = "0400H", DataNo = 19, TimeOut = 1000 },
                        new() { address = "F000H", DataNo = 4, TimeOut = 300 },
                        new() { address = "F100H", DataNo = 9, TimeOut = 1000 },
                        new() { address = "F110H", DataNo = 17, TimeOut = 1000 }
                    });
                    break;
                #endregion

                #region SIF仕様読み込み1
                // The module 1 specification read covers 012CH..012FH, 0131H and 0134H..013BH as
                // single addresses, with 012FH listed first. The table for modules 2 to 8 is the
                // same without 012FH.
                case EListType._SIFModule1 :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "012FH", DataNo = 0, TimeOut = 200 },
                        new() { address = "012CH", DataNo = 0, TimeOut = 200 },
                        new() { address = "012DH", DataNo = 0, TimeOut = 200 },
                        new() { address = "012EH", DataNo = 0, TimeOut = 200 },
                        new() { address = "0131H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0134H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0135H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0136H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0137H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0138H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0139H", DataNo = 0, TimeOut = 200 },
                        new() { address = "013AH", DataNo = 0, TimeOut = 200 },
                        new() { address = "013BH", DataNo = 0, TimeOut = 200 },
                    });
                    break;
                #endregion

                #region SIF仕様読み込み2~8
                // Modules 2 to 8 share one table, so the returned addresses do not depend on which
                // of those modules is meant.
                case EListType._SIFModule2To8 :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "012CH", DataNo = 0, TimeOut = 200 },
                        new() { address = "012DH", DataNo = 0, TimeOut = 200 },
                        new() { address = "012EH", DataNo = 0, TimeOut = 200 },
                        new() { address = "0131H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0134H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0135H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0136H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0137H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0138H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0139H", DataNo = 0, TimeOut = 200 },
                        new() { address = "013AH", DataNo = 0, TimeOut = 200 },
                        new() { address = "013BH", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion

                #region アラーム1種別(No1-3)プルダウン
                // The alarm 1, 2 and 3 kinds each read a two-address pair: 0080H..0081H,
                // 0082H..0083H and 0084H..0085H, stepping by 2 from one alarm to the next.
                case EListType._Alm1RD :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "0080H", DataNo = 1, TimeOut = 300 }
                    });
                    break;

                case EListType._Alm2RD :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "0082H", DataNo = 1, TimeOut = 300 }
                    });
                    break;

                // Alarm 3 follows the same step, since 0080H + 2 × 2 = 0084H.
                case EListType._Alm3RD :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "0084H", DataNo = 1, TimeOut = 300 }
                    });
                    break;
                #endregion

                #region 制御動作プルダウン
                // The control-action table reads 00B1H..00B4H, plus the 1100H and 1120H blocks
                // that the full-read and input tables also read.
                case EListType._SeigyoDousa :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "00B1H", DataNo = 3, TimeOut = 400 },
                        new() { address = "1100H", DataNo = 7, TimeOut = 1000 },
                        new() { address = "1120H", DataNo = 63, TimeOut = 1000 }
                    });
                    break;
                #endregion
                
                #region OUT1種別プルダウン
                // The OUT1 type reads 0033H and 0034H; the OUT2 type below uses 003AH and 003BH,
                // seven addresses higher.
                case EListType._Out1Type :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "0033H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0034H", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion
                
                #region OUT2種別プルダウン
                case EListType._Out2Type :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "003AH", DataNo = 0, TimeOut = 200 },
                        new() { address = "003BH", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion
                
                #region 自動手動プルダウン
                // Auto/manual pairs 00D2H with 0098H. 0098H also appears in the run-end,
                // device-information, output ON/OFF and PID tables.
                case EListType._AutoMan :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "00D2H", DataNo = 0, TimeOut = 200 },
                        new() { address = "0098H", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion

                #region 出力ON/OFF
                // Output ON/OFF uses 00D1H with DataNo 4, covering 00D1H..00D5H. That span
                // includes the 00D2H auto/manual address and the 00D3H..00D5H run-end addresses.
                case EListType._SeigyoONOFF :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "00D1H", DataNo = 4, TimeOut = 500 },
                        new() { address = "0098H", DataNo = 0, TimeOut = 200 }
                    });
                    break;
                #endregion
                
                #region PID定数取得
                // PID constants read 0098H, then eight blocks of six addresses each: 1120H..1125H,
                // 1128H..112DH and so on up to 1158H..115DH. Blocks start every 8 addresses, so
                // the last two addresses of each step are not read.
                case EListType._PIDRD :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "0098H", DataNo = 0, TimeOut = 200 },
                        new() { address = "1120H", DataNo = 5, TimeOut = 500 },
                        new() { address = "1128H", DataNo = 5, TimeOut = 500 },
                        new() { address = "1130H", DataNo = 5, TimeOut = 500 },
                        new() { address = "1138H", DataNo = 5, TimeOut = 500 },
                        new() { address = "1140H", DataNo = 5, TimeOut = 500 },
                        new() { address = "1148H", DataNo = 5, TimeOut = 500 },
                        new() { address = "1150H", DataNo = 5, TimeOut = 500 },
                        new() { address = "1158H", DataNo = 5, TimeOut = 500 },
                    });
                    break;
                #endregion

                #region 運転/停止、その他
                // Run/stop reads 00A9H and 00AAH, the same pair appended to the input and channel
                // tables.
                case EListType._TransRD :
                    lstItm.AddRange(new List<ComRWInf>()
                    {
                        new() { address = "00A9H", DataNo = 0, TimeOut = 200 },
                        new() { address = "00AAH", DataNo = 0, TimeOut = 200 }
                    });
                    break;

                #endregion

                #region その他
                // This kind has an empty table, so GetItemList returns no entries and
                // GetDataOffline changes nothing for it.
                case EListType._OneKmk :
                    lstItm.AddRange(new List<ComRWInf>()
                    {

                    });
                    break;
                    #endregion
            }
            return lstItm;
        }
        /// <summary>
        /// Fills ItemCommon for one instrument without any communication. The address passed in
        /// only selects the table through GetEListType; the table entries, not that address, decide
        /// which items are touched. Each touched item is handled according to the selected kind.
        /// </summary>
        public void GetDataOffline(ushort instrument, string address)
        {
            string dicKey;
            string tmpAddress;
            int tmpAddressNum;
            // Holds start plus offset as a number before it is formatted back into address text.
            int intendedAddress;

            // Every later step depends on this kind: which table is used, which addresses are
            // visited and which clamp, conversion or default applies.
            EListType type = GetEListType(address);

            var lstItm = GetItemList(type);

            // An empty table, as for _OneKmk or a kind without a case, means the loop never runs
            // and nothing is changed.
            foreach (var refItem in lstItm)
            {
                // Keeps the four hex digits and drops the trailing H. Each table entry above is
                // written as exactly four digits plus H, so this yields the whole number.
                tmpAddress = refItem.address.Substring(0, 4);
                // Parses in base 16, so 00ACH gives 172. A character that is not a hex digit makes
                // Convert throw.
                tmpAddressNum = Convert.ToInt32(tmpAddress, 16);
                // The bound is inclusive. DataNo 9 at 0020H visits i = 0..9, which is 0020H..0029H
                // (ten addresses); DataNo 0 visits only the start address.
                for (ushort i = 0; i <= refItem.DataNo; i++)
                {
                    intendedAddress = tmpAddressNum + i;
                    // X4 pads to four uppercase digits and H is added back, so 172 + 1 = 173
                    // becomes 00ADH, matching the format of the table addresses.
                    tmpAddress = string.Format("{0:X4}H", intendedAddress);
                    // The key is built from both the instrument and the expanded address, and it
                    // is the form used to index ItemCommon below.
                    dicKey = Common.GetDicKey(instrument, tmpAddress);
                    // Addresses for which this check returns false keep their current value in
                    // ItemCommon.
                    if (CheckGetDefaultValue(type, instrument, tmpAddress) == true)
                    {
                        // The kind decides how an accepted address is treated: some kinds leave
                        // the value, the scale kinds clamp it, the ID kind rescales it and every
                        // other kind loads a default.
                        switch (type)
                        {
                            // Input-type values are left as they are.
                            case EListType._InputTen :
                                break;

                            // Time-unit and setting-rate values are left as they are.
                            case EListType._TimeUnit :
                            case EListType._TimeSVRateFall :
                            case EListType._SVRateFall :
                                break;

                            // Reset values are also left untouched.
                            case EListType._Reset :
                                break;

                            /*上限スケール*/
                            case EListType._SclHRD :
                                // This is the upper-scale clamp: a value above the instrument's
                                // upper scale is lowered to it, so 1500 with UpScale 1300 becomes
                                // 1300. Values at or below the limit stay.
                                if (ItemCommon[dicKey].Value > OCK[instrument].Uds.UpScale)
                                {
                                    ItemCommon[dicKey].Value = OCK[instrument].Uds.UpScale;
                                }
                                break;

                            /*下限スケール*/
                            case EListType._SclLRD :
                                // This is the lower-scale clamp: a value below DnScale is raised
                                // to it, so -250 with DnScale -200 becomes -200. Values at or
                                // above the limit stay.
                                if (ItemCommon[dicKey].Value < OCK[instrument].Uds.DnScale)
                                {
                                    ItemCommon[dicKey].Value = OCK[instrument].Uds.DnScale;
                                }
                                break;

                            /*ID設定値10進数*/
                            case EListType._IDTen :
                                // A zero at add_IDDPSelection selects division by ten for this
                                // address; any other value selects multiplication by ten. The
                                // selector is read again for every address in the loop.
                                if (ItemCommon[Common.GetDicKey(instrument, add_IDDPSelection)].Value == 0) //小数点1倍
                                {
                                    // Values strictly between 0 and 10 become 1 instead of
                                    // dropping below 1. Zero, negative values and values of 10 or
                                    // more take the division branch.
                                    if (ItemCommon[dicKey].Value > 0 && ItemCommon[dicKey].Value < 10) //0<x<10
                                    {
                                        ItemCommon[dicKey].Value = 1;                                           //x = 1
                                    }
                                    else
                                    {
                                        // For example, 250 becomes 25, and 0 stays 0.
                                        ItemCommon[dicKey].Value = ItemCommon[dicKey].Value / 10;               ///10しかない
                                    }
                                }
                                else
                                {
                                    // For example, 1500 becomes 15000. The multiplication happens
                                    // before the range check below.
                                    ItemCommon[dicKey].Value = ItemCommon[dicKey].Value * 10;                   //*10しかない

                                    // The upper limit is 19999, so 2500 × 10 = 25000 is cut to
                                    // 19999. This branch has no lower limit.
                                    if (ItemCommon[dicKey].Value > 19999)
                                    {
                                        ItemCommon[dicKey].Value = 19999;
                                    }
                                }
                                break;

                            //上記条件外
                            default :
                                // Every other kind, including _AllRD, _WRITEALL, _CH1RD, _CH2RD
                                // and _ProgramRunEnd, replaces the value with GetDefaultValue for
                                // this instrument and expanded address.
                                ItemCommon[dicKey].Value = GetDefaultValue(instrument, tmpAddress);
                                break;
                        }
                    }
                }
            }
        }
    }
}
