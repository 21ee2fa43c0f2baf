/*
 * Exposes typed settings over ApplicationSettingsBase, each property reading its named entry
 * through the indexer and casting it. Application-scoped entries (server host and SQL port) have
 * no setter and feed the database connection builder, while user-scoped entries describe a remote
 * file transfer and can be changed at run time. A missing entry falls back to its
 * DefaultSettingValue text, converted to the property's type.
 */
namespace SolteLor.Properties;


[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.10.0.0")]
internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
    
    /// <summary>
    /// Synchronized wraps the single instance so that concurrent reads and writes through Default
    /// are serialized.
    /// </summary>
    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
    
    public static Settings Default {
        get {
            return defaultInstance;
        }
    }
    
    /// <summary>
    /// Kept as text; VeritabaniServis parses it with uint.Parse, so a non-numeric value throws when
    /// a connection is built.
    /// </summary>
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("3306")]
    public string SqlServerPort {
        get {
            return ((string)(this["SqlServerPort"]));
        }
    }
    
    /// <summary>
    /// User-scoped values apply per user, and an assignment persists only once Save is called on
    /// the settings object.
    /// </summary>
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("ftpuser")]
    public string RemoteFtpUserName {
        get {
            return ((string)(this["RemoteFtpUserName"]));
        }
        set {
            this["RemoteFtpUserName"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("YOUR_FTP_PASSWORD")]
    public string RemoteFtpPassword {
        get {
            return ((string)(this["RemoteFtpPassword"]));
        }
        set {
            this["RemoteFtpPassword"] = value;
        }
    }
    
    /// <summary>
    /// Stored as bool; the default text "False" is converted on first read.
    /// </summary>
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool RemoteFtpEnabled {
        get {
            return ((bool)(this["RemoteFtpEnabled"]));
        }
        set {
            this["RemoteFtpEnabled"] = value;
        }
    }
    
    /// <summary>
    /// The default text converts to a TimeSpan of 19 hours 30 minutes.
    /// </summary>
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("19:30:00")]
    public global::System.TimeSpan RemoteFtpReportTime {
        get {
            return ((global::System.TimeSpan)(this["RemoteFtpReportTime"]));
        }
        set {
            this["RemoteFtpReportTime"] = value;
        }
    }
    
    /// <summary>
    /// No setter, so the database host can only be changed through configuration, not at run time.
    /// </summary>
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("192.168.1.200")]
    public string ServerIp {
        get {
            return ((string)(this["ServerIp"]));
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("ftp.reports.example")]
    public string RemoteFtpAddress {
        get {
            return ((string)(this["RemoteFtpAddress"]));
        }
        set {
            this["RemoteFtpAddress"] = value;
        }
    }
    
    /// <summary>
    /// RaporVerisiOlusturma prepends this text directly to each row's target path with no
    /// separator, after turning forward slashes in that path into backslashes.
    /// </summary>
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("/DataTransfer/Dialer_Data")]
    public string RemoteFtpRootDir {
        get {
            return ((string)(this["RemoteFtpRootDir"]));
        }
        set {
            this["RemoteFtpRootDir"] = value;
        }
    }
    
    /// <summary>
    /// Writable like the other transfer settings; an assignment changes only the in-memory value
    /// until the settings are saved.
    /// </summary>
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("22")]
    public int RemoteFtpPort {
        get {
            return ((int)(this["RemoteFtpPort"]));
        }
        set {
            this["RemoteFtpPort"] = value;
        }
    }
    
    /// <summary>
    /// Protocol name kept as free text; nothing here checks it against the port.
    /// </summary>
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("SFTP")]
    public string RemoteFtpProtocol {
        get {
            return ((string)(this["RemoteFtpProtocol"]));
        }
        set {
            this["RemoteFtpProtocol"] = value;
        }
    }
}
