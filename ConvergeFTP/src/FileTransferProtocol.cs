/*
 * Chooses which client FileTransferClient builds and which branch each call takes.
 */
namespace ConvergeFTP;

public enum FileTransferProtocol
{
    Ftp,
    Sftp
}
