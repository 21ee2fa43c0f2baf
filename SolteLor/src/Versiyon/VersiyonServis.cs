using System.Reflection;

namespace Versiyon;

public static class VersiyonServis
{
    /// <summary>
    /// Uygulamanın sürümünü derlemeden okur, başlığa eklenecek biçimde döndürür (ör. " v1.0.0").
    /// </summary>
    public static string UygulamaVersiyonu()
    {
        return " v" + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
    }
}
