// Stand-in for the Unity engine's animation and effects: legacy Animation (clips given by the scene as plain data:
// length, looping, motion and events), Animator (keeps its parameters; a trigger plays the Animation clip of its
// name, if the scene gave one), ParticleSystem (keeps its state; the box its particles reach, Domet).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public object Vrednost;
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode;
		public List<AnimationEvent> Dogadjaji = new List<AnimationEvent>();
		// motion: local position of the animated object at time t from the clip's start (null: no motion)
		public Func<float, Vector3> Kretanje;
		public void AddEvent(AnimationEvent e) { Dogadjaji.Add(e); }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time;
		public bool enabled;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> stanja = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		static List<Animation> sve = new List<Animation>();

		public void AddClip(AnimationClip c, string ime) { c.name = ime; stanja[ime] = new AnimationState { name = ime, clip = c, wrapMode = c.wrapMode }; if (clip == null) clip = c; }
		public AnimationState this[string ime]
		{
			get { AnimationState s; if (!stanja.TryGetValue(ime, out s)) { AddClip(new AnimationClip(), ime); s = stanja[ime]; } return s; }
		}
		public AnimationClip GetClip(string ime) { AnimationState s; return stanja.TryGetValue(ime, out s) ? s.clip : null; }

		public bool Play(string ime)
		{
			if (string.IsNullOrEmpty(ime)) return false;
			foreach (AnimationState s in stanja.Values) s.enabled = false;
			AnimationState st = this[ime];
			st.enabled = true; st.time = 0;
			if (!sve.Contains(this)) sve.Add(this);
			if (st.clip.Kretanje != null) transform.localPosition = st.clip.Kretanje(0);
			Motor.Ispisi("anim: " + name + " " + ime);
			return true;
		}
		public void Stop(string ime) { if (stanja.ContainsKey(ime)) stanja[ime].enabled = false; }

		internal static void KorakSvih(float dt)
		{
			sve.RemoveAll(a => a.unisten);
			foreach (Animation a in sve.ToArray())
				if (a.enabled && a.gameObject.activeInHierarchy) a.Korak(dt);
		}
		void Korak(float dt)
		{
			foreach (AnimationState s in stanja.Values.Where(s => s.enabled).ToArray())
			{
				float pre = s.time;
				s.time += dt * s.speed;
				bool petlja = s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong || (s.wrapMode == WrapMode.Default && wrapMode == WrapMode.Loop);
				foreach (AnimationEvent e in s.clip.Dogadjaji)
					if (e.time > pre && e.time <= s.time || (pre == 0 && e.time == 0 && s.time > 0))
						gameObject.SendMessage(e.functionName, e.Vrednost, SendMessageOptions.DontRequireReceiver);
				if (s.time >= s.clip.length)
				{
					if (petlja) s.time %= Mathf.Max(s.clip.length, 1e-4f);
					else { s.time = s.clip.length; s.enabled = s.wrapMode == WrapMode.ClampForever; }
				}
				if (s.clip.Kretanje != null) transform.localPosition = s.clip.Kretanje(s.time);
			}
		}
	}

	// keeps the parameters it is given; the host and tests read them
	public class Animator : Behaviour
	{
		public Dictionary<string, object> Parametri = new Dictionary<string, object>();
		public float speed = 1;
		void Postavi(string k, object v)
		{
			object bilo;
			if (Parametri.TryGetValue(k, out bilo) && Equals(bilo, v) && !(v is string)) return;
			Parametri[k] = v;
			Motor.Ispisi("animator: " + name + " " + k + "=" + v);
		}
		static Dictionary<int, string> imena = new Dictionary<int, string>();
		public static int StringToHash(string s) { int h = s.GetHashCode(); imena[h] = s; return h; }
		static string Ime(int h) { string s; return imena.TryGetValue(h, out s) ? s : h.ToString(); }
		public void SetInteger(int k, int v) { Postavi(Ime(k), v); }
		public int GetInteger(int k) { return GetInteger(Ime(k)); }
		public bool Pusten = true;
		public void StartPlayback() { Pusten = false; }
		public void StopPlayback() { Pusten = true; }
		public void SetBool(string k, bool v) { Postavi(k, v); }
		public void SetInteger(string k, int v) { Postavi(k, v); }
		public void SetFloat(string k, float v) { Postavi(k, v); }
		// the controller's transition, as data: a trigger plays the clip the scene gave an Animation under its name
		public void SetTrigger(string k) { Postavi(k, "trigger"); Animation a = GetComponent<Animation>(); if (a != null && a.GetClip(k) != null) a.Play(k); }
		public int GetInteger(string k) { object v; return Parametri.TryGetValue(k, out v) && v is int ? (int)v : 0; }
		public float GetFloat(string k) { object v; return Parametri.TryGetValue(k, out v) && v is float ? (float)v : 0; }
	}

	public struct ParticleCollisionEvent
	{
		public Vector3 intersection;
		public Component colliderComponent;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10, startLifetime = 1;
		public Color startColor = Color.white;
		public bool enableEmission = true, playOnAwake = true;
		public int maxParticles = 1000;
		public int Emitovano;
		// the box its particles reach, centred on its object (zero: they touch nothing): see Fizika's particle collisions
		public Vector3 Domet;
		public void Emit(int n) { Emitovano += n; }
		public void Emit(Vector3 pos, Vector3 brzina, float velicina, float trajanje, Color32 boja) { Emitovano++; }
		public int GetSafeCollisionEventSize() { return 1; }
		public int GetCollisionEvents(GameObject go, ParticleCollisionEvent[] dogadjaji)
		{
			if (dogadjaji.Length > 0) dogadjaji[0] = new ParticleCollisionEvent { intersection = go.transform.position, colliderComponent = go.GetComponent<Collider>() };
			return Math.Min(1, dogadjaji.Length);
		}
	}
}
