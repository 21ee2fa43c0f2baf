namespace ConvergeFTP;

/// <summary>
/// Protocol-neutral listing entry; neither "." nor ".." appears in SFTP results.
/// </summary>
public interface IFileListItem
{
    /// <summary>
    /// 取得檔案或資料夾名稱
    /// </summary>
    string Name { get; }

    /// <summary>
    /// 取得檔案或資料夾的完整路徑(絕對路徑)
    /// </summary>
    string FullName { get; }

    /// <summary>
    /// 判斷是否為資料夾
    /// </summary>
    bool IsDirectory { get; }

    /// <summary>
    /// 取得檔案大小
    /// </summary>
    long Length { get; }

    /// <summary>
    /// 取得最後修改時間
    /// </summary>
    DateTime? LastWriteTime { get; }
}
