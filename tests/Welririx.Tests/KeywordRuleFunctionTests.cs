/*
 * Exercises the string, conversion, date and arithmetic functions of KeywordRule by looking each
 * one up by name and argument types and then invoking it on a new instance. The constructor
 * switches the current culture to the invariant one, and Dispose restores the saved culture. xUnit
 * creates and disposes an instance for each test, so every number and date text below is read with
 * a dot as the decimal separator. Reflection wraps failures in TargetInvocationException, and
 * Throws unwraps it to check the inner exception type.
 */
using System;
using System.Globalization;
using System.Reflection;
using Welririx.Core.DataOutput;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// The rule function library, called by name through reflection as the output process does.
	/// </summary>
	public class KeywordRuleFunctionTests : DbTest, IDisposable
	{
		/// <summary>
		/// Captured before the constructor changes the culture, so that Dispose can put it back.
		/// </summary>
		private readonly CultureInfo m_Culture = CultureInfo.CurrentCulture;

		public KeywordRuleFunctionTests()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		public void Dispose()
		{
			CultureInfo.CurrentCulture = m_Culture;
		}

		/// <summary>Finds the overload matching the argument types (null stands for a string).</summary>
		private static object Invoke(string name, params object[] args)
		{
			Type[] types = new Type[args.Length];
			// GetMethod needs exact parameter types, and a null argument has no type, so null is
			// matched as a string parameter.
			for (int i = 0; i < args.Length; i++) types[i] = args[i] == null ? typeof(string) : args[i].GetType();
			MethodInfo m = typeof(KeywordRule).GetMethod(name, types);
			Assert.True(m != null, "no overload " + name);
			// Any exception thrown by the called function arrives wrapped in
			// TargetInvocationException.
			return m.Invoke(new KeywordRule(), args);
		}

		private static void Throws<T>(string name, params object[] args) where T : Exception
		{
			TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => Invoke(name, args));
			Assert.IsType<T>(e.InnerException);
		}

		private static DateTime D(int y, int m, int d)
		{
			return new DateTime(y, m, d);
		}

		[Fact]
		public void ConcatenationAndPadding()
		{
			Assert.Equal("abcd", Invoke("ConcatString", "ab", "cd"));
			// A null first part acts as empty text.
			Assert.Equal("x", Invoke("ConcatString", null, "x"));
			Assert.Equal("12", Invoke("ConcatString", 1m, 2m));
			// Numbers are joined as their invariant text ("1.5" and "2"), not added together.
			Assert.Equal("1.52", Invoke("ConcatString", 1.5d, 2d));

			// The pad text is repeated and cut to fill the width: 7 minus 2 leaves 5 characters,
			// which gives "ababa".
			Assert.Equal("ababa42", Invoke("LeftPad", "42", 7, "ab"));
			Assert.Equal("42ababa", Invoke("RightPad", "42", 7, "ab"));
			// An empty pad text returns the input unchanged, and an input longer than the width is
			// not cut.
			Assert.Equal("42", Invoke("LeftPad", "42", 7, ""));
			Assert.Equal("12345", Invoke("RightPad", "12345", 3, "0"));
			Assert.Equal("00042", Invoke("LeftPad", "42", 5, '0'));
			Assert.Equal("42***", Invoke("RightPad", "42", 5, '*'));

			// CenterPadL puts the odd extra character on the left (3 of the 5 go left, 2 go
			// right), and CenterPadR puts it on the right. Each side starts the pad text from its
			// beginning, hence "xyx" on the left and "xy" on the right.
			Assert.Equal("***ab**", Invoke("CenterPadL", "ab", 7, "*"));
			Assert.Equal("xyxabxy", Invoke("CenterPadL", "ab", 7, "xy"));
			Assert.Equal("***ab**", Invoke("CenterPadL", "ab", 7, '*'));
			Assert.Equal("**ab***", Invoke("CenterPadR", "ab", 7, "*"));
			Assert.Equal("**ab***", Invoke("CenterPadR", "ab", 7, '*'));
			// Nothing is added when the width is no greater than the input length.
			Assert.Equal("abc", Invoke("CenterPadL", "abc", 3, "*"));
			Assert.Equal("abc", Invoke("CenterPadR", "abc", 2, '*'));
		}

		[Fact]
		public void ReplacementAndFilters()
		{
			// Each match is replaced by that many spaces, so a count of 0 deletes the match.
			Assert.Equal("a  b  c", Invoke("Replace", "a-b-c", "-", 2));
			Assert.Equal("ab", Invoke("Replace", "a-b", "-", 0));
			Assert.Equal("a::b::c", Invoke("ReplaceCharacter", "a.b.c", ".", "::"));
			Assert.Equal("a,b", Invoke("ReplaceCharacter", "a.b", '.', ','));
			// The start index is zero-based: three characters from index 2 give "cde".
			Assert.Equal("cde", Invoke("Substring", "abcdef", 2, 3));
			Assert.Equal("ABC1", Invoke("ToUpper", "abC1"));
			// Length counts the surrounding spaces.
			Assert.Equal(4, Invoke("Length", " ab "));
			Assert.Equal("a b", Invoke("Trim", "  a b  "));
			Assert.Equal("a b  ", Invoke("TrimStart", "  a b  "));
			Assert.Equal("  a b", Invoke("TrimEnd", "  a b  "));

			// IsNumber keeps the superscript two, IsDigit drops it.
			Assert.Equal("1\u00B22", Invoke("StripNonNumericFromString", "a1b\u00B22"));
			Assert.Equal("12", Invoke("NonDigitFilter", "a1b\u00B22"));
			Assert.Equal("12", Invoke("StripNonNumericFromStringAfterTriming", " 1-2 "));
			// Letters outside ASCII, such as é, count as letters and are kept.
			Assert.Equal("a1\u00E9", Invoke("NonAlphaNumericFilter", "a-1 \u00E9!"));
			Assert.Equal("a1.23", Invoke("NonNumericDecimalFilter", "a1.2b3"));

			// The decimal point is removed from the number's text: 12.5 gives 125, and the decimal
			// 12.50 keeps its trailing zero, so it gives 1250.
			Assert.Equal(125d, Invoke("StripDecimalFromDouble", 12.5d));
			Assert.Equal(1250d, Invoke("StripDecimalFromDecimal", 12.50m));
			Assert.Equal(125d, Invoke("StripDecimalFromFloat", 1.25f));
			// The string forms keep both the sign and the leading zero, so -0.5 becomes "-05" and
			// 0.1250 becomes "01250".
			Assert.Equal("-05", Invoke("StripDecimalFromDoubleForString", -0.5d));
			Assert.Equal("01250", Invoke("StripDecimalFromDecimalForString", 0.1250m));
			Assert.Equal("15", Invoke("StripDecimalFromFloatForString", 1.5f));

			// The masks are split by the separator and inserted before the matching positions,
			// which count in the unmasked input: positions 3 and 5 give "123", "-", "45", "-",
			// "6789".
			Assert.Equal("123-45-6789", Invoke("MaskString", "123456789", ",", "-,-", "3,5"));
			Assert.Equal("(12)3", Invoke("MaskString", "123", ";", "(;)", "0;2"));
			// A position that is not a number leaves the input unchanged, and so do mask and
			// position lists of different lengths.
			Assert.Equal("123456789", Invoke("MaskString", "123456789", ",", "-,-", "3,x"));
			Assert.Equal("123456789", Invoke("MaskString", "123456789", ",", "-", "3,5"));
			Assert.Equal("", Invoke("MaskString", "", ",", "-", "3"));

			// The list is split on each separator character and every entry is removed, and an
			// entry may be an ordinary letter, as "b" shows.
			Assert.Equal("555123", Invoke("RemoveSpecialCharacters", "(555) 123", ",", "(,), "));
			Assert.Equal("ac", Invoke("RemoveSpecialCharacters", "a-b.c", "|;", "-|b;."));
		}

		[Fact]
		public void ConversionsAndRounding()
		{
			Assert.Equal("2.5", Invoke("DoubleToString", 2.5d));
			Assert.Equal("2.50", Invoke("DecimalToString", 2.50m));
			Assert.Equal("-7", Invoke("IntegerToString", -7));
			// Convert.ToInt32 rounds halves to even.
			Assert.Equal(2, Invoke("DoubleToInteger", 2.5d));
			Assert.Equal(-2, Invoke("DecimalToInterger", -2.5m));

			// The text is trimmed before parsing.
			Assert.Equal(1.5d, Invoke("StringToDouble", " 1.5 "));
			Assert.Equal(12, Invoke("StringToInt", "12"));
			Assert.Equal(1.25m, Invoke("StringToDecimal", "1.25"));
			// The cast makes null a single argument, whereas a bare null would be taken as the
			// whole params array.
			Assert.Equal(0m, Invoke("StringToDecimal", (string)null));
			// The format is trimmed too, so its surrounding spaces need not appear in the input.
			Assert.Equal(new DateTime(2024, 3, 15, 8, 5, 0), Invoke("StringToDateTime", "2024-03-15 08:05", " yyyy-MM-dd HH:mm "));

			// Midpoints round to even: 2.345 becomes 2.34, and 2.5 becomes 2.
			Assert.Equal(2.34m, Invoke("Round", 2.345m, 2));
			Assert.Equal(2d, Invoke("Round", 2.5d, 0));
			// DoubleRound keeps significant digits, not decimals: 3 digits of 1234.5678 give 1230,
			// and 2 digits of 0.00123 give 0.0012.
			Assert.Equal(1230d, Invoke("DoubleRound", 1234.5678d, 3));
			Assert.Equal(0.0012d, Invoke("DoubleRound", 0.00123d, 2));
			// IntegerRound also keeps significant digits. -1245 at 3 digits lies halfway between
			// -1240 and -1250 and goes to -1240, whose third digit is even.
			Assert.Equal(1200, Invoke("IntegerRound", 1234, 2));
			Assert.Equal(-1240, Invoke("IntegerRound", -1245, 3));
			// Truncation moves toward negative infinity, so -1.251 becomes -1.26 and not -1.25.
			Assert.Equal(1.25d, Invoke("DoubleTruncate", 1.259d, 2));
			Assert.Equal(-1.26d, Invoke("DoubleTruncate", -1.251d, 2));

			// The second argument is the count of implied decimals: "12345" with 2 gives 123.45,
			// and a blank amount gives 0.
			Assert.Equal(123.45m, Invoke("AmountToDecimal", "12345", 2));
			Assert.Equal(0m, Invoke("AmountToDecimal", "  ", 2));
		}

		[Fact]
		public void Dates()
		{
			Assert.Equal("20240305", Invoke("FormatDate", D(2024, 3, 5), "yyyyMMdd"));
			// Adding days drops the time of day.
			Assert.Equal(D(2024, 3, 6), Invoke("AddDays", new DateTime(2024, 3, 5, 13, 30, 0), 1));
			// January 31 plus one month is clamped to the last day of February 2024, and the time
			// is dropped.
			Assert.Equal(D(2024, 2, 29), Invoke("AddMonth", new DateTime(2024, 1, 31, 9, 0, 0), 1));
			// A leap day plus one year is clamped to February 28.
			Assert.Equal(D(2025, 2, 28), Invoke("AddYear", D(2024, 2, 29), 1));
			Assert.Equal(DateTime.Today, Invoke("TodaysDate"));

			// 2024-03-08 is a Friday.
			Assert.Equal(D(2024, 3, 11), Invoke("AddBusinessDays", D(2024, 3, 8), 1));
			// Weekends are skipped in both directions: Friday plus 3 business days is the next
			// Wednesday, and Monday minus 1 is the Friday before.
			Assert.Equal(D(2024, 3, 13), Invoke("AddBusinessDays", D(2024, 3, 8), 3));
			Assert.Equal(D(2024, 3, 8), Invoke("AddBusinessDays", D(2024, 3, 11), -1));

			// Friday + 1 is Saturday, moved forward to Monday; Monday - 1 is Sunday, moved back to Friday.
			Assert.Equal(D(2024, 3, 11), Invoke("AddTillBusinessDate", D(2024, 3, 8), 1, true));
			Assert.Equal(D(2024, 3, 8), Invoke("AddTillBusinessDate", D(2024, 3, 11), -1, false));
			// The search starts the day after, so a computed business day still moves on.
			Assert.Equal(D(2024, 3, 7), Invoke("AddTillBusinessDate", D(2024, 3, 6), 0, true));
		}

		/// <summary>
		/// Each case computes end minus start in the named unit, and "d" and "m" give the same
		/// results as "D" and "M". Days count only whole days, so 9 days and 12 hours give 9.
		/// Months count calendar months, so January 31 to February 1 is 1. The 4 years match 1460
		/// days divided by 365, not the calendar difference of 3. Weeks are 20 days divided by 7,
		/// truncated to 2.
		/// </summary>
		[Theory]
		[InlineData("2024-03-10 12:00", "2024-03-01", "D", 9)]
		[InlineData("2024-03-01", "2024-03-10", "d", -9)]
		[InlineData("2024-02-01", "2024-01-31", "M", 1)]
		[InlineData("2023-01-15", "2024-03-01", "m", 14)]
		[InlineData("2023-12-31", "2020-01-01", "Y", 4)]
		[InlineData("2024-03-21", "2024-03-01", "W", 2)]
		[InlineData("2024-03-21", "2024-03-01", "Q", 0)]
		public void DateDiffByInterval(string end, string start, string interval, int expected)
		{
			DateTime e = DateTime.Parse(end, CultureInfo.InvariantCulture);
			DateTime s = DateTime.Parse(start, CultureInfo.InvariantCulture);
			Assert.Equal(expected, Invoke("DateDiff", e, s, interval));
		}

		[Fact]
		public void Arithmetic()
		{
			// The int-only overloads return the absolute value; the others keep the sign.
			Assert.Equal(3, Invoke("AddNumbers", -5, 2));
			Assert.Equal(-3d, Invoke("AddNumbers", -5d, 2d));
			Assert.Equal(-3m, Invoke("AddNumbers", -5m, 2m));
			// The overloads that take a string parse it and keep the sign.
			Assert.Equal(-3, Invoke("AddNumbers", "-5", 2));
			Assert.Equal(3.5d, Invoke("AddNumbers", "1.5", 2d));

			Assert.Equal(12, Invoke("MultiplyNumbers", -3, 4));
			Assert.Equal(-12d, Invoke("MultiplyNumbers", -3d, 4d));
			Assert.Equal(-3.0m, Invoke("MultiplyNumbers", -1.5m, 2m));
			Assert.Equal(3.75m, Invoke("MultiplyNumbers", 1.5m, "2.5"));

			Assert.Equal(3, Invoke("SubtractNumbers", 2, 5));
			Assert.Equal(-3d, Invoke("SubtractNumbers", 2d, 5d));
			Assert.Equal(-3m, Invoke("SubtractNumbers", 2m, 5m));
			Assert.Equal(-3, Invoke("SubtractNumbers", "2", 5));
			Assert.Equal(1.5d, Invoke("SubtractNumbers", "2.5", 1d));
			Assert.Equal(-2d, Invoke("SubtractNumbers", "0.5", "2.5"));

			// Integer division truncates -7/2 to -3, and the int overload returns its absolute
			// value.
			Assert.Equal(3, Invoke("DivideNumbers", -7, 2));
			// Double division by zero yields infinity instead of throwing.
			Assert.Equal(double.PositiveInfinity, Invoke("DivideNumbers", 1d, 0d));
			Assert.Equal(-3.5m, Invoke("DivideNumbers", -7m, 2m));
			Assert.Equal(-3, Invoke("DivideNumbers", "-7", 2));
			Assert.Equal(3.5d, Invoke("DivideNumbers", "7", 2d));
			Assert.Equal(-3.5d, Invoke("DivideNumbers", "-7", "2"));
			// The remainder takes the sign of the dividend, as C#'s % operator does.
			Assert.Equal(-1, Invoke("GetRemainder", -7, 3));

			// The second argument maps inputs to outputs as "input:output" pairs. An input with no
			// pair comes back unchanged, and when two pairs share an input the first one wins.
			Assert.Equal(0, Invoke("Decision", 10, "10:0,11:1"));
			Assert.Equal(1, Invoke("Decision", 11, "10:0,11:1"));
			Assert.Equal(5, Invoke("Decision", 5, "10:0,11:1"));
			Assert.Equal(7, Invoke("Decision", 10, "10:7,10:0"));
		}

		/// <summary>
		/// Digits are multiplied by the weights in turn and the products are summed. LTOR 1234 with
		/// 2,1 gives 1x2+2x1+3x2+4x1=14, and add 1 raises that by one per digit to 18. RTOL starts
		/// at the last digit: 4x3+3x2+2x1+1x0=20. The weights repeat for longer accounts, and
		/// leftover weights are dropped for shorter ones (12 gives 2x3+1x2=8). Lowercase "rtol" is
		/// read left to right, which gives 10.
		/// </summary>
		[Theory]
		[InlineData("1234", "2,1", "LTOR", 0, 14)]
		[InlineData("1234", "2,1", "LTOR", 1, 18)]
		[InlineData("1234", "3,2,1,0", "RTOL", 0, 20)]
		[InlineData("12345", "2,1,3", "LTOR", 0, 26)]
		[InlineData("12345", "2,1,3", "RTOL", 0, 28)]
		[InlineData("1234", "3,2,1,0", "rtol", 0, 10)]
		[InlineData("12", "3,2,1", "RTOL", 0, 8)]
		public void MultiplyAndAddWeights(string account, string pattern, string direction, int add, int expected)
		{
			Assert.Equal(expected, Invoke("MultiplyAndAdd", account, pattern, direction, add));
		}

		[Fact]
		public void ErrorPaths()
		{
			// Start 2 plus length 5 runs past the end of "abc".
			Throws<ArgumentOutOfRangeException>("Substring", "abc", 2, 5);
			Throws<ArgumentOutOfRangeException>("LeftPad", "ab", -1, 'x');
			Throws<ArgumentException>("Replace", "abc", "", 1);
			Throws<ArgumentOutOfRangeException>("NonNumericDecimalFilter", "123");
			Throws<FormatException>("StringToDateTime", "2024/03/05", "yyyy-MM-dd");
			// An empty date text is refused with its own message instead of a FormatException.
			TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => Invoke("StringToDateTime", "", "yyyy"));
			Assert.Equal("NULL DateTime value.", e.InnerException.Message);
			Throws<FormatException>("AmountToDecimal", "12a", 2);
			Throws<FormatException>("MultiplyNumbers", 1m, "x");
			Throws<DivideByZeroException>("DivideNumbers", 1, 0);
			// A zero integer divisor throws even when the dividend comes from a string, unlike the
			// double overload.
			Throws<DivideByZeroException>("DivideNumbers", "1", 0);
			Throws<DivideByZeroException>("GetRemainder", 1, 0);
			// The key "1-2" fails to parse and throws FormatException, while "1" parses but has no
			// output part, so indexing it throws.
			Throws<FormatException>("Decision", 1, "1-2");
			Throws<IndexOutOfRangeException>("Decision", 1, "1");
			Throws<FormatException>("MultiplyAndAdd", "12a", "1", "LTOR", 0);
			// A count of zero business days throws.
			Throws<IndexOutOfRangeException>("AddBusinessDays", D(2024, 3, 8), 0);
			// Positions given in descending order throw.
			Throws<ArgumentOutOfRangeException>("MaskString", "123456789", ",", "-,-", "5,3");
			// The list "a," ends in an empty entry.
			Throws<ArgumentException>("RemoveSpecialCharacters", "a,b", ",", "a,");
		}
	}
}
