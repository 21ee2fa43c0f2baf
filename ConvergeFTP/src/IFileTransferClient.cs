namespace ConvergeFTP;

/// <summary>
/// Call ConnectAsync before any file operation, or those methods throw InvalidOperationException.
/// </summary>
public interface IFileTransferClient : IAsyncDisposable
{
    /// <summary>
    /// FTP Server 連線
    /// </summary>
    Task ConnectAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// FTP Server 離線
    /// </summary>
    Task DisconnectAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// 取得指定目錄下的檔案與資料夾清單
    /// </summary>
    /// <param name="remotePath">FILE SERVER 遠端路徑</param>
    /// <exception cref="InvalidOperationException"></exception>
    Task<IEnumerable<IFileListItem>> ListDirectoryAsync(string remotePath, CancellationToken cancellationToken = default);

    /// <summary>
    /// 上傳檔案
    /// </summary>
    /// <param name="localPath">本機檔案路徑</param>
    /// <param name="remotePath">FILE SERVER 遠端路徑</param>
    /// <exception cref="InvalidOperationException"></exception>
    Task UploadAsync(string localPath, string remotePath, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// 下載檔案
    /// </summary>
    /// <param name="remotePath">FILE SERVER 遠端路徑</param>
    /// <param name="localPath">本機檔案路徑</param>
    /// <exception cref="InvalidOperationException"></exception>
    Task DownloadAsync(string remotePath, string localPath, CancellationToken cancellationToken = default);

    /// <summary>
    /// 刪除遠端檔案
    /// </summary>
    /// <param name="remotePath">FILE SERVER 遠端路徑</param>
    /// <exception cref="InvalidOperationException"></exception>
    Task DeleteAsync(string remotePath, CancellationToken cancellationToken = default);

    /// <summary>
    /// 遠端資料夾
    /// </summary>
    /// <param name="remotePath">FILE SERVER 遠端路徑</param>
    /// <exception cref="InvalidOperationException"></exception>
    Task CreateDirectoryAsync(string remotePath, CancellationToken cancellationToken = default);
}
