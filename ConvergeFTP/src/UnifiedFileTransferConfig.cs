/*
 * Connection settings read by FileTransferClient; Protocol picks FTP or SFTP, and the credentials
 * must be set when the object is built.
 */
namespace ConvergeFTP;

public class UnifiedFileTransferConfig
{
    public required string Host { get; set; }
    public required string UserName { get; set; }
    public required string Password { get; set; }
    public int Port { get; set; }
    public FileTransferProtocol Protocol { get; set; }
    public bool UseSsl { get; set; }
}
