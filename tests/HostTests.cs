/*
 * Checks that an unknown button, slider, key or command answers with one error line ahead of the
 * unchanged screen, and that a later show prints that screen without the error.
 */
using Xunit;

public class HostTests
{
	[Fact]
	public void UnknownNameOrCommandSaysSoAndChangesNothing()
	{
		var s = new Session();
		string before = s.screen;
		Assert.Equal("no button named 'Nope'\n" + before, s.Do("click Nope"));
		Assert.Equal("no button named 'Yes'\n" + before, s.Do("click Yes"));
		Assert.Equal("no slider named 'Zoom'\n" + before, s.Do("slider Zoom 2"));
		Assert.Equal("unknown key 'enter' (only escape)\n" + before, s.Do("key enter"));
		Assert.StartsWith("unknown command 'jump'", s.Do("jump"));
		Assert.EndsWith("\n" + before, s.screen);
		Assert.Equal(before, s.Do("show"));
	}
}
