namespace ConvergeFTP;

/// <summary>
/// Protocol-neutral listing entry; neither "." nor ".." appears in SFTP results.
/// </summary>
public interface IFileListItem
{
    /// <summary>
    /// 獲取ファイルまたは文件夾名稱
    /// </summary>
    string Name { get; }

    /// <summary>
    /// 獲取ファイルまたは文件夾の完全パス(絶対パス)
    /// </summary>
    string FullName { get; }

    /// <summary>
    /// 判斷是否為文件夾
    /// </summary>
    bool IsDirectory { get; }

    /// <summary>
    /// 獲取ファイルサイズ
    /// </summary>
    long Length { get; }

    /// <summary>
    /// 獲取最後修改日時
    /// </summary>
    DateTime? LastWriteTime { get; }
}
