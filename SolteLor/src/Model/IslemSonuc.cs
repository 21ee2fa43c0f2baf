/*
 * Wraps an operation's outcome as a success flag carrying either the result or a failure message.
 */
namespace SolteLor.Model;

public class IslemSonuc<T>
{
    public bool Basarili { get; set; }
    public T Veri { get; set; }
    public string BasarisizMesaj { get; set; }

    public static IslemSonuc<T> BasariliOlustur(T sonuç)
    {
        return new IslemSonuc<T> { Basarili = true, Veri = sonuç };
    }

    public static IslemSonuc<T> BasarisizOlustur(string basarisizMesaj)
    {
        return new IslemSonuc<T> { Basarili = false, BasarisizMesaj = basarisizMesaj };
    }

    public static IslemSonuc<T> BasarisizOlustur(Exception hata)
    {
        // The exception overload joins the message and the stack trace with a blank line between
        // them.
        return new IslemSonuc<T> { Basarili = false, BasarisizMesaj = hata.Message + Environment.NewLine + Environment.NewLine + hata.StackTrace };
    }
}
