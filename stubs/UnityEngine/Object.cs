// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour: a
// plain engine in which the game's scripts run, with no rendering and no physics. Fields marked
// [NonSerialized] belong to the engine and are not copied by Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool mbDestroyed;
        [NonSerialized] private string mstrName;

        public virtual string name { get { return mstrName; } set { mstrName = value; } }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object _objA, Object _objB)
        {
            bool _bANull = ReferenceEquals(_objA, null) || _objA.mbDestroyed;
            bool _bBNull = ReferenceEquals(_objB, null) || _objB.mbDestroyed;
            if (_bANull || _bBNull)
                return _bANull && _bBNull;
            return ReferenceEquals(_objA, _objB);
        }

        public static bool operator !=(Object _objA, Object _objB) { return !(_objA == _objB); }

        public static implicit operator bool(Object _obj) { return _obj != null; }

        public override bool Equals(object _obj) { return _obj is Object o ? this == o : base.Equals(_obj); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T _objOriginal) where T : Object
        {
            // Given a component, Unity returns the matching component of the clone; here the
            // cloned GameObject itself is cast to T.
            return (T)(Object)Host.Copy(_objOriginal as GameObject ?? ((Component)(Object)_objOriginal).gameObject);
        }

        public static T Instantiate<T>(T _objOriginal, Vector3 _vPosition, Quaternion _qRotation) where T : Object
        {
            bool _bBuilding = Host.mbBuilding;
            Host.mbBuilding = true;
            GameObject _objCopy = (GameObject)(Object)Instantiate(_objOriginal);
            _objCopy.transform.position = _vPosition;
            _objCopy.transform.rotation = _qRotation;
            Host.mbBuilding = _bBuilding;
            if (!_bBuilding)
                Host.Refresh(_objCopy, true);
            return (T)(Object)_objCopy;
        }

        /// <summary>Removes a component at once, sending OnDisable and OnDestroy.</summary>
        public static void Destroy(Object _obj)
        {
            // Destroying a GameObject or a Transform does nothing here, whereas Unity destroys the
            // whole object. Unity also waits until the end of the frame, while here the component
            // goes at once.
            if (_obj is Component c && !(_obj is Transform))
            {
                Host.Kill(c, true);
                c.gameObject.mobjComponents.Remove(c);
            }
        }

        public static void DontDestroyOnLoad(Object _obj)
        {
            (_obj as GameObject ?? ((Component)_obj).gameObject).transform.root.gameObject.mbKeep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.mobjComponents)
                .OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> mobjComponents = new List<Component>();
        [NonSerialized] internal bool mbActiveSelf = true;
        [NonSerialized] internal bool mbKeep;
        [NonSerialized] internal bool mbAsset;
        [NonSerialized] private Transform mobjTransform;

        public string tag = "Untagged";

        public GameObject(string _strName)
        {
            name = _strName;
            mobjTransform = Attach(new Transform());
            Host.Scene.Add(this);
        }

        public Transform transform { get { return mobjTransform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return mbActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return mbActiveSelf && !mbDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool _bValue)
        {
            if (mbActiveSelf == _bValue)
                return;
            mbActiveSelf = _bValue;
            if (!Host.mbBuilding)
                Host.Refresh(this, true);
        }

        internal T Attach<T>(T _objComponent) where T : Component
        {
            _objComponent.mobjGameObject = this;
            mobjComponents.Add(_objComponent);
            return _objComponent;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T _objComponent = Attach(new T());
            if (!Host.mbBuilding)
                Host.Refresh(this, false);
            return _objComponent;
        }

        public Component GetComponent(Type _type) { return mobjComponents.FirstOrDefault(_type.IsInstanceOfType); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponents<T>() { return mobjComponents.OfType<T>().ToArray(); }

        public Component GetComponentInChildren(Type _type)
        {
            return Host.Tree(this).Where(o => o.activeInHierarchy).Select(o => o.GetComponent(_type)).FirstOrDefault(c => c != null);
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public T[] GetComponentsInChildren<T>()
        {
            return Host.Tree(this).Where(o => o == this || o.activeInHierarchy).SelectMany(o => o.mobjComponents).OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found && found != null)
                    return found;
            return default(T);
        }

        public static GameObject FindGameObjectWithTag(string _strTag)
        {
            return FindGameObjectsWithTag(_strTag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string _strTag)
        {
            return Host.Scene.Where(o => o.tag == _strTag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject mobjGameObject;

        public GameObject gameObject { get { return mobjGameObject; } }
        public Transform transform { get { return mobjGameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public Component GetComponent(Type _type) { return gameObject.GetComponent(_type); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponentInChildren(Type _type) { return gameObject.GetComponentInChildren(_type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        private bool mbEnabled = true;

        public bool enabled
        {
            get { return mbEnabled; }
            set
            {
                mbEnabled = value;
                if (gameObject != null && !Host.mbBuilding)
                    Host.Refresh(gameObject, false);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool mbAwoken;
        [NonSerialized] internal bool mbLive;
        [NonSerialized] internal bool mbStarted;

        /// <summary>Calls the method of that name with no parameters after the delay in game time.</summary>
        public void Invoke(string _strMethod, float _fDelay)
        {
            Host.mobjInvokes.Add(new Host.Pending { mobjOwner = this, mstrMethod = _strMethod, mfDue = Time.time + _fDelay });
        }

        /// <summary>Runs the routine up to its first yield now; it resumes after Update.</summary>
        public void StartCoroutine(IEnumerator _objRoutine)
        {
            // Unity's StartCoroutine returns a Coroutine and refuses to start on an inactive
            // GameObject; here nothing is returned and the routine runs whatever the object's
            // state.
            Host.Pending _objPending = new Host.Pending { mobjOwner = this, mobjRoutine = _objRoutine };
            if (Host.Step(_objPending))
                Host.mobjInvokes.Add(_objPending);
        }
    }

    public sealed class WaitForSeconds
    {
        internal float mfSeconds;
        public WaitForSeconds(float _fSeconds) { mfSeconds = _fSeconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here, while Unity adds the required component when this script is
        /// added.
        /// </summary>
        public RequireComponent(Type _type) { }
    }
}
