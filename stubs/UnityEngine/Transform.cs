// Stand-in for the Unity engine's Transform: the object tree with local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform roditelj;
		internal List<Transform> deca = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return roditelj; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool zadrziSvet)
		{
			Vector3 pos = position; Quaternion rot = rotation; Vector3 sk = lossyScale;
			bool bio = gameObject.activeInHierarchy;
			if (roditelj != null) roditelj.deca.Remove(this);
			roditelj = p;
			if (p != null) p.deca.Add(this);
			if (zadrziSvet) { position = pos; rotation = rot; localScale = Vector3.Scale(sk, Inverz(p == null ? Vector3.one : p.lossyScale)); }
			if (bio != gameObject.activeInHierarchy) Motor.PromenaAktivnosti(gameObject, !bio);
		}
		static Vector3 Inverz(Vector3 v) { return new Vector3(v.x == 0 ? 0 : 1 / v.x, v.y == 0 ? 0 : 1 / v.y, v.z == 0 ? 0 : 1 / v.z); }

		public Transform root { get { Transform t = this; while (t.roditelj != null) t = t.roditelj; return t; } }
		public int childCount { get { return deca.Count; } }
		public Transform GetChild(int i) { return deca[i]; }
		public IEnumerator GetEnumerator() { return deca.ToArray().GetEnumerator(); }
		public Transform Find(string ime)
		{
			if (ime.Contains("/"))
			{
				Transform t = this;
				foreach (string d in ime.Split('/')) { if (t == null) return null; t = t.Find(d); }
				return t;
			}
			foreach (Transform t in deca) if (t.name == ime) return t;
			return null;
		}

		public Vector3 position
		{
			get { return roditelj == null ? localPosition : roditelj.TransformPoint(localPosition); }
			set { localPosition = roditelj == null ? value : roditelj.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return roditelj == null ? localRotation : roditelj.rotation * localRotation; }
			set { localRotation = roditelj == null ? value : Quaternion.Inverse(roditelj.rotation) * value; }
		}
		/// <summary>
		/// A per-axis product of the scales up the tree that ignores parent rotation, so a rotated
		/// and scaled parent gives other values than in Unity, where lossyScale accounts for
		/// rotation.
		/// </summary>
		public Vector3 lossyScale { get { return roditelj == null ? localScale : Vector3.Scale(roditelj.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return Vector3.Scale(Inverz(lossyScale), Quaternion.Inverse(rotation) * (p - position)); }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 d, Space s) { position += s == Space.Self ? rotation * d : d; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 e, Space s)
		{
			if (s == Space.Self) localRotation = localRotation * Quaternion.Euler(e);
			else rotation = Quaternion.Euler(e) * rotation;
		}
	}
}
