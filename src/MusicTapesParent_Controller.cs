/*
 * Holds the tapes, resets all of them to the unplayed look, and can remember the playing tape so
 * its stop icon can be restored later.
 */
using UnityEngine;

public class MusicTapesParent_Controller : MonoBehaviour {

	public MusicTape[] tapes;

	public static MusicTapesParent_Controller instance = null;

	void Awake () {
		instance = this;
	}

	public void UnplayAllTapes_UI() {
		for (int i = tapes.Length - 1; i >= 0; i--) {
			tapes [i].UnplayMe ();
		}
	}

	MusicTape lastPlayingTape = null;

	public void CacheLastPlayingTape() {
		lastPlayingTape = null;

		// Scans from the end, so if several tapes report playing, the highest index is kept.
		for (int i = tapes.Length - 1; i >= 0; i--) {
			if (tapes [i].IsPlaying) {
				lastPlayingTape = tapes [i];
				break;
			}
		}
	}

	public void ClearLastPlatyingCache() {
		lastPlayingTape = null;
	}

	public void ResumeLastPlayingTape_UI() {
		if (lastPlayingTape != null) {
			lastPlayingTape.ResumeMe ();
		}
	}
}
