using UnityEngine;
using Xunit;

public class SoundTests
{
	static void Start(string dir)
	{
		Boot.Start(dir);
		GameHost.Wait(1);
	}

	[Fact]
	public void MusicOptionMutesAndResumesAndHoldsOverARestart()
	{
		// An earlier session bought tape Two and played it last.
		string dir = Boot.NewDevice("\"music_Two\":1,\"lastPlayedMusic\":1");
		Start(dir);
		Music_Controller music = Music_Controller.instance;
		Assert.True(music.GetBoughtMusic(MusicList.Two));
		Assert.Equal(MusicList.Two, music.LastPlayedMusic);
		Assert.True(music.musicSource.isPlaying && !music.IsMute());
		Assert.Same(music.GetMusicClip(music.LastPlayedMusic), music.musicSource.clip);

		GameHost.Run("tap GameOption.MusicButton");
		Assert.True(music.IsMute() && GameOption.musicIsMute);
		GameHost.Run("tap GameOption.MusicButton");
		Assert.False(music.IsMute());
		Assert.True(music.musicSource.isPlaying);

		// Muted again, the option holds over a restart, and the bought tape is still the one loaded.
		GameHost.Run("tap GameOption.MusicButton");
		PlayerPrefs.Save();
		Start(dir);
		Assert.True(Music_Controller.instance.IsMute() && GameOption.musicIsMute);
		Assert.Equal(MusicList.Two, Music_Controller.instance.LastPlayedMusic);
		Assert.Same(Music_Controller.instance.GetMusicClip(MusicList.Two), Music_Controller.instance.musicSource.clip);
	}
}
