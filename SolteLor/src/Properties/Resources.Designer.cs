namespace SolteLor.Properties;



/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
// Bu sınıf, ResGen veya Visual Studio gibi bir araçla StronglyTypedResourceBuilder
// sınıfı tarafından otomatik olarak oluşturulmuştur.
// Üye eklemek veya kaldırmak için .ResX dosyanızı düzenleyin ve ardından /str seçeneğiyle
// ResGen'i yeniden çalıştırın veya VS projenizi yeniden derleyin.
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal partial class Resources {

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources() {
    }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SolteLor.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    /// <summary>
    ///   Overrides the current thread's CurrentUICulture for resource lookups using this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }

    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap WhatsApp_Image_2025_08_08_at_4_09_00_PM {
        get {
            object obj = ResourceManager.GetObject("WhatsApp Image 2025-08-08 at 4.09.00 PM", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
