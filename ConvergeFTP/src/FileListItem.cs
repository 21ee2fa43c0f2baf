/*
 * Settable IFileListItem that the transfer client fills from FTP or SFTP listing entries.
 */
namespace ConvergeFTP;

public class FileListItem : IFileListItem
{
    public string Name { get; set; }
    public string FullName { get; set; }
    public bool IsDirectory { get; set; }
    public long Length { get; set; }
    public DateTime? LastWriteTime { get; set; }
}
