/*
 * Works out, per instrument, which entries of the shared ItemCommon parameter dictionary are
 * enabled, fills the option lists shown for two of those entries, and computes parameter defaults.
 * GetEnable works on a copy of ItemCommon. It first enables every entry of the given instrument,
 * then applies a fixed sequence of rules based on the OCK option flags and output types, the
 * online status and current parameter values. It calls GetATEnableSub to settle the two AT-related
 * entries and finally copies only the Enable flags back. GetItemlist rebuilds resource-backed item
 * lists and one entry's range, and GetDefaultValue picks a default from the base table's
 * DefaultDataCheck code. Every key is built with Common.GetDicKey(instrument, address), so the
 * methods need those entries to exist for the instrument.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BrisaToDataBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Xml.Linq;
namespace ConsoleApp
{
    public partial class TaskMgr
    {
        /// <summary>
        /// Recomputes Enable for the instrument's entries. Apart from GetATEnableSub, every rule
        /// below can only clear a flag, so a key cleared by any rule stays cleared. Every lookup
        /// uses the dictionary indexer, so a key missing for this instrument throws
        /// KeyNotFoundException. Because the write-back happens last, such a throw leaves
        /// ItemCommon unchanged.
        /// </summary>
        public void GetEnable(ushort instrument)
        {
            // Builds new ItemCommonInfo objects rather than sharing the stored ones, so every rule
            // below edits scratch copies. Only Enable, Instrument, Value and Address are carried
            // over, which is all the rules read. Entries of other instruments are copied too and
            // are written back with their Enable unchanged.
            var TempItemCommon = ItemCommon.ToDictionary(entry => entry.Key, entry => new ItemCommonInfo
            {
                Enable = entry.Value.Enable,
                Instrument = entry.Value.Instrument,
                Value = entry.Value.Value,
                Address = entry.Value.Address,
            });
             //開放專用
             foreach (var item in TempItemCommon)
             {
                 // Starting from all-enabled lets each later rule state only the condition that
                 // hides an entry; an entry of this instrument that no rule hits ends up enabled.
                 if (item.Value.Instrument == instrument)
                 {
                     item.Value.Enable = true;
                 }

             }

            // An instrument whose OUT2 type is _No loses 03EAH. The same test recurs further down
            // for the 1120H blocks, for 0036H–0042H and for 00E2H.
            if (OCK[instrument].Optype.Output2Type == OUTTYPE._No)
            {
                TempItemCommon[Common.GetDicKey(instrument, "03EAH")].Enable = false;
            }
            // The CT1 and CT2 flags each gate one key here and another one later (0086H and
            // 0087H).
            if (!OCK[instrument].Opchk.Ct1)
            {
                TempItemCommon[Common.GetDicKey(instrument, "03EEH")].Enable = false;
            }
            if (!OCK[instrument].Opchk.Ct2)
            {
                TempItemCommon[Common.GetDicKey(instrument, "03EFH")].Enable = false;
            }
            // Program mode 0 hides 03F2H–03F4H and keeps 03F1H, and any other value hides 03F1H,
            // so the two groups are never both available. GetATEnableSub makes the same split when
            // it decides which value selects the AT block.
            if (TempItemCommon[Common.GetDicKey(instrument, add_programMode)].Value == 0)
            {
                TempItemCommon[Common.GetDicKey(instrument, "03F2H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "03F3H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "03F4H")].Enable = false;
            }
            else
            {
                TempItemCommon[Common.GetDicKey(instrument, "03F1H")].Enable = false;
            }
            // When offline, the D1H–D5H and E4H–EBH keys are hidden regardless of their values.
            // Later rules may hit the same keys again, which changes nothing because they only
            // clear flags.
            if (ControlDisplay.OnlineStat == OnlineStatus._Offline)
            {
                TempItemCommon[Common.GetDicKey(instrument, "00D1H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D2H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D3H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D4H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D5H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00E4H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00E5H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00E6H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00E7H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00E8H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00E9H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00EAH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00EBH")].Enable = false;
            }
            // A value of 0 at 00D0H hides 03F2H and the D1H–D5H keys even when online.
            if (TempItemCommon[Common.GetDicKey(instrument, "00D0H")].Value == 0)  //正逆作用切換
            {
                TempItemCommon[Common.GetDicKey(instrument, "03F2H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D1H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D2H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D3H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D4H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D5H")].Enable = false;
            }
            // Only the Value of 00D1H is tested, not its Enable, so this rule applies even when
            // 00D1H itself was hidden above.
            if (TempItemCommon[Common.GetDicKey(instrument, "00D1H")].Value == 0)  //AT執行
            {
                TempItemCommon[Common.GetDicKey(instrument, "00D2H")].Enable = false;
            }
            // Program mode 0 hides D3H–D5H outright. Otherwise D3H stays available, while D4H and
            // D5H are hidden whenever the value at 00D3H is 0.
            if (TempItemCommon[Common.GetDicKey(instrument, add_programMode)].Value == 0)  //設備模式
            {
                TempItemCommon[Common.GetDicKey(instrument, "00D3H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D4H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D5H")].Enable = false;
            }
            else if (TempItemCommon[Common.GetDicKey(instrument, "00D3H")].Value == 0)  //批次清除
            {
                TempItemCommon[Common.GetDicKey(instrument, "00D4H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00D5H")].Enable = false;
            }

            // Counts event inputs that are fitted (Opchk flag set) and whose selector value is 1.
            // The result is 0 to 4 and decides how many of 0002H–0008H stay visible in the switch
            // below.
            var EventInput = 0;
            if ((OCK[instrument].Opchk.Ei1 != false) && TempItemCommon[Common.GetDicKey(instrument, add_EventInput1)].Value == 1)
            {
                EventInput += 1;
            }
            if ((OCK[instrument].Opchk.Ei2 != false) && TempItemCommon[Common.GetDicKey(instrument, add_EventInput2)].Value == 1)
            {
                EventInput += 1;
            }
            if ((OCK[instrument].Opchk.Ei3 != false) && TempItemCommon[Common.GetDicKey(instrument, add_EventInput3)].Value == 1)
            {
                EventInput += 1;
            }
            if ((OCK[instrument].Opchk.Ei4 != false) && TempItemCommon[Common.GetDicKey(instrument, add_EventInput4)].Value == 1)
            {
                EventInput += 1;
            }

            // Each count keeps a longer prefix of 0002H–0008H: 0 hides all seven, 1 keeps 0002H, 2
            // keeps 0002H–0004H, and 3 or 4 keep all. For example, with Ei1 and Ei3 fitted and
            // both set to 1, the count is 2, so 0005H–0008H are hidden.
            switch (EventInput)
            {
                case 0:
                    TempItemCommon[Common.GetDicKey(instrument, "0002H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0003H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0004H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0005H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0006H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0007H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0008H")].Enable = false;
                    break;
                case 1:
                    TempItemCommon[Common.GetDicKey(instrument, "0003H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0004H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0005H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0006H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0007H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0008H")].Enable = false;
                    break;
                case 2:
                    TempItemCommon[Common.GetDicKey(instrument, "0005H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0006H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0007H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, "0008H")].Enable = false;
                    break;
                case 3:
                    break;
                case 4:
                    break;
            }
            // Runs after the offline, 00D1H and 00D3H rules, but reads only values, so those
            // rules' flags do not affect its outcome. No later rule touches 0098H or 009AH, so
            // what it sets there is final.
            GetATEnableSub(instrument, TempItemCommon);
            // The eight AT blocks are 8 keys apart starting at 1120H. Keys are formed by hex
            // formatting without leading zeros plus 'H'; for example, i = 2 and offset 1 give
            // 0x1120 + 1 + 16 = 0x1131, key '1131H'.
            var regBase = Convert.ToInt32("1120", 16);
            // Each iteration handles one AT block, and all 64 keys 1120H–115FH are looked up. A
            // block missing any of its keys throws.
            for (var i = 0; i < 8; i++)
            {
                // A zero at block offset 0 hides offsets 1, 2 and 6 of that block. Offsets 3, 4, 5
                // and 7 are handled by the tests after it.
                if (TempItemCommon[Common.GetDicKey(instrument, $"{regBase + i * 8:X}H")].Value == 0) //AT#.單元
                {
                    TempItemCommon[Common.GetDicKey(instrument, $"{regBase + 1 + i * 8:X}H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, $"{regBase + 2 + i * 8:X}H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, $"{regBase + 6 + i * 8:X}H")].Enable = false;
                }
                // Without OUT2, offsets 3 and 7 are hidden. Control then falls through to hide
                // offsets 4 and 5 as well, because the continue below can only be reached when
                // OUT2 exists.
                if (OCK[instrument].Optype.Output2Type == OUTTYPE._No)    //OUT2不為繼電器
                {
                    TempItemCommon[Common.GetDicKey(instrument, $"{regBase + 3 + i * 8:X}H")].Enable = false;
                    TempItemCommon[Common.GetDicKey(instrument, $"{regBase + 7 + i * 8:X}H")].Enable = false;
                }
                if (OCK[instrument].Optype.Output2Type != OUTTYPE._No)
                {
                    // A nonzero offset 3 skips the rest of this iteration, which is the only way
                    // offsets 4 and 5 of a block stay enabled. When offset 3 is 0, both are
                    // hidden.
                    if (TempItemCommon[Common.GetDicKey(instrument, $"{regBase + 3 + i * 8:X}H")].Value != 0)//AT#.控制輸出
                    {
                        continue;
                    }
                }

                TempItemCommon[Common.GetDicKey(instrument, $"{regBase + 4 + i * 8:X}H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, $"{regBase + 5 + i * 8:X}H")].Enable = false;
            }
            //事件能不能打開
            if (OCK[instrument].Opchk.Ev1 == false ||
                 TempItemCommon[Common.GetDicKey(instrument, add_EventOutput1)].Value < 1 ||
                 TempItemCommon[Common.GetDicKey(instrument, add_EventOutput1)].Value > 12
                 )
            {
                // Each of the three event outputs keeps its key pair only when the output is
                // fitted and its selector lies in 1..12. A selector of 0, or of 13 and above,
                // hides both keys.
                TempItemCommon[Common.GetDicKey(instrument, "0080H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0081H")].Enable = false;
            }
            if (OCK[instrument].Opchk.Ev2 == false ||
                TempItemCommon[Common.GetDicKey(instrument, add_EventOutput2)].Value < 1 ||
                TempItemCommon[Common.GetDicKey(instrument, add_EventOutput2)].Value > 12
                )
            {
                TempItemCommon[Common.GetDicKey(instrument, "0082H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0083H")].Enable = false;

            }
            if (OCK[instrument].Opchk.Ev3 == false ||
                TempItemCommon[Common.GetDicKey(instrument, add_EventOutput3)].Value < 1 ||
                TempItemCommon[Common.GetDicKey(instrument, add_EventOutput3)].Value > 12
                )
            {
                TempItemCommon[Common.GetDicKey(instrument, "0084H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0085H")].Enable = false;
            }
            //當事件4、6、12
            if ((TempItemCommon[Common.GetDicKey(instrument, add_EventOutput1)].Value != 4) &&
                (TempItemCommon[Common.GetDicKey(instrument, add_EventOutput1)].Value != 6) &&
                (TempItemCommon[Common.GetDicKey(instrument, add_EventOutput1)].Value != 12)
                )
            {
                // The second key of each pair also needs a selector of 4, 6 or 12. All three
                // values lie inside 1..12, so this rule only narrows the one above. For example,
                // selector 7 keeps 0080H but hides 0081H.
                TempItemCommon[Common.GetDicKey(instrument, "0081H")].Enable = false;
            }
            if ((TempItemCommon[Common.GetDicKey(instrument, add_EventOutput2)].Value != 4) &&
                (TempItemCommon[Common.GetDicKey(instrument, add_EventOutput2)].Value != 6) &&
                (TempItemCommon[Common.GetDicKey(instrument, add_EventOutput2)].Value != 12)
                )
            {
                TempItemCommon[Common.GetDicKey(instrument, "0083H")].Enable = false;
            }
            if ((TempItemCommon[Common.GetDicKey(instrument, add_EventOutput3)].Value != 4) &&
                (TempItemCommon[Common.GetDicKey(instrument, add_EventOutput3)].Value != 6) &&
                (TempItemCommon[Common.GetDicKey(instrument, add_EventOutput3)].Value != 12)
                )
            {
                TempItemCommon[Common.GetDicKey(instrument, "0085H")].Enable = false;
            }
            // Besides 03EEH and 03EFH earlier, CT1 and CT2 also gate 0086H and 0087H here.
            if (OCK[instrument].Opchk.Ct1 == false)  //CT1#
            {
                TempItemCommon[Common.GetDicKey(instrument, "0086H")].Enable = false;
            }
            if (OCK[instrument].Opchk.Ct2 == false)  //CT2#
            {
                TempItemCommon[Common.GetDicKey(instrument, "0087H")].Enable = false;
            }
            // This rule always hides one of the two selections, chosen by IsDCInput: non-DC inputs
            // lose the decimal-point selection, and DC inputs lose the temperature-unit selection.
            if (OCK[instrument].Uds.IsDCInput == false)  //小數點位置(DC Input無)
            {
                TempItemCommon[Common.GetDicKey(instrument, add_DPSelection)].Enable = false;
            }
            else
            {
                TempItemCommon[Common.GetDicKey(instrument, add_TempUnitSelection)].Enable = false;
            }
            // These nine keys are hidden for instruments without OUT2. 003EH can also be hidden by
            // the event-input rule below; since both rules only clear the flag, their order does
            // not matter.
            if (OCK[instrument].Optype.Output2Type == OUTTYPE._No)   //OUT2只有繞性
            {
                TempItemCommon[Common.GetDicKey(instrument, "0036H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0037H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0038H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0039H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "003AH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "003BH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "003EH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0040H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0042H")].Enable = false;
            }
            //Event Input1~4之中有4內部設定溫度切換
            if ((!((OCK[instrument].Opchk.Ei1 != false) && (TempItemCommon[Common.GetDicKey(instrument, add_EventInput1)].Value == 4)) &&
                !((OCK[instrument].Opchk.Ei2 != false) && (TempItemCommon[Common.GetDicKey(instrument, add_EventInput2)].Value == 4)) &&
                !((OCK[instrument].Opchk.Ei3 != false) && (TempItemCommon[Common.GetDicKey(instrument, add_EventInput3)].Value == 4)) &&
                !((OCK[instrument].Opchk.Ei4 != false) && (TempItemCommon[Common.GetDicKey(instrument, add_EventInput4)].Value == 4))))
            {
                // 003DH stays enabled only if at least one fitted event input has selector value
                // 4. An input whose Opchk flag is false is ignored even when its stored value is
                // 4.
                TempItemCommon[Common.GetDicKey(instrument, "003DH")].Enable = false;
            }

            //Event Input1~4之中有5內部定點輸出切換
            if ((!((OCK[instrument].Opchk.Ei1 != false) && (TempItemCommon[Common.GetDicKey(instrument, add_EventInput1)].Value == 5)) &&
                !((OCK[instrument].Opchk.Ei2 != false) && (TempItemCommon[Common.GetDicKey(instrument, add_EventInput2)].Value == 5)) &&
                !((OCK[instrument].Opchk.Ei3 != false) && (TempItemCommon[Common.GetDicKey(instrument, add_EventInput3)].Value == 5)) &&
                !((OCK[instrument].Opchk.Ei4 != false) && (TempItemCommon[Common.GetDicKey(instrument, add_EventInput4)].Value == 5))))
            {
                // Same test as for 003DH, but with selector value 5, for 003EH.
                TempItemCommon[Common.GetDicKey(instrument, "003EH")].Enable = false;
            }
            // Each of 00A0H–00A3H follows only the fitted flag of its event input, whatever the
            // input's value.
            if (OCK[instrument].Opchk.Ei1 == false)  //數位輸入#
            {
                TempItemCommon[Common.GetDicKey(instrument, "00A0H")].Enable = false;
            }
            if (OCK[instrument].Opchk.Ei2 == false)  //2數位輸入#
            {
                TempItemCommon[Common.GetDicKey(instrument, "00A1H")].Enable = false;
            }
            if (OCK[instrument].Opchk.Ei3 == false)  //3數位輸入#
            {
                TempItemCommon[Common.GetDicKey(instrument, "00A2H")].Enable = false;
            }
            if (OCK[instrument].Opchk.Ei4 == false)  //4數位輸入#
            {
                TempItemCommon[Common.GetDicKey(instrument, "00A3H")].Enable = false;
            }
            //Event Output#
            if (OCK[instrument].Opchk.Ev2 == false)  //事件輸出2#
            {
                // Without event output 2, its whole block 0059H–0061H is hidden. The value tests
                // further down still read 0059H, but they only clear flags in the same block, so
                // the block stays hidden; event output 3 and 0062H–006AH behave the same way.
                TempItemCommon[Common.GetDicKey(instrument, "0059H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "005AH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "005BH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "005CH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "005DH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "005EH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "005FH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0060H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0061H")].Enable = false;
            }
            if (OCK[instrument].Opchk.Ev3 == false)  //事件輸出3#
            {
                TempItemCommon[Common.GetDicKey(instrument, "0062H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0063H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0064H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0065H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0066H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0067H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0068H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0069H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "006AH")].Enable = false;
            }
            // The selector at the start of each block sets three tiers: 1..12 keeps the next three
            // keys, 1..14 keeps the two after them, and exactly 15 keeps the last three. For
            // example, selector 13 hides 0051H–0053H and 0056H–0058H but keeps 0054H and 0055H.
            // Selector 15 keeps only 0056H–0058H, and selector 5 keeps 0051H–0055H.
            if ((TempItemCommon[Common.GetDicKey(instrument, "0050H")].Value < 1) || (TempItemCommon[Common.GetDicKey(instrument, "0050H")].Value > 12)) //事件輸出1#
            {
                TempItemCommon[Common.GetDicKey(instrument, "0051H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0052H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0053H")].Enable = false;
            }
            if ((TempItemCommon[Common.GetDicKey(instrument, "0059H")].Value < 1) || (TempItemCommon[Common.GetDicKey(instrument, "0059H")].Value > 12)) //事件輸出2#
            {
                TempItemCommon[Common.GetDicKey(instrument, "005AH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "005BH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "005CH")].Enable = false;
            }
            if ((TempItemCommon[Common.GetDicKey(instrument, "0062H")].Value < 1) || (TempItemCommon[Common.GetDicKey(instrument, "0062H")].Value > 12)) //事件輸出3#
            {
                TempItemCommon[Common.GetDicKey(instrument, "0063H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0064H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0065H")].Enable = false;
            }
            if ((TempItemCommon[Common.GetDicKey(instrument, "0050H")].Value < 1) || (TempItemCommon[Common.GetDicKey(instrument, "0050H")].Value > 14)) //事件輸出1#
            {
                TempItemCommon[Common.GetDicKey(instrument, "0054H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0055H")].Enable = false;
            }
            if ((TempItemCommon[Common.GetDicKey(instrument, "0059H")].Value < 1) || (TempItemCommon[Common.GetDicKey(instrument, "0059H")].Value > 14)) //事件輸出2#
            {
                TempItemCommon[Common.GetDicKey(instrument, "005DH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "005EH")].Enable = false;
            }
            if ((TempItemCommon[Common.GetDicKey(instrument, "0062H")].Value < 1) || (TempItemCommon[Common.GetDicKey(instrument, "0062H")].Value > 14)) //事件輸出3#
            {
                TempItemCommon[Common.GetDicKey(instrument, "0066H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0067H")].Enable = false;
            }
            if (TempItemCommon[Common.GetDicKey(instrument, "0050H")].Value != 15) //事件輸出1#         
            {
                TempItemCommon[Common.GetDicKey(instrument, "0056H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0057H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0058H")].Enable = false;
            }
            if (TempItemCommon[Common.GetDicKey(instrument, "0059H")].Value != 15) //事件輸出2#    
            {
                TempItemCommon[Common.GetDicKey(instrument, "005FH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0060H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0061H")].Enable = false;
            }
            if (TempItemCommon[Common.GetDicKey(instrument, "0062H")].Value != 15) //事件輸出3#      
            {
                TempItemCommon[Common.GetDicKey(instrument, "0068H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "0069H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "006AH")].Enable = false;
            }
            // Without RS-485, all seven communication keys are hidden. With it, 00CEH is hidden
            // only when F000H holds a nonzero value.
            if (OCK[instrument].Opchk.Rs_485 == false)  //RS-485通訊功能
            {
                TempItemCommon[Common.GetDicKey(instrument, "F000H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "F001H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "F002H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "F003H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "F004H")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00CDH")].Enable = false;
                TempItemCommon[Common.GetDicKey(instrument, "00CEH")].Enable = false;
            }
            else
            {
                if (TempItemCommon[Common.GetDicKey(instrument, "F000H")].Value != 0)  //ST[00][08]
                {
                    TempItemCommon[Common.GetDicKey(instrument, "00CEH")].Enable = false;
                }
            }
            // The transmit-output and external-control flags gate their key groups without looking
            // at any values.
            if (OCK[instrument].Opchk.Transmit_output == false)  //傳送輸出
            {
                TempItemCommon[Common.GetDicKey(instrument, "00A8H")].Enable = false;  //OX
                TempItemCommon[Common.GetDicKey(instrument, "00A9H")].Enable = false;  //OY
                TempItemCommon[Common.GetDicKey(instrument, "00AAH")].Enable = false;  //OZ
            }
            if (OCK[instrument].Opchk.Ext_cont == false)  //外接電流，電位設定
            {
                TempItemCommon[Common.GetDicKey(instrument, "00ACH")].Enable = false;  //OX1
                TempItemCommon[Common.GetDicKey(instrument, "00ADH")].Enable = false;  //OX2
                TempItemCommon[Common.GetDicKey(instrument, "00AEH")].Enable = false;  //OY1
                TempItemCommon[Common.GetDicKey(instrument, "00AFH")].Enable = false;  //OY2
            }
            // Program mode 0 also hides 0091H–0095H, in line with the earlier program-mode rules.
            if (TempItemCommon[Common.GetDicKey(instrument, add_programMode)].Value == 0)
            {
                TempItemCommon[Common.GetDicKey(instrument, "0091H")].Enable = false;  //AH1
                TempItemCommon[Common.GetDicKey(instrument, "0092H")].Enable = false;  //AL1  
                TempItemCommon[Common.GetDicKey(instrument, "0093H")].Enable = false;  //AH2  
                TempItemCommon[Common.GetDicKey(instrument, "0094H")].Enable = false;  //AL2   
                TempItemCommon[Common.GetDicKey(instrument, "0095H")].Enable = false;  //ABH3  
            }
            // 00E2H is the last key hidden for an instrument without OUT2.
            if (OCK[instrument].Optype.Output2Type == OUTTYPE._No)    //OUT2不為繼電器
            {
                TempItemCommon[Common.GetDicKey(instrument, "00E2H")].Enable = false;  //OY <0010H>
            }
            // Copies back only the Enable flags, so this method changes no values, ranges or item
            // lists in ItemCommon. The ContainsKey check skips any key absent from ItemCommon,
            // although every key here was copied from it.
            foreach (var key in TempItemCommon.Keys)
            {
                if (ItemCommon.ContainsKey(key))
                {
                    ItemCommon[key].Enable = TempItemCommon[key].Enable;
                }
            }
        }
        /// <summary>
        /// Sets the Enable flag of 0098H and 009AH from the currently selected AT block. Unlike the
        /// rules in GetEnable, it sets the flags to true as well as false, so its verdict replaces
        /// whatever they held before. It writes only to the dictionary passed in, so with
        /// GetEnable's scratch copy, ItemCommon is untouched until the write-back.
        /// </summary>
        public void GetATEnableSub(ushort instrument, Dictionary<string, ItemCommonInfo> tempItemCommon)
        {
            //目前AT地址

            int regA = Convert.ToInt32("1120", 16);
            // The table at 1003H holds one AT selector every 4 keys, while the AT blocks from
            // 1120H are 8 keys apart, as in GetEnable.
            int regB = Convert.ToInt32("1003", 16);
            var l_w02 = 0L;
            var l_w01 = 0L;
           
            // In program mode 0, the value of 03F1H is itself the AT block number, with 0 read as
            // block 1. Otherwise 03F2H (0 read as 1) picks an entry of the 1003H table, and that
            // entry's value is the block number. For example, 03F2H = 2 reads key 1007H (0x1003 +
            // 4); if that key holds 3, the block starts at 1130H (0x1120 + 16).
            if (tempItemCommon[Common.GetDicKey(instrument, add_programMode)].Value == 0)
            {
                l_w02 = tempItemCommon[Common.GetDicKey(instrument, "03F1H")].Value;
                if (l_w02 == 0)
                {
                    l_w02 = 1;   
                }
                l_w01 = l_w02;
            }
                
            else
            {
                l_w02 = tempItemCommon[Common.GetDicKey(instrument, "03F2H")].Value;   
                if (l_w02 == 0)
                {
                    l_w02 = 1;
                }
                l_w01 = tempItemCommon[Common.GetDicKey(instrument, $"{regB + ((l_w02 - 1) * 4):X}H")].Value;    //AT選擇#
            }
                   

            // Reads offsets 0, 1 and 2 of the chosen block; a zero in any of them disables both
            // entries below.
            var l_w1 = tempItemCommon[Common.GetDicKey(instrument, $"{regA + ((l_w01 - 1) * 8):X}H")].Value;    //AT #.單元
            var l_w2 = tempItemCommon[Common.GetDicKey(instrument, $"{regA + 1 + ((l_w01 - 1) * 8):X}H")].Value;    //AT #.週期
            var l_w3 = tempItemCommon[Common.GetDicKey(instrument, $"{regA + 2 + ((l_w01 - 1) * 8):X}H")].Value;    //AT #.控制輸出

            // 0098H is hidden when offline, when 00D1H holds 1, when program mode is 1 and 00D3H
            // holds 0, or when any of the three block values is zero. In every other case it is
            // explicitly enabled. Program mode values other than 0 and 1 never meet the third
            // condition.
            if ((ControlDisplay.OnlineStat == OnlineStatus._Offline) ||
                (tempItemCommon[Common.GetDicKey(instrument, "00D1H")].Value == 1) ||                //AT執行
                ((tempItemCommon[Common.GetDicKey(instrument, add_programMode)].Value == 1) && (tempItemCommon[Common.GetDicKey(instrument, "00D3H")].Value == 0)) ||               //設備模式
                ((l_w1 == 0) || (l_w2 == 0) || (l_w3 == 0)))  //內建AT計算#
            {
                tempItemCommon[Common.GetDicKey(instrument, "0098H")].Enable = false;
            }
            else
            {
                tempItemCommon[Common.GetDicKey(instrument, "0098H")].Enable = true;
            }
            // 009AH ignores online state and the 00D1H and 00D3H values. It is hidden for DC
            // inputs or when any of the three block values is zero, and enabled otherwise.
            if ((OCK[instrument].Uds.IsDCInput) ||                      //小數點位置(DC Input無)
                (l_w1 == 0) || (l_w2 == 0) || (l_w3 == 0))                     //AT#.單元,AT#.週期,AT#.控制輸出
            {
                tempItemCommon[Common.GetDicKey(instrument, "009AH")].Enable = false;
            }
            else
            {
                tempItemCommon[Common.GetDicKey(instrument, "009AH")].Enable = true;
            }
        }

        /// <summary>
        /// Rebuilds the Itemlist of two entries of the instrument from string resources. One is the
        /// event output 2 entry, whose range is also reset from GetRange; the other is the input
        /// entry, whose list depends on the temperature unit. Enable flags are not touched.
        /// </summary>
        public void GetItemlist(ushort instrument)
        {
            //EventOutput2_Itemlist
            string l_sCmd = Common.GetDicKey(instrument, add_EventOutput2);
            // The list length comes from MaxValue before the range is replaced below, so it
            // reflects the previous maximum. A MaxValue of 5 yields six names ending _00 to _05,
            // even if GetRange then returns a different upper bound.
            int iMaxValue = (int)ItemCommon[l_sCmd].MaxValue;
            List<string> l_sItemlist = new();

            for (int i = 0; i <= iMaxValue; i++)
            {

                //EventOutput2_Itemlist_01
                var name = $"Itemlist_{add_EventOutput2}_{i:D2}";
              
                // ResourceManager.GetString returns null for a name with no resource. That null is
                // added as is, so each list position still matches its index i.
                var value = Properties.Resources.ResourceManager.GetString($"{name}");
                l_sItemlist.Add(value);
            }
            // GetRange is called once for each bound, and the result's Lower and Upper become the
            // entry's range after the list is built.
            ItemCommon[l_sCmd].MinValue = GetRange(instrument, add_EventOutput2).Lower;
            ItemCommon[l_sCmd].MaxValue = GetRange(instrument, add_EventOutput2).Upper;
            ItemCommon[l_sCmd].Itemlist = l_sItemlist;
            ///////////////////////////////////////////////////
            var l_sinput_item = Common.GetDicKey(instrument, add_Input);
            int iinput_Max = (int)ItemCommon[l_sinput_item].MaxValue;
            // A temperature-unit value of 0 selects the plain resource names. Any other value
            // inserts 'F' after the address; for example, for i = 3 the name ends 'F_03' instead
            // of '_03'.
            bool btemp = ItemCommon[Common.GetDicKey(instrument, add_TempUnitSelection)].Value == 0 ? true : false;
            List<string> input_Item = new();
            // These resource names use the entry's stored Address, whereas the event output list
            // above uses the add_EventOutput2 constant.
            var input_ItemCommon_add = ItemCommon[l_sinput_item].Address;
            for (int i = 0; i <= iinput_Max; i++)
            {
              

                //Itemlist_00_00
                var name = btemp ? $"Itemlist_{input_ItemCommon_add}_{i:D2}" : $"Itemlist_{input_ItemCommon_add}F_{i:D2}"
;              
                var value = Properties.Resources.ResourceManager.GetString($"{name}");
                input_Item.Add(value);
            }
            ItemCommon[l_sinput_item].Itemlist = input_Item;
        }
        /// <summary>
        /// Returns a default for one parameter of the instrument. The base entry supplies a
        /// DefaultDataCheck code: 0 returns the stored DefaultValue, 1 to 18 compute the default
        /// from input type, units, output types, transmission type or PID type, and any other code
        /// returns 0.
        /// </summary>
        public long GetDefaultValue(ushort instrument, string address)
        {
            var l_wDFT = 0L;
            string name = Common.GetDicKey(instrument, address);
            // The base table is keyed by the item's Product rather than by instrument, so all
            // instruments of one product share the same DefaultDataCheck and DefaultValue.
            var ganAdd = Common.GetBaseDicKey(ItemCommon[name].Product, address);
            var presedit = ItemCommonBase[ganAdd].DefaultDataCheck;
            name = Common.GetDicKey(instrument, add_Input);
            var l_w050 = (ushort)ItemCommon[name].Value;    //Input種類
            name = Common.GetDicKey(instrument, add_TempUnitSelection);
            var l_u1416 = (ushort)ItemCommon[name].Value;    //輸入刻度單位
            // Input types 16 to 23 form a separate group that never reads the sensor tables below.
            var l_b050_Ex = ((l_w050 >= 16) && ((l_w050 <= 23))) ? true : false;
            //02 ES,TS
            switch (presedit)
            {
                case 0:
                    l_wDFT = ItemCommonBase[ganAdd].DefaultValue;
                    break;
                // Codes 1 and 2 read the sensor table for the current unit at index input type * 4
                // + 1 and input type * 4 + 0 respectively. For example, input type 3 with unit 0
                // reads inpSens_C[13] for code 1 and inpSens_C[12] for code 2. For inputs 16..23,
                // code 1 gives 10000 and code 2 leaves the result at 0.
                case 1:
                    if (l_b050_Ex == false)
                    {
                        if (l_u1416 == 0)
                        {
                            l_wDFT = inpSens_C[l_w050 * 4 + 1];
                        }
                        else
                        {
                            l_wDFT = inpSens_F[l_w050 * 4 + 1];
                        }
                        // This early return gives the same result as leaving the switch, since
                        // nothing after the switch changes l_wDFT.
                        return l_wDFT;
                    }
                    else
                    {
                        l_wDFT = 10000;
                    }
                    break;
                case 2:
                    if (l_b050_Ex == false)
                    {
                        if (l_u1416 == 0)
                        {
                            l_wDFT = inpSens_C[l_w050 * 4 + 0];
                        }
                        else
                        {
                            l_wDFT = inpSens_F[l_w050 * 4 + 0];
                        }
                        return l_wDFT;
                    }
                    break;
                case 3://輸出1選擇
                    // Codes 3 and 4 give 300 for a relay and 30 for any other output type, for
                    // OUT1 and OUT2 respectively.
                    if (OCK[instrument].Optype.Output1Type != OUTTYPE._Relay)
                    {
                        l_wDFT = 30;
                    }
                    else
                    {
                        l_wDFT = 300;
                    }
                    break;
                case 4://輸出2選擇
                    if (OCK[instrument].Optype.Output2Type != OUTTYPE._Relay)
                    {
                        l_wDFT = 30;
                    }
                    else
                    {
                        l_wDFT = 300;
                    }
                    break;
                // Codes 5 and 6 give a fixed 1000 and 0 when the transmission type is 2. Otherwise
                // the upper or lower bound comes from Uds: the Rate pair for non-DC inputs and the
                // Scale pair for DC inputs.
                case 5: 
                    name = Common.GetDicKey(instrument, add_TransmissionType);
                    if ((ushort)ItemCommon[name].Value == 2)
                    {
                        l_wDFT = 1000;
                    }
                    else
                    {
                        if (OCK[instrument].Uds.IsDCInput == false)
                        {
                            l_wDFT = OCK[instrument].Uds.UpRate;
                        }
                        else
                        {
                            l_wDFT = OCK[instrument].Uds.UpScale;
                        }
                    }
                    break;
                case 6:
                    name = Common.GetDicKey(instrument, add_TransmissionType);
                    if ((ushort)ItemCommon[name].Value == 2)
                    {
                        l_wDFT = 0;
                    }
                    else
                    {
                        if (OCK[instrument].Uds.IsDCInput == false)
                        {
                            l_wDFT = OCK[instrument].Uds.DnRate;
                        }
                        else
                        {
                            l_wDFT = OCK[instrument].Uds.DnScale;
                        }
                    }
                    break;

                    //比例帶計算***********************************
                case 7:
                    // Code 7 gives 20 (unit _C) or 36 (other unit) when DecimalPoint is _xxxx, and
                    // 200 or 360 otherwise. DC inputs get no assignment here and so return 0.
                    name = Common.GetDicKey(instrument, add_TempUnitSelection);
                    if (ItemCommon[Common.GetDicKey(instrument, add_TempUnitSelection)].Value == Temp_Unit._C)
                    {
                        if (OCK[instrument].Uds.IsDCInput == false)
                        {

                            if (OCK[instrument].Uds.DecimalPoint == DecimalPoint._xxxx)
                            {
                                l_wDFT = 20;
                            }
                            else
                            {
                                l_wDFT = 200;
                            }
                        }
                    }
                    else
                    {
                        if (OCK[instrument].Uds.IsDCInput == false)
                        {
                            if (OCK[instrument].Uds.DecimalPoint == DecimalPoint._xxxx)
                            {
                                l_wDFT = 36;
                            }
                            else
                            {
                                l_wDFT = 360;
                            }
                        }
                    }
                    break;
                // Code 8 uses the same unit and decimal-point split with 10/100 and 18/180, but DC
                // inputs get 25 instead of 0.
                case 8:
                    if (OCK[instrument].Uds.IsDCInput == false)
                    {
                        if (ItemCommon[Common.GetDicKey(instrument, add_TempUnitSelection)].Value == Temp_Unit._C)
                        {
                            if (OCK[instrument].Uds.DecimalPoint == DecimalPoint._xxxx)
                            {
                                l_wDFT = 10;
                            }
                            else
                            {
                                l_wDFT = 100;
                            }
                        }
                        else
                        {
                            if (OCK[instrument].Uds.DecimalPoint == DecimalPoint._xxxx)
                            {
                                l_wDFT = 18;
                            }
                            else
                            {
                                l_wDFT = 180;
                            }
                        }
                    }
                    else
                    {
                        l_wDFT = 25;
                    }
                    break;
                // Code 9 ignores the decimal point. It gives 18 for a non-DC input whose unit is
                // not _C, and 10 in every other case.
                case 9:
                    if (OCK[instrument].Uds.IsDCInput == false)
                    {
                        if (ItemCommon[Common.GetDicKey(instrument, add_TempUnitSelection)].Value == Temp_Unit._C)
                        {
                            l_wDFT = 10;
                        }
                        else
                        {
                            l_wDFT = 18;
                        }
                    }
                    else
                    {
                        l_wDFT = 10;
                    }
                    break;
                // Codes 10 to 13 depend only on the PID type value. Code 10 gives 40 for type 0
                // and 100 otherwise, and code 11 gives 135 for type 0 and 100 otherwise. Code 12
                // gives 100 only for type 3, and code 13 gives 0 only for type 2.
                case 10:
                    if (ItemCommon[Common.GetDicKey(instrument, add_ControlPIDType)].Value == 0)
                    {
                        l_wDFT = 40;
                    }
                    else
                    {
                        l_wDFT = 100;
                    }
                    break;
                case 11:
                    if (ItemCommon[Common.GetDicKey(instrument, add_ControlPIDType)].Value == 0)
                    {
                        l_wDFT = 135;
                    }
                    else
                    {
                        l_wDFT = 100;
                    }
                    break;
                case 12:
                    if (ItemCommon[Common.GetDicKey(instrument, add_ControlPIDType)].Value == 3)
                    {
                        l_wDFT = 100;
                    }
                    else
                    {
                        l_wDFT = 0;
                    }
                    break;
                case 13:
                    if (ItemCommon[Common.GetDicKey(instrument, add_ControlPIDType)].Value == 2)
                    {
                        l_wDFT = 0;
                    }
                    else
                    {
                        l_wDFT = 100;
                    }
                    break;
                // Code 14 gives 0 for PID type 3. Otherwise it gives 50 when the ID decimal
                // selection is 0 and 500 for any other value, the same tenfold split that code 15
                // applies to 200 and 2000.
                case 14:
                    if (ItemCommon[Common.GetDicKey(instrument, add_ControlPIDType)].Value == 3)
                    {
                        l_wDFT = 0;
                    }
                    else
                    {
                        if (ItemCommon[Common.GetDicKey(instrument, add_IDDPSelection)].Value == 0)
                        {
                            l_wDFT = 50;
                        }
                        else
                        {
                            l_wDFT = 500;
                        }
                    }
                    break;
                case 15:
                    if (ItemCommon[Common.GetDicKey(instrument, add_IDDPSelection)].Value == 0)
                    {
                        l_wDFT = 200;
                    }
                    else
                    {
                        l_wDFT = 2000;
                    }
                    break;
                //輸出Low設定**********************
                case 16://輸出1選擇
                    // Codes 16 and 17 read the stored output-type values, not the OCK output types
                    // used by codes 3 and 4. They give 1000 when the value is 0 and 1050
                    // otherwise.
                    if (ItemCommon[Common.GetDicKey(instrument, add_Out1Type)].Value == 0)
                    {
                        l_wDFT = 1000;
                    }
                    else
                    {
                        l_wDFT = 1050;
                    }
                    break;
                case 17://輸出2選擇
                    if (ItemCommon[Common.GetDicKey(instrument, add_Out2Type)].Value == 0)
                    {
                        l_wDFT = 1000;
                    }
                    else
                    {
                        l_wDFT = 1050;
                    }
                    break;
                case 18:
                    name = Common.GetDicKey(instrument, add_TempUnitSelection);
                    // Code 18 gives 5 for DC inputs and for unit _C, and 9 only for a non-DC input
                    // with another unit.
                    if (OCK[instrument].Uds.IsDCInput == true)
                    {
                        l_wDFT = 5;
                    }
                    else
                    {
                        if (ItemCommon[Common.GetDicKey(instrument, add_TempUnitSelection)].Value == Temp_Unit._C)
                        {
                            l_wDFT = 5;
                        }
                        else
                        {
                            l_wDFT = 9;
                        }
                    }
                    break;

                // Any DefaultDataCheck code outside 0..18 leaves the result at its initial 0.
                default:
                    break;
            }
            return l_wDFT;
        }

    }
}
