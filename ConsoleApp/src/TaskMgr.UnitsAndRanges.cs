/*
 * Works out each instrument's input range, display limits, units and decimal places, and answers
 * unit, digit and range queries for single parameter addresses. ParaCheck reads the input type,
 * temperature unit selection and scale settings from ItemCommon. It combines them with the inpSens
 * tables and caches the results in OCK[instrument].Uds. GetUnit, GetDigit and GetRange look up a
 * check code for each address in ItemCommonBase, keyed by the instrument's product and the
 * address, and many of their branches read the cached Uds values. ParaCheck therefore has to run
 * for an instrument after its input settings change, or the other methods answer from outdated Uds
 * values.
 */
using System;
using System.Windows;

namespace ConsoleApp;

public partial class TaskMgr
{
    /// <summary>
    /// Recomputes the cached input description in OCK[instrument].Uds from the instrument's current
    /// settings. Every lookup and calculation happens before the first write to OCK. A failing
    /// lookup, such as a missing key or a sensor code past the end of a table, leaves Uds unchanged
    /// and is shown in a message box rather than thrown to the caller.
    /// </summary>
    public void ParaCheck(ushort instrument)
    {

        try
        {
            string strkey = string.Empty;

            // Unit strings chosen near the end: str002 for the ºC selection, str003 for ºF.
            string str002 = Properties.Resources.tani001;
            string str003 = Properties.Resources.tani002;

            long sensLow = 0;
            long sensHigh = 0;
            long inScalUp = 0;
            long inScalLow = 0;
            long showHigh;
            long showLow;
            ushort digit = 0;

            bool dcInput = false;
            ushort uSensor;
            ushort uTemperUnit;

            // The sensor code and the temperature unit selection drive everything below. A
            // uTemperUnit of 0 is treated as ºC and any other value as ºF.
            strkey = Common.GetDicKey(instrument, add_Input);
            uSensor = (ushort)ItemCommon[strkey].Value;

            strkey = Common.GetDicKey(instrument, add_TempUnitSelection);
            uTemperUnit = (ushort)ItemCommon[strkey].Value;

            // Codes 16 through 23 (0x10–0x17) count as DC input. The same range selects the
            // scaled-display branch of the switch further down.
            dcInput = (uSensor >= 16 && uSensor <= 23);

            strkey = Common.GetDicKey(instrument, add_UpScale);
            inScalUp = ItemCommon[strkey].Value;

            strkey = Common.GetDicKey(instrument, add_DnScale);
            inScalLow = ItemCommon[strkey].Value;

            // Thermal inputs read their measuring range from the ºC or ºF table. Each sensor code
            // owns four consecutive entries, and the first two are the low and high limits; e.g.
            // code 3 reads entries 12 and 13. DC inputs share a single low/high pair.
            if (dcInput != true)
            {
                if (uTemperUnit == 0)
                {
                    // ºC
                    sensLow = inpSens_C![uSensor * 4];
                    sensHigh = inpSens_C![uSensor * 4 + 1];
                }
                else
                {
                    // ºF
                    sensLow = inpSens_F![uSensor * 4];
                    sensHigh = inpSens_F![uSensor * 4 + 1];
                }
            }
            else
            {
                sensLow = inpSens_DC![0];
                sensHigh = inpSens_DC![1];
            }

            // Chooses the display limits (showLow/showHigh) and the number of decimal places.
            switch (uSensor)
            {
                case 0x01:
                case 0x02:
                case 0x04:
                case 0x09:
                case 0x0D:
                case 0x0F:
                    // These sensor codes get one decimal place. The display floor sits 1% of the
                    // span below the low limit, using integer division. The ceiling sits a fixed
                    // 500 (ºC) or 900 (ºF) counts above the high limit; e.g. low 0 and high 4000
                    // in ºC give -40 and 4500.
                    digit = 1;
                    {
                        showLow = sensLow - (sensHigh - sensLow) / 100;
                        if (uTemperUnit == 0)
                        {
                            // ºC
                            showHigh = sensHigh + 500;
                        }
                        else
                        {
                            // ºF
                            showHigh = sensHigh + 900;
                        }
                    }
                    break;
                default:
                    if (uSensor >= 0x10 && uSensor <= 0x17)
                    {
                        // DC inputs take their decimal places from the decimal point selection.
                        // They extend the scale by 10% at each end, kept within -19999..19999;
                        // e.g. a scale of 0..1000 gives -100..1100, and 0..19000 gives
                        // -1900..19999 after clamping.
                        strkey = Common.GetDicKey(instrument, add_DPSelection);
                        digit = (ushort)ItemCommon[strkey].Value;

                        {
                            showLow = Math.Clamp(inScalLow - (inScalUp - inScalLow) * 10 / 100, -19999, 19999);
                            showHigh = Math.Clamp(inScalUp + (inScalUp - inScalLow) * 10 / 100, -19999, 19999);
                        }
                    }
                    else
                    {
                        // The remaining thermal sensors show no decimals and widen the range by 50
                        // counts on each side for ºC, or 90 for ºF.
                        digit = 0;
                        if (uTemperUnit == 0)
                        {
                            // ºC
                            showLow = sensLow - 50;
                            showHigh = sensHigh + 50;
                        }
                        else
                        {
                            // ºF
                            showLow = sensLow - 90;
                            showHigh = sensHigh + 90;
                        }
                    }
                    break;
            }

            string unit;

            // DC inputs carry no unit text; thermal inputs use the ºC or ºF unit resource.
            if (dcInput == true)
            {
                unit = "";
            }
            else
            {
                if (uTemperUnit == 0)
                {
                    unit = str002;
                }
                else
                {
                    unit = str003;
                }
            }

            // Stores the results for the other methods. DnRate/UpRate hold the sensor limits,
            // DnShow/UpShow the display limits and DnScale/UpScale the raw scale settings. Digit
            // and DecimalPoint both receive the same computed digit count.
            OCK![instrument].Uds.Sensor = uSensor;
            OCK[instrument].Uds.DnRate = sensLow;
            OCK[instrument].Uds.UpRate = sensHigh;
            OCK[instrument].Uds.DnShow = showLow;
            OCK[instrument].Uds.UpShow = showHigh;
            OCK[instrument].Uds.DnRate = sensLow;
            OCK[instrument].Uds.UpRate = sensHigh;
            // InSpan is the width of the sensor range, e.g. -200..1372 gives 1572. For thermal
            // inputs it bounds several ranges in GetRange and GetEVTRange.
            OCK[instrument].Uds.InSpan = OCK[instrument].Uds.UpRate - OCK[instrument].Uds.DnRate;
            OCK[instrument].Uds.UpScale = inScalUp;
            OCK[instrument].Uds.DnScale = inScalLow;
            // InScaleSpan is the scale width clamped to ±19999, so a scale of -19999..19999 stores
            // 19999 rather than 39998. DC-input ranges use it in place of InSpan.
            OCK[instrument].Uds.InScaleSpan = Math.Clamp((OCK[instrument].Uds.UpScale - OCK[instrument].Uds.DnScale), -19999, 19999);
            OCK[instrument].Uds.Digit = digit;
            OCK[instrument].Uds.Unit = unit;
            OCK[instrument].Uds.IsDCInput = dcInput;
            OCK[instrument].Uds.DecimalPoint = digit; 
            OCK[instrument].Uds.TempUnitSelection = uTemperUnit;
        }
        catch (Exception ex)
        {
            // The caption is the current method's name, or null if reflection cannot supply one.
            MessageBox.Show(ex.Message, System.Reflection.MethodInfo.GetCurrentMethod()?.Name);
        }
    }


    /// <summary>
    /// Returns the unit text for a parameter address, chosen by the UnitCheck code stored in
    /// ItemCommonBase for that address and the instrument's product. Codes 100–105 derive the unit
    /// from cached Uds values or current settings. Codes 1–14 map straight to a numbered resource.
    /// Code 102, code 0 and any other unlisted code give an empty string.
    /// </summary>
    public string GetUnit(ushort instrument,string address)
    {
        string str = string.Empty;
        string str001 = Properties.Resources.tani001;
        string str002 = Properties.Resources.tani002;
        string str003 = Properties.Resources.tani005;
        string str004 = Properties.Resources.tani012;
        string str005 = Properties.Resources.tani013;
        string str006 = Properties.Resources.tani003;
        string str007 = Properties.Resources.tani004;
        string str008 = Properties.Resources.tani015;
        string str009 = Properties.Resources.tani016;
        string str010 = Properties.Resources.tani017;
        string str011 = Properties.Resources.tani018;

        // The instrument-specific key yields the item's product. The product plus the address then
        // form the key for the per-address metadata in ItemCommonBase.
        string strkey = Common.GetDicKey(instrument, address);
        string basekey = Common.GetBaseDicKey(ItemCommon[strkey].Product, address);

        ushort unitcheck = ItemCommonBase[basekey].UnitCheck;
        switch(unitcheck)
        {
            // 100 always uses the unit cached by ParaCheck. 101 does the same for thermal inputs
            // but returns the tani005 resource for DC inputs.
            case 100:
                str = OCK[instrument].Uds.Unit;
                break;
            case 101:
                if(OCK[instrument].Uds.IsDCInput == true)
                {
                    str = str003;
                }
                else
                {
                    str = OCK[instrument].Uds.Unit;
                }
                break;
            case 102:
                break;
            // 103 picks between two resources by the time unit selection: 0 versus any other
            // value.
            case 103:
                strkey = Common.GetDicKey(instrument, add_TimeUnitSelection);
                if (ItemCommon[strkey].Value == 0)
                {
                    str = str004;
                }
                else
                {
                    str = str005;
                }
                break;
            // 104 chooses among six resources. The SV rate fall time unit selection picks a group
            // of three, then DC input or the ºC/ºF selection picks within it. The temperature
            // selection is read from ItemCommon here, not from the value cached in Uds.
            case 104:
                strkey = Common.GetDicKey(instrument, add_SVRateFallTimeUnitSelection);
                if(ItemCommon[strkey].Value == 0)
                {
                    if(OCK[instrument].Uds.IsDCInput == true)
                    {
                        str = str008;
                    }
                    else
                    {
                        strkey = Common.GetDicKey(instrument, add_TempUnitSelection);
                        if(ItemCommon[strkey].Value == 0)
                        {
                            str = str006;
                        }
                        else
                        {
                            str = str007;
                        }
                    }
                }
                else
                {
                    if(OCK[instrument].Uds.IsDCInput == true)
                    {
                        str = str011;
                    }
                    else
                    {
                        strkey = Common.GetDicKey(instrument, add_TempUnitSelection);
                        if (ItemCommon[strkey].Value == 0)
                        {
                            str = str009;
                        }
                        else
                        {
                            str = str010;
                        }
                    }
                }
                break;
            // 105: transmission type 2 uses the tani005 resource; any other type uses the cached
            // input unit.
            case 105:
                strkey = Common.GetDicKey(instrument, add_TransmissionType);
                if(ItemCommon[strkey].Value != 2)
                {
                    str = OCK[instrument].Uds.Unit;
                }
                else
                {
                    str = str003;
                }
                break;
            default:
                {
                    // Codes 1 to 14 name a resource directly by a zero-padded number, e.g. 7 looks
                    // up "tani007".
                    if ((unitcheck >= 1) && (unitcheck <= 14))
                    {
                        str = Properties.Resources.ResourceManager.GetString("tani"+unitcheck.ToString("D3"));
                    }
                    else
                    {
                        str = "";
                    }
                }
                break;
        }

        return str;
    }


    /// <summary>
    /// Returns the decimal-place count for a parameter address from its DecimalPointCheck code.
    /// Codes 0–3 are the count itself, other listed codes derive it from cached Uds values or
    /// current settings, and unknown codes give 0. GetRange uses this for the Digit of every range
    /// it builds itself.
    /// </summary>
    public ushort GetDigit(ushort instrument, string address)
    {
        ushort Digit = 0;
        string strkey = Common.GetDicKey(instrument, address);
        string basekey = Common.GetBaseDicKey(ItemCommon[strkey].Product, address);

        ushort decimalpointcheck = ItemCommonBase[basekey].DecimalPointCheck;
        switch (decimalpointcheck)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                Digit = decimalpointcheck;
                break;
            case 4:
                Digit = OCK[instrument].Uds.Digit;
                break;
            // 5: DC inputs end up with one decimal place; thermal inputs use the digit count
            // cached by ParaCheck.
            case 5:
                if(OCK[instrument].Uds.IsDCInput == true)
                {
                    strkey = Common.GetDicKey(instrument, add_PDPSelection);
                    Digit = (ushort)ItemCommon[strkey].Value;
                    Digit = 1;
                }
                else
                {
                    Digit = OCK[instrument].Uds.Digit;
                }
                break;
            // 6: the ID decimal point selection maps 0 to no decimals and any other value to one.
            case 6:
                strkey = Common.GetDicKey(instrument, add_IDDPSelection);
                if((ushort)ItemCommon[strkey].Value == 0)
                {
                    Digit = 0;
                }
                else
                {
                    Digit = 1;
                }
                break;
            // 7 and 8 give the same result: DC inputs use the cached digit count, and thermal
            // inputs get one decimal place.
            case 7:
                if(OCK[instrument].Uds.IsDCInput == true)
                {
                    Digit = OCK[instrument].Uds.Digit;
                }
                else
                {
                    Digit = 1;
                }
                break;
            case 8:
                if (OCK[instrument].Uds.IsDCInput == true)
                {
                    Digit = OCK[instrument].Uds.Digit;
                }
                else
                {
                    Digit = 1;
                }
                break;
            // 9: transmission type 2 fixes one decimal place; otherwise the cached DecimalPoint is
            // used, which ParaCheck sets equal to Digit.
            case 9:
                strkey = Common.GetDicKey(instrument, add_TransmissionType);
                if(ItemCommon[strkey].Value == 2)
                {
                    Digit = 1;
                }
                else
                {
                    Digit = OCK[instrument].Uds.DecimalPoint;
                }
                break;
            default:
                Digit = 0;
                break;
        }
        return Digit;
    }


    /// <summary>
    /// Builds the allowed upper and lower bounds and the decimal places for a parameter address
    /// from its RangCheck code. Bounds come from the fixed metadata, from other parameters' current
    /// values, from spans and limits cached in Uds, or from constants chosen by input type, unit
    /// and output or heater type. Codes with no branch, and the empty cases, leave both bounds at 0
    /// but still set Digit.
    /// </summary>
    public RANGE GetRange(ushort instrument, string address)
    {
        RANGE range = new RANGE();
        long upper = 0;
        long lower = 0;

        string strkey = Common.GetDicKey(instrument, address);
        string basekey = Common.GetBaseDicKey(ItemCommon[strkey].Product, address);

        ushort rangecheck = ItemCommonBase[basekey].RangCheck;
        switch (rangecheck)
        {
            // 0: the fixed minimum and maximum recorded in the address metadata.
            case 0:
                upper = ItemCommonBase[basekey].MaxValue;
                lower = ItemCommonBase[basekey].MinValue;
                break;
            // 1: the upper bound is the current OUT1 upper value. The lower bound is the OUT1
            // lower value when output 2 is absent, otherwise the negated OUT2 upper value; e.g. an
            // OUT2 upper of 1000 gives a lower bound of -1000.
            case 1:
                if(OCK[instrument].Optype.Output2Type == OUTTYPE._No)
                {
                    strkey = Common.GetDicKey(instrument, add_DnOUT1);
                    lower = ItemCommon[strkey].Value;
                }
                else
                {
                    strkey = Common.GetDicKey(instrument, add_UpOUT2);
                    lower = -ItemCommon[strkey].Value;
                }
                strkey = Common.GetDicKey(instrument, add_UpOUT1);
                upper = ItemCommon[strkey].Value;
                break;
            case 2:
                upper = OCK[instrument].Uds.UpScale;
                lower = OCK[instrument].Uds.DnScale;
                break;
            // 3 and 4: the ceiling is 10000 for DC input, or the input span for thermal input.
            // Code 3's floor is 0 only when the control PID type is 1 and 1 otherwise; code 4's
            // floor is always 0.
            case 3:
                if (OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = 10000;
                }
                else
                {
                    upper = OCK[instrument].Uds.InSpan;
                }
                strkey = Common.GetDicKey(instrument, add_ControlPIDType);
                if (ItemCommon[strkey].Value != 1)
                {
                    lower = 1;
                }
                else
                {
                    lower = 0;
                }
                break;
            case 4:
                if (OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = 10000;
                }
                else
                {
                    upper = OCK[instrument].Uds.InSpan;
                }
                lower = 0;
                break;
            // 5 and 6: the ceiling is 10000 when the ID decimal point selection is 0 and 19999
            // otherwise. Code 5's floor is 1 only for control PID type 2.
            case 5:
                strkey = Common.GetDicKey(instrument, add_IDDPSelection);
                if (ItemCommon[strkey].Value == 0)
                {
                    upper = 10000;
                }
                else
                {
                    upper = 19999;
                }
                strkey = Common.GetDicKey(instrument, add_ControlPIDType);
                if (ItemCommon[strkey].Value == 2)
                {
                    lower = 1;
                }
                else
                {
                    lower = 0;
                }
                break;
            case 6:
                strkey = Common.GetDicKey(instrument, add_IDDPSelection);
                if (ItemCommon[strkey].Value == 0)
                {
                    upper = 10000;
                }
                else
                {
                    upper = 19999;
                }
                lower = 0;
                break;
            // 7: floor 1 and ceiling 10000, raised to 18000 for thermal inputs in ºF.
            case 7:
                if (OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = 10000;
                }
                else
                {
                    if (OCK[instrument].Uds.TempUnitSelection == 0)     // ºC
                    {
                        upper = 10000;
                    }
                    else
                    {
                        upper = 18000;
                    }
                }
                lower = 1;
                break;
            // 8 and 9 pair up around OUT1. The upper-limit parameter runs from the current lower
            // value to 1000 or 1050, and the lower-limit parameter runs from 0 or -50 to the
            // current upper value. The wider limits apply unless output 1 is absent, SSR or open
            // collector.
            case 8:
                if ((OCK[instrument].Optype.Output1Type == OUTTYPE._No) ||
                    (OCK[instrument].Optype.Output1Type == OUTTYPE._SSR) ||
                    (OCK[instrument].Optype.Output1Type == OUTTYPE._OpenCollector))
                {
                    upper = 1000;
                }
                else
                {
                    upper = 1050;
                }
                strkey = Common.GetDicKey(instrument, add_DnOUT1);
                lower = ItemCommon[strkey].Value;
                break;
            case 9:
                if ((OCK[instrument].Optype.Output1Type == OUTTYPE._No) ||
                    (OCK[instrument].Optype.Output1Type == OUTTYPE._SSR) ||
                    (OCK[instrument].Optype.Output1Type == OUTTYPE._OpenCollector))
                {
                    lower = 0;
                }
                else
                {
                    lower = -50;
                }
                strkey = Common.GetDicKey(instrument, add_UpOUT1);
                upper = ItemCommon[strkey].Value;
                break;
            // Empty cases leave the range at 0..0.
            case 10:
                break;
            // 11–13 pass the selected event output's type to GetEVTRange and return its result
            // directly. Their Digit therefore comes from the cached Uds digit instead of GetDigit.
            case 11:
                strkey = Common.GetDicKey(instrument, add_EventOutput1);
                return GetEVTRange(instrument, ItemCommon[strkey].Value);
            case 12:
                strkey = Common.GetDicKey(instrument, add_EventOutput2);
                return GetEVTRange(instrument, ItemCommon[strkey].Value);
            case 13:
                strkey = Common.GetDicKey(instrument, add_EventOutput3);
                return GetEVTRange(instrument, ItemCommon[strkey].Value);
            case 14:
                break;
            // 15: 0..1500 for DC input. Thermal inputs use 150 (ºC) or 270 (ºF), ten times larger
            // when a decimal place is set.
            case 15:
                if (OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = 1500;
                }
                else
                {
                    if (OCK[instrument].Uds.TempUnitSelection == 0)// ºC
                    {
                        if (OCK[instrument].Uds.DecimalPoint == 0)
                        {
                            upper = 150;
                        }
                        else
                        {
                            upper = 1500;
                        }
                    }
                    else    // ºF
                    {
                        if (OCK[instrument].Uds.DecimalPoint == 0)
                        {
                            upper = 270;
                        }
                        else
                        {
                            upper = 2700;
                        }
                    }
                }
                lower = 0;
                break;
            // 16 and 24 give a symmetric range: ±1000, or ±1800 for thermal inputs in ºF.
            case 16:
                if(OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = 1000;
                    lower = -1000;
                }
                else
                {
                    if(OCK[instrument].Uds.TempUnitSelection == 0)      // ºC
                    {
                        upper = 1000;
                        lower = -1000;
                    }
                    else                                                //  ºF
                    {
                        upper = 1800;
                        lower = -1800;
                    }
                }
                break;
            // 17 and 18: 0..10000, or 0..18000 for thermal inputs in ºF.
            case 17:
            case 18:
                if(OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = 10000;
                }
                else
                {
                    if(OCK[instrument].Uds.TempUnitSelection == 0)
                    {
                        upper = 10000;
                    }
                    else
                    {
                        upper = 18000;
                    }
                }
                lower = 0;
                break;
            // 19 and 20 mix cached values. 19 runs from the scale low to the sensor high limit,
            // and 20 from the sensor low limit to the scale high.
            case 19:
                upper = OCK[instrument].Uds.UpRate;
                lower = OCK[instrument].Uds.DnScale;
                break;
            case 20:
                upper = OCK[instrument].Uds.UpScale;
                lower = OCK[instrument].Uds.DnRate;
                break;
            // 21: 0..50 (ºC) or 0..90 (ºF), ten times larger with a decimal place. Only the
            // temperature selection is checked here, not the input type.
            case 21:
                if(OCK[instrument].Uds.TempUnitSelection == 0)  // ºC
                {
                    if(OCK[instrument].Uds.DecimalPoint == 0)
                    {
                        upper = 50;
                    }
                    else
                    {
                        upper = 500;
                    }
                }
                else                                            // ºF
                {
                    if(OCK[instrument].Uds.DecimalPoint == 0)
                    {
                        upper = 90;
                    }
                    else
                    {
                        upper = 900;
                    }
                }
                lower = 0;
                break;
            case 22:
                break;
            case 23:
                break;
            case 24:
                if(OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = 1000;
                    lower = -1000;
                }
                else
                {
                    if(OCK[instrument].Uds.TempUnitSelection == 0)      // ºC
                    {
                        upper = 1000;
                        lower = -1000;
                    }
                    else                                                // ºF
                    {
                        upper = 1800;
                        lower = -1800;
                    }
                }
                break;
            // 25 and 26 mirror 8 and 9 for OUT2. Here only an absent or SSR output 2 keeps the
            // narrower 1000 and 0 limits.
            case 25:
                if ((OCK[instrument].Optype.Output2Type == OUTTYPE._No) ||
                    (OCK[instrument].Optype.Output2Type == OUTTYPE._SSR))
                {
                    upper = 1000;
                }
                else
                {
                    upper = 1050;
                }
                strkey = Common.GetDicKey(instrument, add_DnOUT2);
                lower = ItemCommon[strkey].Value;
                break;
            case 26:
                if ((OCK[instrument].Optype.Output2Type == OUTTYPE._No) ||
                    (OCK[instrument].Optype.Output2Type == OUTTYPE._SSR))
                {
                    lower = 0;
                }
                else
                {
                    lower = -50;
                }
                strkey = Common.GetDicKey(instrument, add_UpOUT2);
                upper = ItemCommon[strkey].Value;
                break;
            case 27:
                break;
            case 28:
                break;
            case 29:
                break;
            case 30:
                break;
            // 31 and 32 take both bounds from the current OUT1 or OUT2 upper and lower values.
            case 31:
                strkey = Common.GetDicKey(instrument, add_UpOUT1);
                upper = ItemCommon[strkey].Value;
                strkey = Common.GetDicKey(instrument, add_DnOUT1);
                lower = ItemCommon[strkey].Value;
                break;
            case 32:
                strkey = Common.GetDicKey(instrument, add_UpOUT2);
                upper = ItemCommon[strkey].Value;
                strkey = Common.GetDicKey(instrument, add_DnOUT2);
                lower = ItemCommon[strkey].Value;
                break;
            // 33 and 34: 0..200 for a 20A heater setting, 0..1000 for any other.
            case 33:
                if(OCK[instrument].Optype.Heater1Type == HEATERTYPE2._20A)
                {
                    upper = 200;
                }
                else
                {
                    upper = 1000;
                }
                lower = 0;
                break;
            case 34:
                if (OCK[instrument].Optype.Heater2Type == HEATERTYPE2._20A)
                {
                    upper = 200;
                }
                else
                {
                    upper = 1000;
                }
                lower = 0;
                break;
            // 35: 0..50, or 0..90 for thermal inputs in ºF.
            case 35:
                if (OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = 50;
                }
                else
                {
                    if (OCK[instrument].Uds.TempUnitSelection == 0)     // ºC
                    {
                        upper = 50;
                    }
                    else
                    {
                        upper = 90;
                    }
                }
                lower = 0;
                break;
            // 36 runs from the current transmission lower value up to the sensor high limit, or up
            // to 1050 when the transmission type is 2. 37 runs from the sensor low limit, or from
            // -50 for type 2, up to the current transmission upper value.
            case 36:
                strkey = Common.GetDicKey(instrument, add_TransmissionType);
                if(ItemCommon[strkey].Value != 2)
                {
                    upper = OCK[instrument].Uds.UpRate;
                    strkey = Common.GetDicKey(instrument, add_DnTransmission);
                    lower = ItemCommon[strkey].Value;
                }
                else
                {
                    upper = 1050;
                    strkey = Common.GetDicKey(instrument, add_DnTransmission);
                    lower = ItemCommon[strkey].Value;
                }
                break;
            case 37:
                strkey = Common.GetDicKey(instrument, add_TransmissionType);
                if(ItemCommon[strkey].Value != 2)
                {
                    strkey = Common.GetDicKey(instrument, add_UpTransmission);
                    upper = ItemCommon[strkey].Value;
                    lower = OCK[instrument].Uds.DnRate;
                }
                else
                {
                    strkey = Common.GetDicKey(instrument, add_UpTransmission);
                    upper = ItemCommon[strkey].Value;
                    lower = -50;
                }
                break;
            // 38 and 39 pair the ExRate values with the sensor limits in the same way, with no
            // type check.
            case 38:
                upper = OCK[instrument].Uds.UpRate;
                strkey = Common.GetDicKey(instrument, add_DnExRate);
                lower = ItemCommon[strkey].Value;
                break;
            case 39:
                strkey = Common.GetDicKey(instrument, add_UpExRate);
                upper = ItemCommon[strkey].Value;
                lower = OCK[instrument].Uds.DnRate;
                break;
            // 40: ±20% of the scale span for DC input, or of the input span otherwise. Integer
            // division truncates toward zero, so a span of 1003 gives 20060/100 = 200 and -200.
            case 40:
                if (OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = OCK[instrument].Uds.InScaleSpan * 20 / 100;
                    lower = -OCK[instrument].Uds.InScaleSpan * 20 / 100;
                }
                else
                {
                    upper = OCK[instrument].Uds.InSpan * 20 / 100;
                    lower = -OCK[instrument].Uds.InSpan * 20 / 100;
                }
                break;
            // 41: the display limits ParaCheck derived.
            case 41:
                upper = OCK[instrument].Uds.UpShow;
                lower = OCK[instrument].Uds.DnShow;
                break;
            // 42 and 43: 0..1000 when the output is absent, open collector or SSR, otherwise
            // -50..1050.
            case 42:
                if ((OCK[instrument].Optype.Output1Type == OUTTYPE._No) ||
                    (OCK[instrument].Optype.Output1Type == OUTTYPE._OpenCollector) ||
                    (OCK[instrument].Optype.Output1Type == OUTTYPE._SSR))
                {
                    upper = 1000;
                    lower = 0;
                }
                else
                {
                    upper = 1050;
                    lower = -50;
                }
                break;
            case 43:
                if ((OCK[instrument].Optype.Output2Type == OUTTYPE._No) ||
                    (OCK[instrument].Optype.Output2Type == OUTTYPE._OpenCollector) ||
                    (OCK[instrument].Optype.Output2Type == OUTTYPE._SSR))
                {
                    upper = 1000;
                    lower = 0;
                }
                else
                {
                    upper = 1050;
                    lower = -50;
                }
                break;
            // 44: 0..19 when option Ev3 is set, 0..21 otherwise.
            case 44:
                if(OCK[instrument].Opchk.Ev3 == true)
                {
                    upper = 19;
                    lower = 0;
                }
                else
                {
                    upper = 21;
                    lower = 0;
                }
                break;
            // 45: from 0 up to 20% of the scale or input span, computed as in case 40.
            case 45:
                if (OCK[instrument].Uds.IsDCInput == true)
                {
                    upper = OCK[instrument].Uds.InScaleSpan * 20 / 100;
                }
                else
                {
                    upper = OCK[instrument].Uds.InSpan * 20 / 100;
                }
                lower = 0;
                break;
        }
        // Digit is looked up separately for the same address, so the bounds and the decimal places
        // come from different check codes.
        range.Upper = upper;
        range.Lower = lower;
        range.Digit = GetDigit(instrument, address);
        return range;
    }


    /// <summary>
    /// Bounds for an event setting, chosen by event type. The cast to ulong sends negative types,
    /// as well as types above 12, to the fallback branch, and every type from 0 to 12 has a case.
    /// DC inputs use InScaleSpan and the scale limits where thermal inputs use InSpan and the
    /// sensor limits.
    /// </summary>
    private RANGE GetEVTRange(ushort instrument, long sEVTType)
    {
        RANGE range = new RANGE();
        long upper = 0;
        long lower = 0;

        long iEVTType = sEVTType; // EVT種類
        if ((ulong)iEVTType <= 12)
        {
            switch (iEVTType)
            {
                // Types 0, 1, 2, 9 and 10 allow plus or minus the span, e.g. a span of 1572 gives
                // -1572..1572.
                case 0x0000:
                case 0x0001:
                case 0x0002:
                case 0x0009:
                case 0x000a:
                    if (OCK![instrument].Uds.IsDCInput == true)
                    {
                        upper = OCK[instrument].Uds.InScaleSpan;
                        lower = -OCK[instrument].Uds.InScaleSpan;
                    }
                    else
                    {
                        upper = OCK[instrument].Uds.InSpan;
                        lower = -OCK[instrument].Uds.InSpan;
                    }
                    break;
                // Types 3–6, 11 and 12 allow 0 up to the span.
                case 0x0003:
                case 0x0004:
                case 0x0005:
                case 0x0006:
                case 0x000b:
                case 0x000c:
                    if (OCK[instrument].Uds.IsDCInput == true)
                    {
                        upper = OCK[instrument].Uds.InScaleSpan;
                        lower = 0;
                    }
                    else
                    {
                        upper = OCK[instrument].Uds.InSpan;
                        lower = 0;
                    }
                    break;
                // Types 7 and 8 use absolute limits: scale low/high for DC input, sensor low/high
                // otherwise.
                case 0x0007:
                case 0x0008:
                    if (OCK[instrument].Uds.IsDCInput == true)
                    {
                        upper = OCK[instrument].Uds.UpScale;
                        lower = OCK[instrument].Uds.DnScale;
                    }
                    else
                    {
                        upper = OCK[instrument].Uds.UpRate;
                        lower = OCK[instrument].Uds.DnRate;
                    }
                    break;
            }
        }
        else
        {
            // Out-of-range types fall back to plus or minus the span.
            if (OCK![instrument].Uds.IsDCInput == true)
            {
                upper = OCK[instrument].Uds.InScaleSpan;
                lower = -OCK[instrument].Uds.InScaleSpan;
            }
            else
            {
                upper = OCK[instrument].Uds.InSpan;
                lower = -OCK[instrument].Uds.InSpan;
            }
        }
        range.Upper = upper;
        range.Lower = lower;
        // Decimal places always come from the digit ParaCheck cached.
        range.Digit = OCK![instrument].Uds.Digit;
        return range;
    }
}
