/*
 * Exposes read-only application-scoped settings through the .NET settings system. Each property
 * looks up its value by name and falls back to its DefaultSettingValue when the config file has
 * none.
 */
using System.Configuration;

namespace SolutionManager
{
	/// <summary>
	/// 迁移工具主界面的文字与标志序号，值在 SolutionManager.exe.config 中。
	/// </summary>
	public sealed class SolutionManagerSettings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the single shared instance so settings can be read from several
		/// threads.
		/// </summary>
		private static SolutionManagerSettings defaultInstance = (SolutionManagerSettings)Synchronized(new SolutionManagerSettings());

		public static SolutionManagerSettings Default
		{
			get { return defaultInstance; }
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("数据迁移工具")]
		public string ProgramMainText
		{
			get { return (string)this["ProgramMainText"]; }
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("0")]
		public int KISLogoIndex
		{
			// The settings system converts the stored string to int using the property's type, so
			// the cast here only unboxes.
			get { return (int)this["KISLogoIndex"]; }
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("")]
		public string MigrationMemo
		{
			get { return (string)this["MigrationMemo"]; }
		}

		[ApplicationScopedSetting]
		[DefaultSettingValue("")]
		public string MigrationSourceWarningMemo
		{
			get { return (string)this["MigrationSourceWarningMemo"]; }
		}
	}
}
