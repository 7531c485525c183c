using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SoundTests
{
	static void Start(string dir)
	{
		GameHost.Boot(dir);
		Assert.True(GameHost.Until(() => SceneManager.GetActiveScene().name == "sce_game", 10));
		GameHost.Wait(1);
	}

	[Fact]
	public void MusicOptionMutesAndResumesAndATapeBoughtPlays()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Start(dir);
		Music_Controller music = Music_Controller.instance;
		Assert.True(music.musicSource.isPlaying && !music.IsMute());
		Assert.Same(music.GetMusicClip(music.LastPlayedMusic), music.musicSource.clip);

		GameHost.Run("tap GameOption.MusicButton");
		Assert.True(music.IsMute() && GameOption.musicIsMute);
		GameHost.Run("tap GameOption.MusicButton");
		Assert.False(music.IsMute());
		Assert.True(music.musicSource.isPlaying);

		// A tape bought while the music is off plays, and turns the music back on.
		GameHost.Run("tap GameOption.MusicButton");
		MusicTape tape = MusicTapesParent_Controller.instance.tapes.First(t => !t.defaultOpen && t.musicNum != music.LastPlayedMusic);
		PlayerProperty_Controller.instance.AddMoney(tape.myCost);
		tape.TapeButton();
		Assert.True(music.GetBoughtMusic(tape.musicNum));
		Assert.Equal(tape.musicNum, music.LastPlayedMusic);
		Assert.Same(music.GetMusicClip(tape.musicNum), music.musicSource.clip);
		Assert.True(music.musicSource.isPlaying && !music.IsMute());

		// Muted again, the option holds over a restart, and the bought tape is still the one loaded.
		GameHost.Run("tap GameOption.MusicButton");
		PlayerPrefs.Save();
		Start(dir);
		Assert.True(Music_Controller.instance.IsMute() && GameOption.musicIsMute);
		Assert.Equal(tape.musicNum, Music_Controller.instance.LastPlayedMusic);
		Assert.Same(Music_Controller.instance.GetMusicClip(tape.musicNum), Music_Controller.instance.musicSource.clip);
	}
}
