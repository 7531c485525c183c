// Stands in for FMOD Studio and its Unity integration (the sound device): keeps the values it is given and plays nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FMOD
{
	public enum RESULT { OK }
}

namespace FMOD.Studio
{
	public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }

	public enum PLAYBACK_STATE { PLAYING, SUSTAINING, STOPPED, STARTING, STOPPING }

	public class EventInstance
	{
		readonly string path;
		readonly Dictionary<string, ParameterInstance> parameters = new Dictionary<string, ParameterInstance>();
		PLAYBACK_STATE state = PLAYBACK_STATE.STOPPED;
		float volume = 1f;

		internal EventInstance(string path) { this.path = path; }

		public RESULT getParameter(string name, out ParameterInstance instance)
		{
			if (!parameters.TryGetValue(name, out instance)) parameters[name] = instance = new ParameterInstance();
			return RESULT.OK;
		}

		public RESULT start()
		{
			if (state != PLAYBACK_STATE.PLAYING) Debug.Log("[FMOD] start " + path);
			state = PLAYBACK_STATE.PLAYING;
			return RESULT.OK;
		}

		/// <summary>
		/// The mode is ignored: the state becomes STOPPED at once, unlike FMOD, where ALLOWFADEOUT
		/// passes through STOPPING.
		/// </summary>
		public RESULT stop(STOP_MODE mode)
		{
			if (state != PLAYBACK_STATE.STOPPED) Debug.Log("[FMOD] stop " + path);
			state = PLAYBACK_STATE.STOPPED;
			return RESULT.OK;
		}

		public RESULT release() { return RESULT.OK; }

		public RESULT setVolume(float volume)
		{
			this.volume = volume;
			return RESULT.OK;
		}
	}

	public class ParameterInstance
	{
		float value;

		public RESULT setValue(float value)
		{
			this.value = value;
			return RESULT.OK;
		}
	}
}

namespace FMODUnity
{
	[AttributeUsage(AttributeTargets.Field)]
	public class EventRefAttribute : Attribute { }

	public static class RuntimeManager
	{
		static bool muted;

		/// <summary>
		/// Any path gives an instance here, unlike FMOD, which throws EventNotFoundException for an
		/// unknown path.
		/// </summary>
		public static FMOD.Studio.EventInstance CreateInstance(string path) { return new FMOD.Studio.EventInstance(path); }

		public static void MuteAllEvents(bool muted)
		{
			if (RuntimeManager.muted != muted) Debug.Log("[FMOD] " + (muted ? "mute" : "unmute") + " all events");
			RuntimeManager.muted = muted;
		}
	}
}
