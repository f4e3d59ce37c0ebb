using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    /// <summary>
    /// 書込みエラー詳細情報リスト 用
    /// ACS201M 準拠
    /// </summary>
    /// <param name="index">登録済みメモリ(0-127)</param>
    /// <param name="szKey">キャラクタキー</param>
    /// <param name="name">登録名称</param>
    /// <param name="instrumentNo">機器番号(0-200)</param>
    /// <param name="errorIndex">エラーインデックス</param>
    /// <param name="errorText">エラーテキスト</param>
    /// <param name="memoStrIndex">メモインデックス</param>
    /// <param name="memoStrText">メモテキスト</param>
    public partial class WriteErrorItem : ObservableObject
    {
        /// <summary>
        /// The generator adds a bound property for each field, named with a capital first letter,
        /// that raises change notification; every field is nullable so a column can stay blank.
        /// </summary>
        [ObservableProperty]
        public ushort? index;

        [ObservableProperty]
        public string? szKey;

        [ObservableProperty]
        public string? name;

        [ObservableProperty]
        public ushort? instrumentNo;

        [ObservableProperty]
        public Ecst? errorIndex;

        [ObservableProperty]
        public string? errorText;

        [ObservableProperty]
        public ushort? memoStrIndex;

        [ObservableProperty]
        public string? memoStrText;
    }
}
