/*
 * Copies an instrument's packed status flags into its status monitor, and maps a command address
 * string to the list type that handles it. GetStatus reads three already stored words from
 * ItemCommon, one each for the Flag1, Flag2 and Flag3 addresses under the instrument's key. It
 * loads each word into its own StateMgr and copies chosen bits, by index, into
 * OCK[instrument].StatusMon. GetEListType is a plain lookup that needs no prior call and uses no
 * device I/O. It compares the address against literals and add_ fields, and falls back to _OneKmk.
 */
using ConsoleApp.ViewModel;
using RJCP.IO.Ports;
using System.Windows.Threading;
using System.ComponentModel.Design.Serialization;

namespace ConsoleApp {
    public partial class TaskMgr {
        /// <summary>
        /// Sets StatusMon only from values already held in ItemCommon, so the three flag entries
        /// for this instrument must be stored before the call. Bits that no line below names are
        /// left out of StatusMon: bits 5–10 of Flag1, bits 5–6 of Flag2, and bits 3–7 and 13–15 of
        /// Flag3.
        /// </summary>
        public void GetStatus(ushort instrument) {
            // [Flag1]
            StateMgr stateMgr1 = new StateMgr();
            // Each flag word gets its own StateMgr, so bits from one word are never read through
            // another word's instance.
            StateMgr stateMgr2 = new StateMgr();
            StateMgr stateMgr3 = new StateMgr();

            // Holds the key of whichever flag is being read, and is reassigned before each of the
            // three lookups.
            string strDicKey;

            // The key joins the instrument number and the flag address, so the same flag on
            // different instruments is kept as separate entries.
            strDicKey = Common.GetDicKey(instrument, add_Flag1);
            // The stored Value is cast to int before its bits are read through BitData.
            stateMgr1.IntData = (int)ItemCommon[strDicKey].Value;

            // bit0 Out1出力
            OCK[instrument].StatusMon.Out1Output = stateMgr1.BitData[0];
            // bit1 Out2出力
            OCK[instrument].StatusMon.Out2Output = stateMgr1.BitData[1];
            // bit2 イベント1出力
            OCK[instrument].StatusMon.Ev1Output = stateMgr1.BitData[2];
            // bit3 イベント2出力
            OCK[instrument].StatusMon.Ev2Output = stateMgr1.BitData[3];
            // bit4 イベント3出力
            OCK[instrument].StatusMon.Ev3Output = stateMgr1.BitData[4];
            // bit11 ヒータ断線アラーム
            OCK[instrument].StatusMon.HeaterBurnoutAlarm = stateMgr1.BitData[11];
            // bit12 ループ断線アラーム
            OCK[instrument].StatusMon.LoopBreakAlarm = stateMgr1.BitData[12];
            // bit13 入力オーバアラーム
            OCK[instrument].StatusMon.InputOverAlarm = stateMgr1.BitData[13];
            // bit14 入力アンダーアラーム
            OCK[instrument].StatusMon.InputUnderAlarm = stateMgr1.BitData[14];
            // bit15 キー情報変化
            OCK[instrument].StatusMon.KeyChange = stateMgr1.BitData[15];

            // [Flag2]
            strDicKey = Common.GetDicKey(instrument, add_Flag2);
            // Flag2 carries run-state bits such as warm-up, the EI inputs, AT, auto/manual,
            // local/remote, RUN, WAIT and HOLD. The same BitData indexing as Flag1 applies.
            stateMgr2.IntData = (int)ItemCommon[strDicKey].Value;
            // bit0 ウォームアップ
            OCK[instrument].StatusMon.Warmup = stateMgr2.BitData[0];
            // bit1 EI1入力
            OCK[instrument].StatusMon.Ei1Input = stateMgr2.BitData[1];
            // bit2 EI2入力
            OCK[instrument].StatusMon.Ei2Input = stateMgr2.BitData[2];
            // bit3 EI3入力
            OCK[instrument].StatusMon.Ei3Input = stateMgr2.BitData[3];
            // bit4 EI4入力
            OCK[instrument].StatusMon.Ei4Input = stateMgr2.BitData[4];
            // bit7 制御状態
            OCK[instrument].StatusMon.ControlStatus = stateMgr2.BitData[7];
            // bit8 ATステータス値
            OCK[instrument].StatusMon.AtStatus = stateMgr2.BitData[8];
            // bit9 自動/手動制御状態値
            OCK[instrument].StatusMon.AutoManualControl = stateMgr2.BitData[9];
            // bit10 ローカル/リモート制御状態
            OCK[instrument].StatusMon.LocalRemote = stateMgr2.BitData[10];
            // bit11 制御モード切換状態
            OCK[instrument].StatusMon.ControlMode = stateMgr2.BitData[11];
            // bit12 RUNステータス値
            OCK[instrument].StatusMon.Run = stateMgr2.BitData[12];
            // bit13 WAITステータス値
            OCK[instrument].StatusMon.Wait = stateMgr2.BitData[13];
            // bit14 HOLDステータス値
            OCK[instrument].StatusMon.Hold = stateMgr2.BitData[14];
            // bit15 プログラム終了ステータス値
            OCK[instrument].StatusMon.Ptend = stateMgr2.BitData[15];

            // [Flag3]
            strDicKey = Common.GetDicKey(instrument, add_Flag3);
            // Flag3 holds the alarm outputs in its low bits and the scale and hardware error flags
            // from bit 8 up.
            stateMgr3.IntData = (int)ItemCommon[strDicKey].Value;
            // bit0 アラーム1出力
            OCK[instrument].StatusMon.Alarm1Status = stateMgr3.BitData[0];
            // bit1 アラーム2出力
            OCK[instrument].StatusMon.Alarm2Status = stateMgr3.BitData[1];
            // bit2 アラーム3出力
            OCK[instrument].StatusMon.Alarm3Status = stateMgr3.BitData[2];
            // bit8 オーバスケール
            OCK[instrument].StatusMon.OverScale = stateMgr3.BitData[8];
            // bit9 アンダスケール
            OCK[instrument].StatusMon.UnderScale = stateMgr3.BitData[9];
            // bit10 冷接点異常
            OCK[instrument].StatusMon.ColdJuntionError = stateMgr3.BitData[10];
            // bit11 メモリ異常
            OCK[instrument].StatusMon.MemoryError = stateMgr3.BitData[11];
            // bit12 ハード異常
            OCK[instrument].StatusMon.HardError = stateMgr3.BitData[12];
        }

        /// <summary>
        /// Returns the first branch whose value equals address, so if two add_ fields held the same
        /// string, the earlier branch would decide. Matching uses C# string equality, which is
        /// ordinal and case-sensitive: "ReadAll" does not match "readall" and ends up as _OneKmk.
        /// </summary>
        public EListType GetEListType(string address) {
            EListType retValue;
            
            // The "readall" and "writeall" literals are tested before any add_ field, so they win
            // even if a field held the same text.
            if (address == "readall") {
                retValue = EListType._AllRD;
            } else  if (address == "writeall") {
                retValue = EListType._WRITEALL;
            } else if (address == add_Input) {
                retValue = EListType._InputRD;
            } else if (address == add_TempUnitSelection) {
                retValue = EListType._TaniCFRD;
            } else if (address == add_UpScale) {
                retValue = EListType._SclHRD;
            } else if (address == add_DnScale) {
                retValue = EListType._SclLRD;
            } else if (address == add_EventOutput1) {
                retValue = EListType._Alm1RD;
            } else if (address == add_EventOutput2) {
                retValue = EListType._Alm2RD;
            } else if (address == add_EventOutput3) {
                retValue = EListType._Alm3RD;
            } else if (address == add_TransmissionType) {
                retValue = EListType._TransRD;
            } else if (address == add_UpTransmission) {
                retValue = EListType._TransHRD;
            } else if (address == add_DnTransmission) {
                retValue = EListType._TransLRD;
            } else if (address == add_UpOUT1) {
                retValue = EListType._Out1HRD;
            } else if (address == add_DnOUT1) {
                retValue = EListType._Out1LRD;
            } else if (address == add_UpOUT2) {
                retValue = EListType._Out2HRD;
            } else if (address == add_DnOUT2) {
                retValue = EListType._Out2LRD;
            } else if (address == add_Out1Type) {
                retValue = EListType._Out1Type;
            } else if (address == add_Out2Type) {
                retValue = EListType._Out2Type;
            } else if (address == add_ControlPIDType) {
                retValue = EListType._SeigyoDousa;
            } else if (address == add_AutoManualSelection) {
                retValue = EListType._AutoMan;
            } else if (address == add_ControlONOFF) {
                retValue = EListType._SeigyoONOFF;
            } else if (address == add_programRun) {
                // A program-run address gets the same list type as the control ON/OFF address.
                retValue = EListType._SeigyoONOFF;
            } else if (address == add_programAdv) {
                retValue = EListType._ProgramADV;
            } else if (address == add_TimeUnitSelection) {
                retValue = EListType._TimeUnit;
            } else if (address == add_DPSelection) {
                retValue = EListType._InputTen;
            } else if (address == add_IDDPSelection) {
                retValue = EListType._IDTen;
            } else if (address == add_SVRateFallTimeUnitSelection) {
                retValue = EListType._TimeSVRateFall;
            } else if (address == add_SVRateFallSelection) {
                retValue = EListType._SVRateFall;
            } else if (address == "writeSIFModule1") {
                retValue = EListType._SIFModule1;
            } else if (address == "writeSIFModule2") {
                retValue = EListType._SIFModule2To8;
            } else if (address == "00E4H") {
                retValue = EListType._Reset;
            } else if (address == "00E5H") {
                retValue = EListType._Reset;
            } else if (address == "00E6H") {
                retValue = EListType._Reset;
            } else if (address == "00E7H") {
                retValue = EListType._Reset;
            } else if (address == "00E8H") {
                retValue = EListType._Reset;
            } else if (address == "00E9H") {
                retValue = EListType._Reset;
            } else {
                // Any address not matched above is handled as a single item, so an unknown or
                // mistyped address never raises an error here.
                retValue = EListType._OneKmk;
            }

            // A single return after the chain works because every branch, including the final
            // else, assigns retValue.
            return retValue;
        }
    }
}
