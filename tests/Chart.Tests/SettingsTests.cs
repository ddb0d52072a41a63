/*
 * Checks, against a TestData copy of the settings file, that sections and keys match regardless of
 * case, that missing keys give the caller's default, and that written values read back.
 */
using Rallato.Persist;
using Rallato.Shared.Nondb;
using System.Collections.Generic;
using Xunit;

namespace Rallato.Chart.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void SettingsAreReadWithoutCaseAndWrittenBack()
		{
			using (TestData data = new TestData())
			{
				Assert.Equal("programs/", RegFuncs.GetAppSettingsString("general", "EXEPATH", ""));
				Assert.Equal(7u, RegFuncs.GetAppSettingsInt("Chart", "Missing", 7));
				RegFuncs.WriteAppSettings("Chart", "SelectDlgXPos", 120);
				Assert.Equal(120u, RegFuncs.GetAppSettingsInt("CHART", "selectdlgxpos", 0));
				// TestData wrote its own data folder as DatabasePath, so the resolved path must
				// lie inside that folder.
				Assert.StartsWith(data.Folder, RegFuncs.GetDatabasePath());
			}
		}
	}
}
