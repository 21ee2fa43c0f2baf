/*
 * Puts FluentFTP's AsyncFtpClient and SSH.NET's SftpClient behind one async interface, and picks a
 * branch from the configured Protocol on every call. ConnectAsync must run first, because it
 * creates the client for that protocol and stores it in a field. Each later operation checks that
 * field with EnsureFtpConnected or EnsureSftpConnected before using it. FTP calls use the
 * library's own async methods, while synchronous SftpClient calls are moved onto the thread pool
 * with Task.Run. Listings from both protocols are mapped to FileListItem so callers see one shape.
 */
using FluentFTP;
using Renci.SshNet;

namespace ConvergeFTP;

public class FileTransferClient(UnifiedFileTransferConfig config) : IFileTransferClient
{
    /// <summary>
    /// Protocol is read again on every call, so changing it after connecting sends calls to the
    /// other branch, where a null client makes the Ensure check throw.
    /// </summary>
    private readonly UnifiedFileTransferConfig _config = config;
    /// <summary>
    /// Set only by ConnectAsync's Ftp branch; while it is null, every FTP operation throws through
    /// EnsureFtpConnected.
    /// </summary>
    private AsyncFtpClient? _ftpClient;
    /// <summary>
    /// Set only by ConnectAsync's Sftp branch; while it is null, every SFTP operation throws
    /// through EnsureSftpConnected.
    /// </summary>
    private SftpClient? _sftpClient;

    // Connection management
    public async Task ConnectAsync(CancellationToken cancellationToken = default)
    {
        // Each call builds a new client; the one an earlier call made is disposed first, so a
        // reconnect does not leave its socket open.
        switch (_config.Protocol)
        {
            case FileTransferProtocol.Ftp:
                if (_ftpClient != null)
                    await _ftpClient.DisposeAsync();
                _ftpClient = new AsyncFtpClient(
                    _config.Host,
                    _config.UserName,
                    _config.Password,
                    _config.Port
                );
                await _ftpClient.Connect(cancellationToken);
                break;
            case FileTransferProtocol.Sftp:
                _sftpClient?.Dispose();
                _sftpClient = new SftpClient(
                    _config.Host,
                    _config.Port,
                    _config.UserName,
                    _config.Password
                );
                // SftpClient.Connect blocks, so it runs on a pool thread; the token can only stop
                // the task from starting, not a handshake already under way.
                await Task.Run(() => _sftpClient.Connect(), cancellationToken);
                break;
            default:
                // Any other enum value fails here before a client is created.
                throw new NotSupportedException($"Protocol {_config.Protocol} is not supported.");
        }
    }

    /// <summary>
    /// Only closes the connection and keeps the client object, so the Ensure checks fail afterwards
    /// and a later ConnectAsync disposes and replaces it; a null client or an unknown protocol
    /// makes this a no-op.
    /// </summary>
    public async Task DisconnectAsync(CancellationToken cancellationToken = default)
    {
        switch (_config.Protocol)
        {
            case FileTransferProtocol.Ftp:
                if (_ftpClient != null)
                    await _ftpClient.Disconnect(cancellationToken);
                break;
            case FileTransferProtocol.Sftp:
                if (_sftpClient != null)
                    await Task.Run(() => _sftpClient.Disconnect(), cancellationToken);
                break;
        }
    }

    // Directory listing
    public async Task<IEnumerable<IFileListItem>> ListDirectoryAsync(string remotePath, CancellationToken cancellationToken = default)
    {
        // Listing has no connection check of its own; the helpers run the Ensure check for their
        // protocol.
        return _config.Protocol switch
        {
            FileTransferProtocol.Ftp => await ListDirectoryFtpAsync(remotePath, cancellationToken),
            FileTransferProtocol.Sftp => await ListDirectorySftpAsync(remotePath, cancellationToken),
            _ => throw new InvalidOperationException("Client is not connected or protocol is invalid."),
        };
    }

    // File transfer methods
    public async Task UploadAsync(string localPath, string remotePath, CancellationToken cancellationToken = default)
    {
        switch (_config.Protocol)
        {
            case FileTransferProtocol.Ftp:
                EnsureFtpConnected();
                // Replaces an existing remote file; false skips creating missing remote
                // directories, FtpVerify.None skips checking the transfer, and null gives no
                // progress reporting.
                await _ftpClient!.UploadFile(localPath, remotePath, FtpRemoteExists.Overwrite, false, FtpVerify.None, null, cancellationToken);
                break;
            case FileTransferProtocol.Sftp:
                EnsureSftpConnected();
                // The local stream is disposed when the upload finishes or throws.
                using (var fileStream = File.OpenRead(localPath))
                    await _sftpClient!.UploadFileAsync(fileStream, remotePath, cancellationToken);
                break;
            default:
                throw new InvalidOperationException("Client is not connected or protocol is invalid.");
        }
    }

    public async Task DownloadAsync(string remotePath, string localPath, CancellationToken cancellationToken = default)
    {
        switch (_config.Protocol)
        {
            case FileTransferProtocol.Ftp:
                EnsureFtpConnected();
                // Replaces an existing local file, with no verification and no progress reporting.
                await _ftpClient!.DownloadFile(localPath, remotePath, FtpLocalExists.Overwrite, FtpVerify.None, null, cancellationToken);
                break;
            case FileTransferProtocol.Sftp:
                EnsureSftpConnected();
                // File.Create creates or truncates the local file before the transfer starts, so a
                // failed download leaves it empty or partly written.
                using (var fileStream = File.Create(localPath))
                    await _sftpClient!.DownloadFileAsync(remotePath, fileStream, cancellationToken);
                break;
            default:
                throw new InvalidOperationException("Client is not connected or protocol is invalid.");
        }
    }

    public async Task DeleteAsync(string remotePath, CancellationToken cancellationToken = default)
    {
        switch (_config.Protocol)
        {
            case FileTransferProtocol.Ftp:
                EnsureFtpConnected();
                await _ftpClient!.DeleteFile(remotePath, cancellationToken);
                break;
            case FileTransferProtocol.Sftp:
                EnsureSftpConnected();
                // DeleteFile blocks, so it runs on a pool thread, and the token only guards the
                // start.
                await Task.Run(() => _sftpClient!.DeleteFile(remotePath), cancellationToken);
                break;
            default:
                throw new InvalidOperationException("Client is not connected or protocol is invalid.");
        }
    }

    public async Task CreateDirectoryAsync(string remotePath, CancellationToken cancellationToken = default)
    {
        switch (_config.Protocol)
        {
            case FileTransferProtocol.Ftp:
                EnsureFtpConnected();
                await _ftpClient!.CreateDirectory(remotePath, cancellationToken);
                break;
            case FileTransferProtocol.Sftp:
                EnsureSftpConnected();
                // Like the delete, this synchronous call runs on a pool thread.
                await Task.Run(() => _sftpClient!.CreateDirectory(remotePath), cancellationToken);
                break;
            default:
                throw new InvalidOperationException("Client is not connected or protocol is invalid.");
        }
    }

    // Async dispose
    public async ValueTask DisposeAsync()
    {
        // Disposes whichever clients ConnectAsync created, without setting the fields back to
        // null.
        if (_ftpClient != null)
            await _ftpClient.DisposeAsync();
        if (_sftpClient != null)
            await Task.Run(() => _sftpClient.Dispose());
        // Stops a finalizer from running for this object, since DisposeAsync has already released
        // its clients.
        GC.SuppressFinalize(this);
    }

    // Helpers
    private async Task<IEnumerable<IFileListItem>> ListDirectoryFtpAsync(string remotePath, CancellationToken cancellationToken)
    {
        EnsureFtpConnected();
        var items = await _ftpClient!.GetListing(remotePath, cancellationToken);
        // Select is lazy, so the mapping into FileListItem runs only when the caller enumerates
        // the result.
        return items.Select(item => new FileListItem
        {
            Name = item.Name,
            FullName = item.FullName,
            IsDirectory = item.Type == FtpObjectType.Directory,
            Length = item.Size,
            LastWriteTime = item.Modified
        });
    }

    private async Task<IEnumerable<IFileListItem>> ListDirectorySftpAsync(string remotePath, CancellationToken cancellationToken)
    {
        EnsureSftpConnected();
        // ToList makes the listing concrete inside the background task before it is filtered.
        var items = await Task.Run(() => _sftpClient!.ListDirectory(remotePath).ToList(), cancellationToken);
        // Drops the "." and ".." entries, so a listing of ".", "..", "a.txt" returns only a.txt;
        // the FTP branch does no such filtering.
        return items
            .Where(item => item.Name != "." && item.Name != "..")
            .Select(item => new FileListItem
            {
                Name = item.Name,
                FullName = item.FullName,
                IsDirectory = item.IsDirectory,
                Length = item.Length,
                LastWriteTime = item.LastWriteTime
            });
    }

    private void EnsureFtpConnected()
    {
        // IsConnected also turns false after DisconnectAsync or a dropped connection, so calling
        // ConnectAsync once is not enough to keep passing this check.
        if (_ftpClient == null || !_ftpClient.IsConnected)
            throw new InvalidOperationException("FTP client is not connected. Call ConnectAsync first.");
    }

    private void EnsureSftpConnected()
    {
        if (_sftpClient == null || !_sftpClient.IsConnected)
            throw new InvalidOperationException("SFTP client is not connected. Call ConnectAsync first.");
    }
}
