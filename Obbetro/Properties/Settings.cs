/*
 * Exposes the program's per-user preferences through ApplicationSettingsBase: every property reads
 * and writes the base indexer under its own name, and a value starts from its DefaultSettingValue
 * text until one has been saved.
 */
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro.Properties
{
    /// <summary>
    /// The user-scoped settings the program reads and writes; Save() stores them per user.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The one shared instance, wrapped by Synchronized so that access from several threads
        /// goes through the base class's lock.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The indexer key must equal the property name; renaming only one side makes access throw,
        /// because no setting of that name exists.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Userid { get { return (string)this["Userid"]; } set { this["Userid"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LoginPwd { get { return (string)this["LoginPwd"]; } set { this["LoginPwd"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string IndexList { get { return (string)this["IndexList"]; } set { this["IndexList"] = value; } }

        /// <summary>
        /// Default texts go through the property type's converter: "False" becomes false, "Normal"
        /// becomes FormWindowState.Normal, and "0, 0" becomes the point (0, 0) used by the four
        /// LastPosition settings.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MarketIndexWindow { get { return (bool)this["MarketIndexWindow"]; } set { this["MarketIndexWindow"] = value; } }

        [UserScopedSetting, DefaultSettingValue("Normal")]
        public FormWindowState WindowState { get { return (FormWindowState)this["WindowState"]; } set { this["WindowState"] = value; } }

        [UserScopedSetting, DefaultSettingValue("DarkTheme")]
        public string Theme { get { return (string)this["Theme"]; } set { this["Theme"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point LastPositionLockApp { get { return (Point)this["LastPositionLockApp"]; } set { this["LastPositionLockApp"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point LastPositionSurvMaster { get { return (Point)this["LastPositionSurvMaster"]; } set { this["LastPositionSurvMaster"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point LastPositionAssignUser { get { return (Point)this["LastPositionAssignUser"]; } set { this["LastPositionAssignUser"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point LastPositionConfigMargin { get { return (Point)this["LastPositionConfigMargin"]; } set { this["LastPositionConfigMargin"] = value; } }
    }
}
