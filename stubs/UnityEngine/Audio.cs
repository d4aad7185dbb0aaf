// Stand-in for the engine's audio: silent clips with a name and a length; playing one prints its name.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			if (clip)
			{
				Console.WriteLine("[sound] " + clip.name);
			}
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("[sound] " + clip.name + " at " + position);
		}
	}
}
