using Serilog;

namespace SolteLor;

static class Program
{
    /// <summary>
    /// Uygulamanın giriş noktası: günlüğü dosyaya yönlendirir ve rapor formunu açar.
    /// </summary>
    [STAThread]
    static void Main()
    {
        // Log files roll daily beside the program, e.g. Logs/SolteLor-20250808.txt.
        Log.Logger = new LoggerConfiguration()
            .WriteTo.File(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "SolteLor-.txt"), rollingInterval: RollingInterval.Day)
            .CreateLogger();

        try
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form.Rapor());
        }
        catch (Exception ex)
        {
            Log.Fatal(ex, "Uygulama beklenmeyen bir hata ile kapandı");
            throw;
        }
        finally
        {
            Log.CloseAndFlush();
        }
    }
}
