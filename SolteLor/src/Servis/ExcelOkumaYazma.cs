using ClosedXML.Excel;

namespace SolteLor.Servis;

public static class ExcelOkumaYazma
{
    /// <summary>
    /// Satırları yeni bir Excel dosyasına, verilen adlı tek bir sayfaya yazar; ilk satır
    /// özelliklerin adlarıdır.
    /// </summary>
    public static void YeniExcelDosyasiYarat<T>(string dosyaYolu, IEnumerable<T> satirlar, string sayfaAdi)
    {
        // InsertTable leaves out the properties marked [XLColumn(Ignore = true)]; an existing file
        // is overwritten.
        using var kitap = new XLWorkbook();
        var sayfa = kitap.Worksheets.Add(sayfaAdi);
        sayfa.Cell(1, 1).InsertTable(satirlar, false);
        kitap.SaveAs(dosyaYolu);
    }
}
