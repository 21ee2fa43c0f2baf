using ConvergeFTP;

namespace SolteLor.Servis;

public static class FtpServis
{
    /// <summary>
    /// Ayarlardaki "FTP" / "SFTP" metnine göre uzak sunucu bağlantı ayarını oluşturur.
    /// </summary>
    public static UnifiedFileTransferConfig AyarOlustur(string protokol, string adres, int port, string kullanici, string parola)
    {
        // The text is matched to the enum ignoring case, so "SFTP" gives Sftp; any other text
        // throws, and the callers report it as a failed connection.
        return new UnifiedFileTransferConfig
        {
            Protocol = (FileTransferProtocol)Enum.Parse(typeof(FileTransferProtocol), protokol, true),
            Host = adres,
            Port = port,
            UserName = kullanici,
            Password = parola,
        };
    }
}
