namespace SolteLor.Servis;

public static class KlasorServis
{
    /// <summary>
    /// Dışa aktarılan dosyaların yazıldığı ve FTP gönderiminin okuduğu çalışma klasörünü yoksa
    /// oluşturur ve yolunu döndürür.
    /// </summary>
    public static string CalismaKlasoruOlustur()
    {
        // The folder sits beside the program, so the export and the send always meet in it.
        string klasor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalismaKlasoru");
        Directory.CreateDirectory(klasor);
        return klasor;
    }

    /// <summary>
    /// Dosya adında kullanılamayan karakterleri alt çizgi ile değiştirir.
    /// </summary>
    public static string DosyaAdiTemizle(string dosyaAdi)
    {
        foreach (var karakter in Path.GetInvalidFileNameChars())
            dosyaAdi = dosyaAdi.Replace(karakter, '_');
        return dosyaAdi;
    }
}
