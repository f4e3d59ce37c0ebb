namespace ConsoleApp.Properties;


public partial class Resources
{

    public static string Itemlist_0062H_07 => ResourceManager.GetString("Itemlist_0062H_07", resourceCulture);

    public static string Itemlist_0062H_08 => ResourceManager.GetString("Itemlist_0062H_08", resourceCulture);

    public static string Itemlist_0062H_09 => ResourceManager.GetString("Itemlist_0062H_09", resourceCulture);

    public static string Itemlist_0062H_10 => ResourceManager.GetString("Itemlist_0062H_10", resourceCulture);

    public static string Itemlist_0062H_11 => ResourceManager.GetString("Itemlist_0062H_11", resourceCulture);

    public static string Itemlist_0062H_12 => ResourceManager.GetString("Itemlist_0062H_12", resourceCulture);

    public static string Itemlist_0062H_13 => ResourceManager.GetString("Itemlist_0062H_13", resourceCulture);

    public static string Itemlist_0062H_14 => ResourceManager.GetString("Itemlist_0062H_14", resourceCulture);

    public static string Itemlist_0062H_15 => ResourceManager.GetString("Itemlist_0062H_15", resourceCulture);

    public static string Itemlist_0062H_16 => ResourceManager.GetString("Itemlist_0062H_16", resourceCulture);

    public static string Itemlist_0062H_17 => ResourceManager.GetString("Itemlist_0062H_17", resourceCulture);

    public static string Itemlist_0062H_18 => ResourceManager.GetString("Itemlist_0062H_18", resourceCulture);

    public static string Itemlist_0062H_19 => ResourceManager.GetString("Itemlist_0062H_19", resourceCulture);

    public static string Itemlist_0063H_00 => ResourceManager.GetString("Itemlist_0063H_00", resourceCulture);

    public static string Itemlist_0063H_01 => ResourceManager.GetString("Itemlist_0063H_01", resourceCulture);

    public static string Itemlist_0066H_00 => ResourceManager.GetString("Itemlist_0066H_00", resourceCulture);

    public static string Itemlist_0066H_01 => ResourceManager.GetString("Itemlist_0066H_01", resourceCulture);

    public static string Itemlist_0067H_00 => ResourceManager.GetString("Itemlist_0067H_00", resourceCulture);

    public static string Itemlist_0067H_01 => ResourceManager.GetString("Itemlist_0067H_01", resourceCulture);

    public static string Itemlist_0090H_00 => ResourceManager.GetString("Itemlist_0090H_00", resourceCulture);

    public static string Itemlist_0090H_01 => ResourceManager.GetString("Itemlist_0090H_01", resourceCulture);

    public static string Itemlist_0091H_00 => ResourceManager.GetString("Itemlist_0091H_00", resourceCulture);

    public static string Itemlist_0091H_01 => ResourceManager.GetString("Itemlist_0091H_01", resourceCulture);

    public static string Itemlist_0092H_00 => ResourceManager.GetString("Itemlist_0092H_00", resourceCulture);

    public static string Itemlist_0092H_01 => ResourceManager.GetString("Itemlist_0092H_01", resourceCulture);

    public static string Itemlist_0092H_02 => ResourceManager.GetString("Itemlist_0092H_02", resourceCulture);

    public static string Itemlist_0094H_00 => ResourceManager.GetString("Itemlist_0094H_00", resourceCulture);

    public static string Itemlist_0094H_01 => ResourceManager.GetString("Itemlist_0094H_01", resourceCulture);

    public static string Itemlist_0094H_02 => ResourceManager.GetString("Itemlist_0094H_02", resourceCulture);

    public static string Itemlist_0098H_00 => ResourceManager.GetString("Itemlist_0098H_00", resourceCulture);

    public static string Itemlist_0098H_01 => ResourceManager.GetString("Itemlist_0098H_01", resourceCulture);

    public static string Itemlist_0099H_00 => ResourceManager.GetString("Itemlist_0099H_00", resourceCulture);

    public static string Itemlist_0099H_01 => ResourceManager.GetString("Itemlist_0099H_01", resourceCulture);

    public static string Itemlist_0099H_02 => ResourceManager.GetString("Itemlist_0099H_02", resourceCulture);

    public static string Itemlist_00A0H_00 => ResourceManager.GetString("Itemlist_00A0H_00", resourceCulture);

    public static string Itemlist_00A0H_01 => ResourceManager.GetString("Itemlist_00A0H_01", resourceCulture);

    public static string Itemlist_00A0H_02 => ResourceManager.GetString("Itemlist_00A0H_02", resourceCulture);

    public static string Itemlist_00A0H_03 => ResourceManager.GetString("Itemlist_00A0H_03", resourceCulture);

    public static string Itemlist_00A0H_04 => ResourceManager.GetString("Itemlist_00A0H_04", resourceCulture);

    public static string Itemlist_00A0H_05 => ResourceManager.GetString("Itemlist_00A0H_05", resourceCulture);

    public static string Itemlist_00A0H_06 => ResourceManager.GetString("Itemlist_00A0H_06", resourceCulture);

    public static string Itemlist_00A0H_07 => ResourceManager.GetString("Itemlist_00A0H_07", resourceCulture);

    public static string Itemlist_00A0H_08 => ResourceManager.GetString("Itemlist_00A0H_08", resourceCulture);

    public static string Itemlist_00A0H_09 => ResourceManager.GetString("Itemlist_00A0H_09", resourceCulture);

    public static string Itemlist_00A0H_10 => ResourceManager.GetString("Itemlist_00A0H_10", resourceCulture);

    public static string Itemlist_00A0H_11 => ResourceManager.GetString("Itemlist_00A0H_11", resourceCulture);

    public static string Itemlist_00A0H_12 => ResourceManager.GetString("Itemlist_00A0H_12", resourceCulture);

    public static string Itemlist_00A1H_00 => ResourceManager.GetString("Itemlist_00A1H_00", resourceCulture);

    public static string Itemlist_00A1H_01 => ResourceManager.GetString("Itemlist_00A1H_01", resourceCulture);

    public static string Itemlist_00A1H_02 => ResourceManager.GetString("Itemlist_00A1H_02", resourceCulture);

    public static string Itemlist_00A1H_03 => ResourceManager.GetString("Itemlist_00A1H_03", resourceCulture);

    public static string Itemlist_00A1H_04 => ResourceManager.GetString("Itemlist_00A1H_04", resourceCulture);

    public static string Itemlist_00A1H_05 => ResourceManager.GetString("Itemlist_00A1H_05", resourceCulture);

    public static string Itemlist_00A1H_06 => ResourceManager.GetString("Itemlist_00A1H_06", resourceCulture);

    public static string Itemlist_00A1H_07 => ResourceManager.GetString("Itemlist_00A1H_07", resourceCulture);

    public static string Itemlist_00A1H_08 => ResourceManager.GetString("Itemlist_00A1H_08", resourceCulture);

    public static string Itemlist_00A1H_09 => ResourceManager.GetString("Itemlist_00A1H_09", resourceCulture);

    public static string Itemlist_00A1H_10 => ResourceManager.GetString("Itemlist_00A1H_10", resourceCulture);

    public static string Itemlist_00A1H_11 => ResourceManager.GetString("Itemlist_00A1H_11", resourceCulture);

    public static string Itemlist_00A1H_12 => ResourceManager.GetString("Itemlist_00A1H_12", resourceCulture);

    public static string Itemlist_00A2H_00 => ResourceManager.GetString("Itemlist_00A2H_00", resourceCulture);

    public static string Itemlist_00A2H_01 => ResourceManager.GetString("Itemlist_00A2H_01", resourceCulture);

    public static string Itemlist_00A2H_02 => ResourceManager.GetString("Itemlist_00A2H_02", resourceCulture);

    public static string Itemlist_00A2H_03 => ResourceManager.GetString("Itemlist_00A2H_03", resourceCulture);

    public static string Itemlist_00A2H_04 => ResourceManager.GetString("Itemlist_00A2H_04", resourceCulture);

    public static string Itemlist_00A2H_05 => ResourceManager.GetString("Itemlist_00A2H_05", resourceCulture);

    public static string Itemlist_00A2H_06 => ResourceManager.GetString("Itemlist_00A2H_06", resourceCulture);

    public static string Itemlist_00A2H_07 => ResourceManager.GetString("Itemlist_00A2H_07", resourceCulture);

    public static string Itemlist_00A2H_08 => ResourceManager.GetString("Itemlist_00A2H_08", resourceCulture);

    public static string Itemlist_00A2H_09 => ResourceManager.GetString("Itemlist_00A2H_09", resourceCulture);

    public static string Itemlist_00A2H_10 => ResourceManager.GetString("Itemlist_00A2H_10", resourceCulture);

    public static string Itemlist_00A2H_11 => ResourceManager.GetString("Itemlist_00A2H_11", resourceCulture);

    public static string Itemlist_00A2H_12 => ResourceManager.GetString("Itemlist_00A2H_12", resourceCulture);

    public static string Itemlist_00A3H_00 => ResourceManager.GetString("Itemlist_00A3H_00", resourceCulture);

    public static string Itemlist_00A3H_01 => ResourceManager.GetString("Itemlist_00A3H_01", resourceCulture);

    public static string Itemlist_00A3H_02 => ResourceManager.GetString("Itemlist_00A3H_02", resourceCulture);

    public static string Itemlist_00A3H_03 => ResourceManager.GetString("Itemlist_00A3H_03", resourceCulture);

    public static string Itemlist_00A3H_04 => ResourceManager.GetString("Itemlist_00A3H_04", resourceCulture);

    public static string Itemlist_00A3H_05 => ResourceManager.GetString("Itemlist_00A3H_05", resourceCulture);

    public static string Itemlist_00A3H_06 => ResourceManager.GetString("Itemlist_00A3H_06", resourceCulture);

    public static string Itemlist_00A3H_07 => ResourceManager.GetString("Itemlist_00A3H_07", resourceCulture);

    public static string Itemlist_00A3H_08 => ResourceManager.GetString("Itemlist_00A3H_08", resourceCulture);

    public static string Itemlist_00A3H_09 => ResourceManager.GetString("Itemlist_00A3H_09", resourceCulture);

    public static string Itemlist_00A3H_10 => ResourceManager.GetString("Itemlist_00A3H_10", resourceCulture);

    public static string Itemlist_00A3H_11 => ResourceManager.GetString("Itemlist_00A3H_11", resourceCulture);

    public static string Itemlist_00A3H_12 => ResourceManager.GetString("Itemlist_00A3H_12", resourceCulture);

    public static string Itemlist_00A8H_00 => ResourceManager.GetString("Itemlist_00A8H_00", resourceCulture);

    public static string Itemlist_00A8H_01 => ResourceManager.GetString("Itemlist_00A8H_01", resourceCulture);

    public static string Itemlist_00A8H_02 => ResourceManager.GetString("Itemlist_00A8H_02", resourceCulture);

    public static string Itemlist_00ACH_00 => ResourceManager.GetString("Itemlist_00ACH_00", resourceCulture);

    public static string Itemlist_00ACH_01 => ResourceManager.GetString("Itemlist_00ACH_01", resourceCulture);

    public static string Itemlist_00B0H_00 => ResourceManager.GetString("Itemlist_00B0H_00", resourceCulture);

    public static string Itemlist_00B0H_01 => ResourceManager.GetString("Itemlist_00B0H_01", resourceCulture);

    public static string Itemlist_00B0H_02 => ResourceManager.GetString("Itemlist_00B0H_02", resourceCulture);

    public static string Itemlist_00B0H_03 => ResourceManager.GetString("Itemlist_00B0H_03", resourceCulture);

    public static string Itemlist_00B8H_00 => ResourceManager.GetString("Itemlist_00B8H_00", resourceCulture);

    public static string Itemlist_00B8H_01 => ResourceManager.GetString("Itemlist_00B8H_01", resourceCulture);

    public static string Itemlist_00C0H_00 => ResourceManager.GetString("Itemlist_00C0H_00", resourceCulture);

    public static string Itemlist_00C0H_01 => ResourceManager.GetString("Itemlist_00C0H_01", resourceCulture);

    public static string Itemlist_00C0H_02 => ResourceManager.GetString("Itemlist_00C0H_02", resourceCulture);

    public static string Itemlist_00C1H_00 => ResourceManager.GetString("Itemlist_00C1H_00", resourceCulture);

    public static string Itemlist_00C1H_01 => ResourceManager.GetString("Itemlist_00C1H_01", resourceCulture);

    public static string Itemlist_00C2H_00 => ResourceManager.GetString("Itemlist_00C2H_00", resourceCulture);

    public static string Itemlist_00C2H_01 => ResourceManager.GetString("Itemlist_00C2H_01", resourceCulture);

    public static string Itemlist_00C5H_00 => ResourceManager.GetString("Itemlist_00C5H_00", resourceCulture);

    public static string Itemlist_00C5H_01 => ResourceManager.GetString("Itemlist_00C5H_01", resourceCulture);

    public static string Itemlist_00C6H_00 => ResourceManager.GetString("Itemlist_00C6H_00", resourceCulture);

    public static string Itemlist_00C6H_01 => ResourceManager.GetString("Itemlist_00C6H_01", resourceCulture);

    public static string Itemlist_00C7H_00 => ResourceManager.GetString("Itemlist_00C7H_00", resourceCulture);

    public static string Itemlist_00C7H_01 => ResourceManager.GetString("Itemlist_00C7H_01", resourceCulture);

    public static string Itemlist_00C7H_02 => ResourceManager.GetString("Itemlist_00C7H_02", resourceCulture);

    public static string Itemlist_00C7H_03 => ResourceManager.GetString("Itemlist_00C7H_03", resourceCulture);

    public static string Itemlist_00C8H_00 => ResourceManager.GetString("Itemlist_00C8H_00", resourceCulture);

    public static string Itemlist_00C8H_01 => ResourceManager.GetString("Itemlist_00C8H_01", resourceCulture);

    public static string Itemlist_00C8H_02 => ResourceManager.GetString("Itemlist_00C8H_02", resourceCulture);

    public static string Itemlist_00C8H_03 => ResourceManager.GetString("Itemlist_00C8H_03", resourceCulture);

    public static string Itemlist_00C8H_04 => ResourceManager.GetString("Itemlist_00C8H_04", resourceCulture);

    public static string Itemlist_00C9H_00 => ResourceManager.GetString("Itemlist_00C9H_00", resourceCulture);

    public static string Itemlist_00C9H_01 => ResourceManager.GetString("Itemlist_00C9H_01", resourceCulture);

    public static string Itemlist_00C9H_02 => ResourceManager.GetString("Itemlist_00C9H_02", resourceCulture);

    public static string Itemlist_00C9H_03 => ResourceManager.GetString("Itemlist_00C9H_03", resourceCulture);

    public static string Itemlist_00C9H_04 => ResourceManager.GetString("Itemlist_00C9H_04", resourceCulture);

    public static string Itemlist_00CAH_00 => ResourceManager.GetString("Itemlist_00CAH_00", resourceCulture);

    public static string Itemlist_00CAH_01 => ResourceManager.GetString("Itemlist_00CAH_01", resourceCulture);

    public static string Itemlist_00CCH_00 => ResourceManager.GetString("Itemlist_00CCH_00", resourceCulture);

    public static string Itemlist_00CCH_01 => ResourceManager.GetString("Itemlist_00CCH_01", resourceCulture);

    public static string Itemlist_00D0H_00 => ResourceManager.GetString("Itemlist_00D0H_00", resourceCulture);

    public static string Itemlist_00D0H_01 => ResourceManager.GetString("Itemlist_00D0H_01", resourceCulture);

    public static string Itemlist_00D1H_00 => ResourceManager.GetString("Itemlist_00D1H_00", resourceCulture);

    public static string Itemlist_00D1H_01 => ResourceManager.GetString("Itemlist_00D1H_01", resourceCulture);

    public static string Itemlist_00D3H_00 => ResourceManager.GetString("Itemlist_00D3H_00", resourceCulture);

    public static string Itemlist_00D3H_01 => ResourceManager.GetString("Itemlist_00D3H_01", resourceCulture);

    public static string Itemlist_00D4H_00 => ResourceManager.GetString("Itemlist_00D4H_00", resourceCulture);

    public static string Itemlist_00D4H_01 => ResourceManager.GetString("Itemlist_00D4H_01", resourceCulture);

    public static string Itemlist_00D5H_00 => ResourceManager.GetString("Itemlist_00D5H_00", resourceCulture);

    public static string Itemlist_00D5H_01 => ResourceManager.GetString("Itemlist_00D5H_01", resourceCulture);

    public static string Itemlist_00D6H_00 => ResourceManager.GetString("Itemlist_00D6H_00", resourceCulture);

    public static string Itemlist_00D6H_01 => ResourceManager.GetString("Itemlist_00D6H_01", resourceCulture);

    public static string Itemlist_00D6H_02 => ResourceManager.GetString("Itemlist_00D6H_02", resourceCulture);

    public static string Itemlist_00D6H_03 => ResourceManager.GetString("Itemlist_00D6H_03", resourceCulture);

    public static string Itemlist_00D8H_00 => ResourceManager.GetString("Itemlist_00D8H_00", resourceCulture);

    public static string Itemlist_00D8H_01 => ResourceManager.GetString("Itemlist_00D8H_01", resourceCulture);

    public static string Itemlist_00D9H_00 => ResourceManager.GetString("Itemlist_00D9H_00", resourceCulture);

    public static string Itemlist_00D9H_01 => ResourceManager.GetString("Itemlist_00D9H_01", resourceCulture);

    public static string Itemlist_00E0H_00 => ResourceManager.GetString("Itemlist_00E0H_00", resourceCulture);

    public static string Itemlist_00E0H_01 => ResourceManager.GetString("Itemlist_00E0H_01", resourceCulture);

    public static string Itemlist_00E0H_02 => ResourceManager.GetString("Itemlist_00E0H_02", resourceCulture);

    public static string Itemlist_00E0H_03 => ResourceManager.GetString("Itemlist_00E0H_03", resourceCulture);

    public static string Itemlist_00E4H_00 => ResourceManager.GetString("Itemlist_00E4H_00", resourceCulture);

    public static string Itemlist_00E4H_01 => ResourceManager.GetString("Itemlist_00E4H_01", resourceCulture);

    public static string Itemlist_00E5H_00 => ResourceManager.GetString("Itemlist_00E5H_00", resourceCulture);

    public static string Itemlist_00E5H_01 => ResourceManager.GetString("Itemlist_00E5H_01", resourceCulture);

    public static string Itemlist_00E6H_00 => ResourceManager.GetString("Itemlist_00E6H_00", resourceCulture);

    public static string Itemlist_00E6H_01 => ResourceManager.GetString("Itemlist_00E6H_01", resourceCulture);

    public static string Itemlist_00E7H_00 => ResourceManager.GetString("Itemlist_00E7H_00", resourceCulture);

    public static string Itemlist_00E7H_01 => ResourceManager.GetString("Itemlist_00E7H_01", resourceCulture);

    public static string Itemlist_00E8H_00 => ResourceManager.GetString("Itemlist_00E8H_00", resourceCulture);

    public static string Itemlist_00E8H_01 => ResourceManager.GetString("Itemlist_00E8H_01", resourceCulture);

    public static string Itemlist_00E9H_00 => ResourceManager.GetString("Itemlist_00E9H_00", resourceCulture);

    public static string Itemlist_00E9H_01 => ResourceManager.GetString("Itemlist_00E9H_01", resourceCulture);

    public static string Itemlist_00EAH_00 => ResourceManager.GetString("Itemlist_00EAH_00", resourceCulture);

    public static string Itemlist_00EAH_01 => ResourceManager.GetString("Itemlist_00EAH_01", resourceCulture);

    public static string Itemlist_00EBH_00 => ResourceManager.GetString("Itemlist_00EBH_00", resourceCulture);

    public static string Itemlist_00EBH_01 => ResourceManager.GetString("Itemlist_00EBH_01", resourceCulture);

    public static string Itemlist_03FCH_00 => ResourceManager.GetString("Itemlist_03FCH_00", resourceCulture);

    public static string Itemlist_03FCH_01 => ResourceManager.GetString("Itemlist_03FCH_01", resourceCulture);

    public static string Itemlist_03FCH_02 => ResourceManager.GetString("Itemlist_03FCH_02", resourceCulture);

    public static string Itemlist_03FCH_03 => ResourceManager.GetString("Itemlist_03FCH_03", resourceCulture);

    public static string Itemlist_03FCH_04 => ResourceManager.GetString("Itemlist_03FCH_04", resourceCulture);

    public static string Itemlist_F000H_00 => ResourceManager.GetString("Itemlist_F000H_00", resourceCulture);

    public static string Itemlist_F000H_01 => ResourceManager.GetString("Itemlist_F000H_01", resourceCulture);

    public static string Itemlist_F000H_02 => ResourceManager.GetString("Itemlist_F000H_02", resourceCulture);

    public static string Itemlist_F000H_03 => ResourceManager.GetString("Itemlist_F000H_03", resourceCulture);

    public static string Itemlist_F002H_00 => ResourceManager.GetString("Itemlist_F002H_00", resourceCulture);

    public static string Itemlist_F002H_01 => ResourceManager.GetString("Itemlist_F002H_01", resourceCulture);

    public static string Itemlist_F002H_02 => ResourceManager.GetString("Itemlist_F002H_02", resourceCulture);

    public static string Itemlist_F002H_03 => ResourceManager.GetString("Itemlist_F002H_03", resourceCulture);

    public static string Itemlist_F002H_04 => ResourceManager.GetString("Itemlist_F002H_04", resourceCulture);

    public static string Itemlist_F003H_00 => ResourceManager.GetString("Itemlist_F003H_00", resourceCulture);

    public static string Itemlist_F003H_01 => ResourceManager.GetString("Itemlist_F003H_01", resourceCulture);

    public static string Itemlist_F003H_02 => ResourceManager.GetString("Itemlist_F003H_02", resourceCulture);

    public static string Itemlist_F003H_03 => ResourceManager.GetString("Itemlist_F003H_03", resourceCulture);

    public static string Itemlist_F003H_04 => ResourceManager.GetString("Itemlist_F003H_04", resourceCulture);

    public static string Itemlist_F003H_05 => ResourceManager.GetString("Itemlist_F003H_05", resourceCulture);

    public static string Itemlist_F004H_00 => ResourceManager.GetString("Itemlist_F004H_00", resourceCulture);

    public static string Itemlist_F004H_01 => ResourceManager.GetString("Itemlist_F004H_01", resourceCulture);

    public static string MainForm_000 => ResourceManager.GetString("MainForm_000", resourceCulture);

    public static string MainForm_001 => ResourceManager.GetString("MainForm_001", resourceCulture);

    public static string MainForm_002 => ResourceManager.GetString("MainForm_002", resourceCulture);

    public static string MainForm_003 => ResourceManager.GetString("MainForm_003", resourceCulture);

    public static string MainForm_004 => ResourceManager.GetString("MainForm_004", resourceCulture);

    public static string MainForm_005 => ResourceManager.GetString("MainForm_005", resourceCulture);

    public static string MainForm_006 => ResourceManager.GetString("MainForm_006", resourceCulture);

    public static string MainForm_007 => ResourceManager.GetString("MainForm_007", resourceCulture);

    public static string MainForm_008 => ResourceManager.GetString("MainForm_008", resourceCulture);

    public static string MainForm_009 => ResourceManager.GetString("MainForm_009", resourceCulture);

    public static string MainForm_010 => ResourceManager.GetString("MainForm_010", resourceCulture);

    public static string MainForm_011 => ResourceManager.GetString("MainForm_011", resourceCulture);

    public static string MainForm_012 => ResourceManager.GetString("MainForm_012", resourceCulture);

    public static string MainForm_013 => ResourceManager.GetString("MainForm_013", resourceCulture);

    public static string MainForm_014 => ResourceManager.GetString("MainForm_014", resourceCulture);

    public static string MainForm_015 => ResourceManager.GetString("MainForm_015", resourceCulture);

    public static string MainForm_016 => ResourceManager.GetString("MainForm_016", resourceCulture);

    public static string MainForm_017 => ResourceManager.GetString("MainForm_017", resourceCulture);

    public static string MainForm_018 => ResourceManager.GetString("MainForm_018", resourceCulture);

    public static string MainForm_019 => ResourceManager.GetString("MainForm_019", resourceCulture);

    public static string MainForm_020 => ResourceManager.GetString("MainForm_020", resourceCulture);

    public static string MainForm_021 => ResourceManager.GetString("MainForm_021", resourceCulture);

    public static string MainForm_022 => ResourceManager.GetString("MainForm_022", resourceCulture);

    public static string MainForm_023 => ResourceManager.GetString("MainForm_023", resourceCulture);

    public static string MainForm_024 => ResourceManager.GetString("MainForm_024", resourceCulture);

    public static string MainForm_025 => ResourceManager.GetString("MainForm_025", resourceCulture);

    public static string MainForm_026 => ResourceManager.GetString("MainForm_026", resourceCulture);

    public static string MainForm_027 => ResourceManager.GetString("MainForm_027", resourceCulture);

    public static string MainForm_028 => ResourceManager.GetString("MainForm_028", resourceCulture);

    public static string MainFormCom_00 => ResourceManager.GetString("MainFormCom_00", resourceCulture);
}
