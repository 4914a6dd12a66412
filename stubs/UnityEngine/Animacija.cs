// Stand-in for the Unity engine's animation and effects: legacy Animation (clips given by the scene as plain data:
// length, looping, motion and events), Animator (keeps its parameters; a trigger plays the Animation clip of its
// name, if the scene gave one), ParticleSystem (keeps its state; the box its particles reach, Domet).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers, PlayNow }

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
		public bool legacy = true;
		public void AddEvent(AnimationEvent e) { Dogadjaji.Add(e); }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time, weight = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return time / clip.length; } set { time = value * clip.length; } }
	}

	public class Animation : Behaviour, IEnumerable<AnimationState>
	{
		Dictionary<string, AnimationState> stanja = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		static List<Animation> sve = new List<Animation>();

		public void AddClip(AnimationClip c, string ime) { c.name = ime; stanja[ime] = new AnimationState { name = ime, clip = c, wrapMode = c.wrapMode }; if (clip == null) clip = c; }
		public AnimationState this[string ime]
		{
			get { AnimationState s; if (!stanja.TryGetValue(ime, out s)) { AddClip(new AnimationClip(), ime); s = stanja[ime]; } return s; }
		}
		public IEnumerator<AnimationState> GetEnumerator() { return stanja.Values.ToList().GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public int GetClipCount() { return stanja.Count; }
		public AnimationClip GetClip(string ime) { AnimationState s; return stanja.TryGetValue(ime, out s) ? s.clip : null; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode m) { return Play(); }
		public bool Play(string ime, PlayMode m) { return Play(ime); }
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
		public void CrossFade(string ime) { Play(ime); }
		public void CrossFade(string ime, float t) { Play(ime); }
		public AnimationState PlayQueued(string ime) { if (!isPlaying) Play(ime); return this[ime]; }
		public void Stop() { foreach (AnimationState s in stanja.Values) s.enabled = false; }
		public void Stop(string ime) { if (stanja.ContainsKey(ime)) stanja[ime].enabled = false; }
		public void Rewind() { foreach (AnimationState s in stanja.Values) s.time = 0; }
		public void Sample() { }
		public bool isPlaying { get { return stanja.Values.Any(s => s.enabled); } }
		public bool IsPlaying(string ime) { return stanja.ContainsKey(ime) && stanja[ime].enabled; }
		public string Trenutna { get { AnimationState s = stanja.Values.FirstOrDefault(x => x.enabled); return s == null ? null : s.name; } }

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

	public struct AnimatorStateInfo
	{
		public float normalizedTime, length;
		public int Ime;
		public bool IsName(string ime) { return Ime == ime.GetHashCode(); }
	}

	public class RuntimeAnimatorController : Object { }

	// keeps the parameters it is given; the host and tests read them
	public class Animator : Behaviour
	{
		public Dictionary<string, object> Parametri = new Dictionary<string, object>();
		public float speed = 1;
		public RuntimeAnimatorController runtimeAnimatorController;
		public string Stanje = "";
		public bool applyRootMotion;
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
		public void SetBool(int k, bool v) { Postavi(Ime(k), v); }
		public void SetInteger(int k, int v) { Postavi(Ime(k), v); }
		public void SetFloat(int k, float v) { Postavi(Ime(k), v); }
		public void SetTrigger(int k) { Postavi(Ime(k), "trigger"); }
		public bool GetBool(int k) { return GetBool(Ime(k)); }
		public int GetInteger(int k) { return GetInteger(Ime(k)); }
		public bool Pusten = true;
		public void StartPlayback() { Pusten = false; }
		public void StopPlayback() { Pusten = true; }
		public void SetBool(string k, bool v) { Postavi(k, v); }
		public void SetInteger(string k, int v) { Postavi(k, v); }
		public void SetFloat(string k, float v) { Postavi(k, v); }
		// the controller's transition, as data: a trigger plays the clip the scene gave an Animation under its name
		public void SetTrigger(string k) { Postavi(k, "trigger"); Animation a = GetComponent<Animation>(); if (a != null && a.GetClip(k) != null) a.Play(k); }
		public void ResetTrigger(string k) { Parametri.Remove(k); }
		public bool GetBool(string k) { object v; return Parametri.TryGetValue(k, out v) && v is bool && (bool)v; }
		public int GetInteger(string k) { object v; return Parametri.TryGetValue(k, out v) && v is int ? (int)v : 0; }
		public float GetFloat(string k) { object v; return Parametri.TryGetValue(k, out v) && v is float ? (float)v : 0; }
		public void Play(string s) { Stanje = s; Motor.Ispisi("animator: " + name + " play " + s); }
		public void Play(string s, int sloj) { Play(s); }
		public void Play(string s, int sloj, float t) { Play(s); }
		public void CrossFade(string s, float t) { Play(s); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int sloj) { return new AnimatorStateInfo { Ime = Stanje.GetHashCode(), length = 1 }; }
	}

	public struct ParticleCollisionEvent
	{
		public Vector3 intersection, normal, velocity;
		public Component colliderComponent;
	}

	public class ParticleSystem : Component
	{
		public bool Igra;
		public float emissionRate = 10, startSize = 1, startSpeed = 1, startLifetime = 1, duration = 1, playbackSpeed = 1, time;
		public Color startColor = Color.white;
		public bool enableEmission = true, loop = true, playOnAwake = true;
		public int maxParticles = 1000;
		public int Emitovano;
		// the objects the particles of this system touch now; the scene or the host fills it (particle collisions)
		public List<GameObject> Dodiruje = new List<GameObject>();
		// the box its particles reach, centred on its object (zero: they touch nothing): see Fizika's particle collisions
		public Vector3 Domet;
		public void Play() { Play(true); }
		public void Play(bool deca) { Igra = true; Motor.Ispisi("particles: " + name + " play"); }
		public void Stop() { Igra = false; }
		public void Stop(bool deca) { Igra = false; }
		public void Pause() { Igra = false; }
		public void Clear() { }
		public void Clear(bool deca) { }
		public void Emit(int n) { Emitovano += n; }
		public void Emit(Vector3 pos, Vector3 brzina, float velicina, float trajanje, Color32 boja) { Emitovano++; }
		public int GetSafeCollisionEventSize() { return 1; }
		public void Simulate(float t) { }
		public bool isPlaying { get { return Igra; } }
		public bool isStopped { get { return !Igra; } }
		public int particleCount { get { return Igra ? maxParticles : 0; } }
		public EmissionModule emission { get { return new EmissionModule { sistem = this }; } }
		public MainModule main { get { return new MainModule { sistem = this }; } }
		public struct EmissionModule
		{
			internal ParticleSystem sistem;
			public bool enabled { get { return sistem.enableEmission; } set { sistem.enableEmission = value; } }
		}
		public struct MainModule
		{
			internal ParticleSystem sistem;
			public Color startColor { get { return sistem.startColor; } set { sistem.startColor = value; } }
		}
		public int GetCollisionEvents(GameObject go, ParticleCollisionEvent[] dogadjaji)
		{
			if (dogadjaji.Length > 0) dogadjaji[0] = new ParticleCollisionEvent { intersection = go.transform.position, colliderComponent = go.GetComponent<Collider>() };
			return Math.Min(1, dogadjaji.Length);
		}
		public static int GetCollisionEvents(ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> l)
		{
			l.Clear(); l.Add(new ParticleCollisionEvent { intersection = go.transform.position, colliderComponent = go.GetComponent<Collider>() });
			return 1;
		}
		public int safeCollisionEventSize { get { return 1; } }
	}
	public class ParticleSystemRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time; }
}
