/*
 * Runs the built game as a child process for each test, feeding it a command script on standard
 * input with LANG and RUNTIME_PLATFORM set, and checks what it prints. Values turns the show lines
 * of one object into the numbers of one field in printed order, so a test can compare a field
 * across successive shows. A click is always written as a down line followed by an up line, since
 * buttons click only in the frame where the mouse is released.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Path buttons at screen y 585 START, 495 PLAY FROM HALFWAY, 465 SWITCH, 435 REVERSE; "start" 890 54, home 36 300.
public class JobTests
{
	static string Run(string input, string lang = "C.UTF-8", string platform = "LinuxPlayer")
	{
		var start = new ProcessStartInfo("dotnet", AppContext.BaseDirectory + "Game.dll")
		{ RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["LANG"] = lang;
		start.Environment["RUNTIME_PLATFORM"] = platform;
		using var game = Process.Start(start);
		game.StandardInput.Write(input);
		// Closing input makes the game's ReadLine return null, which ends its loop so ReadToEnd
		// can finish.
		game.StandardInput.Close();
		return game.StandardOutput.ReadToEnd();
	}

	/// <summary>
	/// The pattern takes lines that begin with the object name and lazily finds the first match of
	/// the field, capturing digits, sign, dot and exponent; a line "PathA ... percent 0.6" gives
	/// 0.6.
	/// </summary>
	static float[] Values(string output, string name, string field) =>
		Regex.Matches(output, $@"^{name} .*?{field} ([-\d.E]+)", RegexOptions.Multiline)
			.Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();

	[Fact]
	public void SplashSizesTheLogoThenLoadsLevelOne()
	{
		string output = Run("wait 0.1\nshow\nwait 0.2\nscreen 720 1280\nwait 0.02\nshow\n");
		int logo = output.IndexOf("pixelInset (0, 0, 240, 240)");
		// wait 0.1 is five frames; the 240 inset must be printed before LoadLevel 1 appears.
		Assert.InRange(logo, 0, output.IndexOf("LoadLevel 1"));
		Assert.Contains("pixelInset (0, 0, 288, 288)", output);
	}

	[Fact]
	public void InstructionsDriftFollowTheDragAndLeaveByTheirButtons()
	{
		string output = Run("wait 1\nshow\ndown 500 300\ndrag 500 400\nshow\nup\ndown 890 54\nup\nshow\ndown 36 300\nup\n");
		float[] scroll = Values(output, "Instructions", "scroll");
		// The drag moves the mouse up by 100 pixels, and scroll must drop by more than 15 between
		// the two shows.
		Assert.True(scroll[0] < 0 && scroll[1] < scroll[0] - 15);
		Assert.Matches(@"LoadLevel #main\n(.*\n)*Label please wait .*\nLabel loading\.\.\. ", output);
		Assert.EndsWith("LoadLevel #Menu\n", output);
	}

	[Theory]
	[InlineData("el_GR.UTF-8", "textElTex")]
	[InlineData("pl_PL.UTF-8", "textPlTex")]
	[InlineData("de_DE.UTF-8", "textEnTex")]
	public void PictureFollowsTheSystemLanguage(string lang, string picture) =>
		Assert.Contains($"DrawTexture {picture} ", Run("wait 0.02\nshow\n", lang));

	[Fact]
	public void PictureIsPulledBackPastEitherEnd()
	{
		string output = Run("down 500 600\ndrag 500 0\nup\nshow\nwait 20\nshow\n"
			+ "down 500 0\ndrag 500 3000\ndrag 500 6000\nshow\nup\nwait 20\nshow\n");
		float[] scroll = Values(output, "Instructions", "scroll");
		Assert.True(0 < scroll[1] && scroll[1] < scroll[0]);
		Assert.True(scroll[2] < scroll[3] && scroll[3] < Values(output, "Instructions", "scrollMax")[3]);
	}

	[Theory]
	[InlineData("Escape")]
	[InlineData("Menu")]
	public void BackOrMenuKeyQuitsOnAndroid(string key) =>
		Assert.Equal("Quit\n", Run($"key {key}\nshow\n", platform: "Android"));

	[Fact]
	public void KeysAreIgnoredOffAndroidAndPausingQuits()
	{
		// pause makes the game quit, so the second show never runs; a single Wheel line proves the
		// keys before it did not quit.
		string output = Run("resume\nkey Escape\nkey Menu\nshow\npause\nshow\n");
		Assert.Single(Regex.Matches(output, "^Wheel ", RegexOptions.Multiline));
		Assert.EndsWith("\nQuit\n", output);
	}

	[Fact]
	public void StartPlaysPathA() =>
		Assert.Matches(@"PathA .* playing True percent 0\.", Run("down 100 585\nup\nwait 1\nshow\n"));

	[Fact]
	public void HalfwayReverseAndSwitchDriveThePaths()
	{
		string output = Run("down 100 495\nup\nwait 1\nshow\ndown 100 435\nup\nwait 1\nshow\ndown 100 465\nup\nshow\n");
		float[] percent = Values(output, "PathA", "percent");
		// Seeking to 0.5 and then playing 50 frames at the path stub's 10 s duration adds 0.1,
		// giving about 0.6.
		Assert.InRange(percent[0], 0.55f, 0.65f);
		Assert.True(percent[1] < percent[0]);
		// After the switch PathA is stopped, which prints its percent as 0, while PathB plays.
		Assert.Matches(@"PathA .* playing False percent 0\nPathB .* playing True", output);
	}

	// Each phase lasts under 10 s and a frame at least: frame by frame, both show within 20 s.
	[Fact]
	public void CloudEmitterTurnsOnAndOff()
	{
		// 1005 waits of one frame each cover 20.1 s, each followed by a show.
		string output = Run(string.Concat(Enumerable.Repeat("wait 0.02\nshow\n", 1005)));
		Assert.Contains("emit True", output);
		Assert.Contains("emit False", output);
	}

	[Fact]
	public void WheelTurnsAndBobs()
	{
		string output = Run("wait 0.3\nshow\nwait 0.3\nshow\nwait 0.3\nshow\n");
		// The pattern skips the x and y of rotation, so the captured values are the z angles.
		float[] angle = Values(output, "Wheel", @"rotation \(0, 0,");
		Assert.NotEqual(angle[0], angle[1]);
		Assert.All(Values(output, "Wheel", @"localPosition \(0,"), y => Assert.InRange(y, 0.044f, 0.056f));
	}
}
