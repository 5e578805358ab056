/*
 * Tests the language page, which lists a default row, a "none" row and the languages. It bolds
 * those that have a dictionary, selects the caller's xml:lang value, hides languages without a
 * dictionary on request, writes the chosen row back on OK and remembers the hide box. Each test
 * gets cleared page settings and a fresh Dictionaries folder, and both are removed afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TELTATRO.CommonDialogsKit.Tests
{
	public class LanguagePageTests : IDisposable
	{
		/// <summary>
		/// The bolding and hiding asserted below follow the files written into this folder.
		/// </summary>
		static readonly string Dictionaries = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionaries");
		TestCaller mCaller = new TestCaller();

		public LanguagePageTests()
		{
			// Clears the page's remembered settings so the hide box starts unchecked.
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\TELTATRO\Dialogs\CommonXmlLanguageDialogPage", false);
			Directory.CreateDirectory(Dictionaries);
			File.WriteAllText(Path.Combine(Dictionaries, "fr-FR.dic"), "");
			File.WriteAllText(Path.Combine(Dictionaries, "fr-FR.aff"), "");
			// de-DE gets only a .dic file, which the tests expect not to count as a dictionary,
			// unlike fr-FR's .dic and .aff pair.
			File.WriteAllText(Path.Combine(Dictionaries, "de-DE.dic"), "");
		}

		public void Dispose()
		{
			Directory.Delete(Dictionaries, true);
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\TELTATRO\Dialogs\CommonXmlLanguageDialogPage", false);
		}

		CommonXmlLanguageDialogPage Open(bool hideNone = false)
		{
			CommonXmlLanguageDialogPage page = new CommonXmlLanguageDialogPage();
			page.Caller = mCaller;
			page.HideNone = hideNone;
			// The program that shows the page gives it its OK button.
			Button ok = new Button();
			ok.Name = "ok";
			ok.DialogResult = DialogResult.OK;
			page.Controls.Add(ok);
			return TestSupport.Open(page);
		}

		/// <summary>
		/// Rows are identified by the language code kept in the first cell's Tag, not by the text
		/// shown.
		/// </summary>
		static string[] Tags(DataGridView table) { return table.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Tag).ToArray(); }

		static DataGridViewRow Row(DataGridView table, string code) { return table.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Tag == code); }

		static bool Bold(DataGridView table, string code)
		{
			DataGridViewCell cell = Row(table, code).Cells[0];
			// A cell with no style of its own counts as not bold.
			return cell.HasStyle && cell.Style.Font != null && cell.Style.Font.Bold;
		}

		[Fact]
		public void ListsTheLanguagesSyncsTheChoiceAndRemembersTheHideBox()
		{
			mCaller.Properties["prop/xml:lang"] = "fr-FR";
			using (var page = Open())
			{
				var table = TestSupport.Find<DataGridView>(page, "mTable");
				var hide = TestSupport.Find<CheckBox>(page, "mHide");
				Assert.Equal(new[] { "$default$", "none" }, Tags(table).Take(2));
				Assert.Equal("(Default)", table.Rows[0].Cells[0].Value);
				Assert.True(table.Rows.Count > 100);
				Assert.True(Bold(table, "fr-FR"));
				Assert.False(Bold(table, "de-DE"));
				Assert.Equal("fr-FR", table.SelectedRows[0].Cells[0].Tag);

				TestSupport.Raise(hide, "OnClick");
				Assert.True(hide.Checked);
				// Once hide is checked, only the default row, none and fr-FR remain; de-DE is
				// dropped with the rest.
				Assert.Equal(new[] { "$default$", "none", "fr-FR" }, Tags(table));
				Assert.Equal("fr-FR", table.SelectedRows[0].Cells[0].Tag);

				// Row 1 is the "none" row, so OK stores "none" into xml:lang.
				TestSupport.Select(table, 1);
				TestSupport.Find<Button>(page, "ok").PerformClick();
				Assert.Equal("none", mCaller.Properties["prop/xml:lang"]);
			}
			// A newly opened page reads the remembered hide box and filters straight away.
			using (var page = Open())
			{
				Assert.True(TestSupport.Find<CheckBox>(page, "mHide").Checked);
				Assert.Equal(new[] { "$default$", "none", "fr-FR" }, Tags(TestSupport.Find<DataGridView>(page, "mTable")));
			}
		}

		[Fact]
		public void HideKeepsLanguagesWithAnyDictionaryAndHideNoneDropsNone()
		{
			// A lone .clx file is enough to mark it-IT as having a dictionary.
			File.WriteAllText(Path.Combine(Dictionaries, "it-IT.clx"), "");
			using (var page = Open(true))
			{
				var table = TestSupport.Find<DataGridView>(page, "mTable");
				Assert.True(Bold(table, "it-IT"));
				Assert.Empty(Tags(table).Where(t => t == "none"));

				TestSupport.Raise(TestSupport.Find<CheckBox>(page, "mHide"), "OnClick");
				Assert.Equal(new[] { "$default$", "fr-FR", "it-IT" }, Tags(table));
			}
		}
	}
}
