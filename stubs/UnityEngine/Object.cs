// Stand-in for UnityEngine.Object: names, the destroyed-equals-null rule, Instantiate and Destroy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        internal bool m_Destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value ?? ""; }

        internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }

        public static implicit operator bool(Object o) { return IsAlive(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool aAlive = IsAlive(a), bAlive = IsAlive(b);
            if (!aAlive || !bAlive) return aAlive == bAlive;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// Two destroyed objects that are different references are not Equals here, even though ==
        /// calls them equal. Unity's Equals compares the way its == does, so there they are equal.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && !IsAlive(this)); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original) { return Copier.Instantiate(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Copier.Instantiate(original); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsAlive(obj)) Engine.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsAlive(obj)) Engine.DestroyNow(obj);
        }

        // Live objects of the scene: GameObjects active in the hierarchy, components active and enabled.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (GameObject g in Engine.Objects.ToArray())
            {
                if (g.m_Destroyed || !g.activeInHierarchy) continue;
                if (g is T tg) list.Add(tg);
                foreach (Component c in g.m_Components)
                    if (c is T tc && (!(c is Behaviour b) || b.enabled)) list.Add(tc);
            }
            return list.ToArray();
        }

        // Assets (materials, textures, ...) copy as a plain memberwise clone.
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_Name = m_Name + "(Clone)";
            return copy;
        }
    }
}
