// Stand-in for Unity's built-in components and services (UnityEngine): physics bodies and colliders
// with no physics world, Animation holding named clips, Camera, AudioSource, Renderer, Material and
// the achievements service behind Social. Each keeps its state; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The engine's loop moves a non-kinematic body by its velocity every fixed step.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;

		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public readonly Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	/// <summary>
	/// There is no physics world: a ray hits nothing.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;

		public Vector3 normal;

		public Collider collider;
	}

	[Serializable]
	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }

		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	[Serializable]
	public class AnimationState
	{
		public string name;

		public AnimationClip clip;

		public float speed = 1f;

		public float length { get { return clip.length; } }
	}

	/// <summary>
	/// Holds named clips; Play and CrossFade set the one playing.
	/// </summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;

		private List<AnimationState> states = new List<AnimationState>();

		private string playing;

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, clip = clip });
			if (this.clip == null)
			{
				this.clip = clip;
			}
		}

		/// <summary>
		/// The name of the clip playing, or null.
		/// </summary>
		public string playingClip { get { return playing; } }

		public bool isPlaying { get { return playing != null; } }

		public bool Play()
		{
			AnimationState state = states.FirstOrDefault(s => s.clip == clip);
			return state != null && Play(state.name);
		}

		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null)
			{
				Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			playing = name;
			return true;
		}

		public void CrossFade(string name) { Play(name); }

		public void CrossFade(string name, float fadeLength) { Play(name); }

		public void Rewind() { }
	}

	public class Camera : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Keeps the clips it was asked to play, in order.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public bool mute;

		public float pitch = 1f;

		public List<AudioClip> played = new List<AudioClip>();

		public void Stop() { }

		public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	/// <summary>
	/// The achievements service: keeps each progress report.
	/// </summary>
	public static class Social
	{
		public static readonly List<string> reported = new List<string>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			reported.Add(achievementID + " " + progress);
			Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
		}
	}
}
