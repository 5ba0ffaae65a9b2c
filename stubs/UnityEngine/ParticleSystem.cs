// Stand-in for the Unity engine: ParticleSystem, keeping its settings and counting live particles (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Particles live startLifetime seconds; a playing system emits emissionRate a second and, unless it
	/// loops, stops after duration. IsAlive while playing or while particles remain. Plays when its object
	/// becomes active if playOnAwake.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 5f;
		public float startLifetime = 5f;
		public bool playOnAwake = true;
		internal float rate = 10f;
		internal float size = 1f;
		internal float speed = 5f;
		internal Color color = Color.white;
		internal bool looping = true;
		internal bool playing;
		internal float playTime;
		internal float emitCarry;
		internal List<float> ages = new List<float>();

		internal override void OnAttached() { Engine.ticking.Add(this); }

		internal override void OnActiveChanged(bool nowActive)
		{
			if (nowActive && playOnAwake) Play();
		}

		public float emissionRate { get { return rate; } set { rate = value; } }
		public float startSize { get { return size; } set { size = value; } }
		public float startSpeed { get { return speed; } set { speed = value; } }
		public Color startColor { get { return color; } set { color = value; } }
		public bool loop { get { return looping; } set { looping = value; } }
		public MainModule main { get { return new MainModule(this); } }

		public void Emit(int count)
		{
			for (int i = 0; i < count; i++) ages.Add(0f);
		}

		public void Clear() { ages.Clear(); }

		public void Play()
		{
			if (!playing) playTime = 0f;
			playing = true;
		}

		public void Stop() { playing = false; }

		public bool IsAlive() { return playing || ages.Count > 0; }

		internal override void Tick(float dt)
		{
			for (int i = ages.Count - 1; i >= 0; i--)
			{
				ages[i] += dt;
				if (ages[i] >= startLifetime) ages.RemoveAt(i);
			}
			if (!playing) return;
			playTime += dt;
			emitCarry += rate * dt;
			int n = (int)emitCarry;
			emitCarry -= n;
			Emit(n);
			if (!looping && playTime >= duration) playing = false;
		}

		/// <summary>A view on its system: what is set through a copy reaches the system.</summary>
		public struct MainModule
		{
			ParticleSystem system;

			internal MainModule(ParticleSystem system) { this.system = system; }

			public MinMaxCurve startSize
			{
				get { return system.size; }
				set { system.size = value.constant; }
			}
		}

		public struct MinMaxCurve
		{
			internal float constant;

			public static implicit operator MinMaxCurve(float constant)
			{
				MinMaxCurve c = new MinMaxCurve();
				c.constant = constant;
				return c;
			}
		}
	}
}
