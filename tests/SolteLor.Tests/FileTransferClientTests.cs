/*
 * Runs the client's calls against live local FTP and SFTP servers, most tests once for each
 * protocol through InlineData. Each test builds its settings with Config, and the file tests first
 * make an empty folder with NewFolder. They then check the client's work by writing and reading
 * files straight through the server's root folder on the local disk. Both servers must be running
 * with the root folders and logins that Ortam gives; the folders are rebuilt at the start of a
 * test rather than removed at its end.
 */
using ConvergeFTP;

namespace SolteLor.Tests;

/// <summary>
/// ConvergeFTP's public calls against the FTP server (pyftpdlib) and the SFTP server (sshd).
/// </summary>
public class FileTransferClientTests
{
    /// <summary>
    /// FTP takes its port and login from Ortam, while SFTP always goes to port 22 as root, with
    /// only the password from Ortam.
    /// </summary>
    static UnifiedFileTransferConfig Config(FileTransferProtocol protocol) => protocol == FileTransferProtocol.Ftp
        ? new() { Protocol = protocol, Host = "127.0.0.1", Port = Ortam.FtpPort, UserName = Ortam.FtpKullanici, Password = Ortam.FtpParola }
        : new() { Protocol = protocol, Host = "127.0.0.1", Port = 22, UserName = "root", Password = Ortam.SftpParola };

    static string ServerFolder(FileTransferProtocol protocol) => protocol == FileTransferProtocol.Ftp ? Ortam.FtpKok : Ortam.SftpKok;

    /// <summary>
    /// A fresh folder on the server, named for the test, and its path as the client sees it.
    /// </summary>
    static string NewFolder(FileTransferProtocol protocol, string name)
    {
        string local = Path.Combine(ServerFolder(protocol), name);
        // Deleting first lets a rerun start empty, so the exact listing checks hold; the client
        // path is "/" plus the name because the server's root is this local folder.
        if (Directory.Exists(local))
            Directory.Delete(local, true);
        Directory.CreateDirectory(local);
        return "/" + name;
    }

    [Theory]
    [InlineData(FileTransferProtocol.Ftp)]
    [InlineData(FileTransferProtocol.Sftp)]
    public async Task ConnectsDisconnectsAndDisposes(FileTransferProtocol protocol)
    {
        var client = new FileTransferClient(Config(protocol));
        await client.ConnectAsync();
        await client.ListDirectoryAsync("/");
        await client.DisconnectAsync();
        // Once disconnected, the client refuses calls with InvalidOperationException, and the
        // DisposeAsync that follows must still not throw.
        await Assert.ThrowsAsync<InvalidOperationException>(() => client.ListDirectoryAsync("/"));
        await client.DisposeAsync();
    }

    [Fact]
    public async Task UnknownProtocolIsNotSupported()
    {
        var config = Config(FileTransferProtocol.Ftp);
        // 7 names no member of the enum; the NotSupportedException must come by the time
        // ConnectAsync runs.
        config.Protocol = (FileTransferProtocol)7;
        await Assert.ThrowsAsync<NotSupportedException>(() => new FileTransferClient(config).ConnectAsync());
    }

    [Theory]
    [InlineData(FileTransferProtocol.Ftp)]
    [InlineData(FileTransferProtocol.Sftp)]
    public async Task ListsFilesAndFoldersWithoutDotEntries(FileTransferProtocol protocol)
    {
        string folder = NewFolder(protocol, "liste");
        File.WriteAllText(Path.Combine(ServerFolder(protocol), "liste/a.txt"), "12345");
        Directory.CreateDirectory(Path.Combine(ServerFolder(protocol), "liste/alt"));
        await using var client = new FileTransferClient(Config(protocol));
        await client.ConnectAsync();

        // Sorted by name because the servers may list in any order; matching exactly two names
        // also shows that "." and ".." are left out.
        var items = (await client.ListDirectoryAsync(folder)).OrderBy(i => i.Name).ToList();

        Assert.Equal(new[] { "a.txt", "alt" }, items.Select(i => i.Name));
        Assert.Equal(new[] { false, true }, items.Select(i => i.IsDirectory));
        // Length is the byte size: "12345" was written as five bytes, and FullName joins the
        // requested path and the name with a slash.
        Assert.Equal(5, items[0].Length);
        Assert.Equal(folder + "/a.txt", items[0].FullName);
    }

    [Theory]
    [InlineData(FileTransferProtocol.Ftp)]
    [InlineData(FileTransferProtocol.Sftp)]
    public async Task UploadsDownloadsDeletesAndCreatesFolders(FileTransferProtocol protocol)
    {
        string folder = NewFolder(protocol, "aktarim");
        string local = Path.GetTempFileName();
        File.WriteAllText(local, "kayit");
        await using var client = new FileTransferClient(Config(protocol));
        await client.ConnectAsync();

        await client.CreateDirectoryAsync(folder + "/yeni");
        Assert.True(Directory.Exists(Path.Combine(ServerFolder(protocol), "aktarim/yeni")));

        await client.UploadAsync(local, folder + "/yeni/k.txt");
        Assert.Equal("kayit", File.ReadAllText(Path.Combine(ServerFolder(protocol), "aktarim/yeni/k.txt")));

        // The download lands beside the temporary file, so its text can be compared with the
        // "kayit" uploaded from that file.
        string back = local + ".indirilen";
        await client.DownloadAsync(folder + "/yeni/k.txt", back);
        Assert.Equal("kayit", File.ReadAllText(back));

        await client.DeleteAsync(folder + "/yeni/k.txt");
        Assert.False(File.Exists(Path.Combine(ServerFolder(protocol), "aktarim/yeni/k.txt")));
    }

    [Theory]
    [InlineData(FileTransferProtocol.Ftp)]
    [InlineData(FileTransferProtocol.Sftp)]
    public async Task FileCallsBeforeConnectThrow(FileTransferProtocol protocol)
    {
        var client = new FileTransferClient(Config(protocol));
        await Assert.ThrowsAsync<InvalidOperationException>(() => client.UploadAsync("x", "/x"));
        await Assert.ThrowsAsync<InvalidOperationException>(() => client.DownloadAsync("/x", "x"));
        await Assert.ThrowsAsync<InvalidOperationException>(() => client.DeleteAsync("/x"));
        await Assert.ThrowsAsync<InvalidOperationException>(() => client.CreateDirectoryAsync("/x"));
        // Disconnecting a client that never connected must not throw.
        await client.DisconnectAsync();
    }
}
