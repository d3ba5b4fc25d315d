/*
 * Static vibration entry points: single pulses whose milSec argument defaults to 250, a pattern
 * call taking an array of long durations and an int repeat, a cancel call, and a platform check
 * returning a bool.
 */
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x20000D5")]
public static class VibrationControl
{
	[Token(Token = "0x60004A3")]
	[Address(RVA = "0x1552760", Offset = "0x1552760", VA = "0x1552760")]
	public static void Vibrate(long milSec = 250L)
	{
	}

	[Address(RVA = "0x1552898", Offset = "0x1552898", VA = "0x1552898")]
	[Token(Token = "0x60004A4")]
	public static void VibrateNonStatic(long milSec = 250L)
	{
	}

	/// <summary>
	/// The pattern array and repeat value are passed in as given, with no default for either.
	/// </summary>
	[Address(RVA = "0x15529C8", Offset = "0x15529C8", VA = "0x15529C8")]
	[Token(Token = "0x60004A5")]
	public static void VibratePattern(long[] pattern, int repeat)
	{
	}

	[Token(Token = "0x60004A6")]
	[Address(RVA = "0x1552B38", Offset = "0x1552B38", VA = "0x1552B38")]
	public static void CancelVibrate()
	{
	}

	[Token(Token = "0x60004A7")]
	[Address(RVA = "0x1552890", Offset = "0x1552890", VA = "0x1552890")]
	public static bool IsAndroid()
	{
		return default(bool);
	}
}
