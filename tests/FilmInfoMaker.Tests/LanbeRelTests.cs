/*
 * Checks the static LanbeRel helpers and Tools: date parsing, number checks, substrings that do
 * not throw, one-based flags and the program path.
 */
namespace FilmInfoMaker.Tests
{
	using System;
	using System.IO;
	using LanbeRel;
	using Xunit;
	
	public class LanbeRelTests
	{
		[Fact]
		public void NormalizeDateReadsItsForms()
		{
			DateTime heute = DateTime.Now;
			// Six digits read as ddMMyy and eight as ddMMyyyy; surrounding spaces are trimmed.
			Assert.Equal(new DateTime(2023, 5, 1), LanbeRel.NormalizeDate("010523", false));
			Assert.Equal(new DateTime(2023, 5, 1), LanbeRel.NormalizeDate(" 01052023 ", false));
			// With true, four digits read as ddMM in the current year. With false, "0223" reads as
			// MMyy and gives the month's last day.
			Assert.Equal(new DateTime(heute.Year, 5, 1), LanbeRel.NormalizeDate("0105", true));
			Assert.Equal(new DateTime(2023, 2, 28), LanbeRel.NormalizeDate("0223", false));
			// One digit is a day in the current month and year.
			Assert.Equal(new DateTime(heute.Year, heute.Month, 5), LanbeRel.NormalizeDate("5", false));
			Assert.Throws<FormatException>(() => LanbeRel.NormalizeDate("abc", false));
		}
		
		[Fact]
		public void NumberChecks()
		{
			Assert.True(LanbeRel.IsIntString("-12"));
			// 99999999999 is too big for an int but fits in a long.
			Assert.False(LanbeRel.IsIntString("99999999999"));
			Assert.True(LanbeRel.IsLongString("99999999999"));
			Assert.False(LanbeRel.IsLongString("1x"));
			Assert.True(LanbeRel.IsNumString("0123"));
			// Only digits count, so a minus sign fails.
			Assert.False(LanbeRel.IsNumString("-1"));
			Assert.True(LanbeRel.IsFloatString("-1.5"));
			Assert.False(LanbeRel.IsFloatString("1,5"));
			Assert.Equal(0, LanbeRel.MyValInt32("x"));
			Assert.Equal(0, LanbeRel.MyValDouble("x"));
		}
		
		[Fact]
		public void StringPartsOutOfRangeGiveTheWholeString()
		{
			Assert.Equal("bc", LanbeRel.MySubstring("abc", 1, 2));
			// A range that runs past the end returns the whole string instead of throwing.
			Assert.Equal("abc", LanbeRel.MySubstring("abc", 2, 5));
			Assert.Equal("ab", LanbeRel.MyLeft("abc", 2));
			Assert.Equal("abc", LanbeRel.MyLeft("abc", 5));
			Assert.Equal("bc", LanbeRel.MyRight("abc", 2));
			Assert.Equal("abc", LanbeRel.MyRight("abc", 5));
		}
		
		[Fact]
		public void CheckFlagCountsFromOne()
		{
			// Positions count from one, so the '1' in "0100" is flag 2; position 9 lies outside
			// the string and gives false.
			Assert.True(LanbeRel.CheckFlag("0100", 2));
			Assert.False(LanbeRel.CheckFlag("0100", 1));
			Assert.False(LanbeRel.CheckFlag("0100", 9));
		}
		
		[Fact]
		public void ToolsAppPathAndAnsi2OEM()
		{
			Assert.Equal(Path.GetDirectoryName(typeof(MyIni).Assembly.Location), global::LanbeRel.Tools.GetAppPath);
			Assert.Equal("#pfel *rgern", global::LanbeRel.Tools.Ansi2OEM("Äpfel ärgern"));
		}
	}
}
