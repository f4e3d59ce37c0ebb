using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    public partial class  StatusMonitor :  ObservableObject
    {


        #region  "ステータス情報"
        //=========================================
        //   デバイスステータス通知service
        //=========================================

        // アウト1
        [ObservableProperty]
        public bool  out1Output;

        // アウト2
        [ObservableProperty]
        public bool out2Output;

        // イベントアウト1
        [ObservableProperty]
        public bool ev1Output;

        // イベントアウト2
        [ObservableProperty]
        public bool ev2Output;

        // イベントアウト3
        [ObservableProperty]
        public bool ev3Output;

        // ヒーター断線アラーム
        [ObservableProperty]
        public bool heaterBurnoutAlarm;

        // ループ断アラーム
        [ObservableProperty]
        public bool loopBreakAlarm;

        // 入力オーバーアラーム
        [ObservableProperty]
        public bool inputOverAlarm;

        // 入力アンダーアラーム
        [ObservableProperty]
        public bool inputUnderAlarm;

       // キー変更
        [ObservableProperty]
       public bool keyChange;

        // ウォームアップ動作割り込み
        [ObservableProperty]
        public bool warmup;

        // イベント入力1
        [ObservableProperty]
        public bool ei1Input;

        //イベント入力2
        [ObservableProperty]
        public bool ei2Input;

        // イベントステータス３
        [ObservableProperty]
        public bool ei3Input;

        // イベントステータス４
        [ObservableProperty]
        public bool ei4Input;

        // 制御ステータス
        [ObservableProperty]
        public bool controlStatus;

        // ATステータス
        [ObservableProperty]
        public bool atStatus;

        // 自動／手動
        [ObservableProperty]
        public bool autoManualControl;

        // ローカル／リモート
        [ObservableProperty]
        public bool localRemote;

        // 制御モニター
        [ObservableProperty]
        public bool controlMode;

        // ランモード
        [ObservableProperty]
        public bool run;

        //ウエイトモード
        [ObservableProperty]
        public bool wait;

        // ホールドモード
        [ObservableProperty]
        public bool hold;

       // プログラム終了
        [ObservableProperty]
       public bool ptend;

        // アラーム１ステ
        [ObservableProperty]
        public bool alarm1Status;

        // アラーム２ステ
        [ObservableProperty]
        public bool alarm2Status;

        //アラーム３ステ
        [ObservableProperty]
        public bool alarm3Status;

        // オーバースケール
        [ObservableProperty]
        public bool overScale;

        // アンダースケール
        [ObservableProperty]
        public bool underScale;

        // 冷接点エラー
        [ObservableProperty]
        public bool coldJuntionError;

        // メモリーエラー
        [ObservableProperty]
        public bool memoryError;

        //ハードエラー
        [ObservableProperty]
        public bool hardError;

    #endregion
    }
}
