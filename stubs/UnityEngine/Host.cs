// Stand-in for Unity's player loop and scene loading. The host program registers a builder for
// each scene in build order; this class builds a scene, sends the scripts' messages by reflection
// (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnDestroy, ...), runs Invoke and
// coroutines, and loads the next scene at the end of the frame in which it was asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Game time of one frame at a time scale of 1.</summary>
        public const float mfFrameTime = 0.02f;

        internal class Pending
        {
            public MonoBehaviour mobjOwner;
            public string mstrMethod;
            public IEnumerator mobjRoutine;
            public float mfDue;
        }

        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<Pending> mobjInvokes = new List<Pending>();
        internal static readonly HashSet<string> mobjKeys = new HashSet<string>();
        internal static bool mbBuilding;
        private static readonly List<KeyValuePair<string, Action>> mobjScenes = new List<KeyValuePair<string, Action>>();
        private static readonly Dictionary<string, MethodInfo> mobjMethods = new Dictionary<string, MethodInfo>();
        private static object mobjLoad;
        private static float mfFixedTime;

        /// <summary>True once Application.Quit has run.</summary>
        public static bool mbQuit;

        /// <summary>The live objects of the loaded scenes, in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return Scene; } }

        public static bool LoadPending { get { return mobjLoad != null; } }

        /// <summary>Registers the builder of the next scene in build order.</summary>
        public static void AddScene(string _strName, Action _actBuild)
        {
            mobjScenes.Add(new KeyValuePair<string, Action>(_strName, _actBuild));
        }

        /// <summary>Takes an object out of the scene, as a prefab that only Instantiate copies.</summary>
        public static GameObject Asset(GameObject _obj)
        {
            foreach (GameObject o in Tree(_obj).ToList())
            {
                o.mbAsset = true;
                Scene.Remove(o);
            }
            return _obj;
        }

        /// <summary>Builds scene 0.</summary>
        public static void Start()
        {
            mobjLoad = 0;
            Load();
        }

        /// <summary>The key is down during the next frame only.</summary>
        public static void PressKey(string _strKey)
        {
            mobjKeys.Add(_strKey);
        }

        /// <summary>Runs frames until no scene load is pending and every live script has started.</summary>
        public static void Settle()
        {
            for (int i = 0; i < 500 && !mbQuit && (LoadPending || Live().Any(b => !b.mbStarted)); i++)
                Frame();
        }

        public static void Frame()
        {
            // The frame length is always 0.02 s times timeScale, whereas Unity measures each
            // frame's real duration.
            Time.deltaTime = mfFrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            // This advances by the fixed frame step, not by the wall clock as in Unity.
            Time.realtimeSinceStartup += mfFrameTime;
            foreach (MonoBehaviour b in Live())
            {
                if (b.mbLive && !b.mbStarted)
                {
                    b.mbStarted = true;
                    Send(b, "Start");
                }
            }
            for (mfFixedTime += Time.deltaTime; mfFixedTime >= mfFrameTime - 0.0001f; mfFixedTime -= mfFrameTime)
                Broadcast("FixedUpdate");
            // No LateUpdate or OnGUI is sent after Update, unlike Unity's loop.
            Broadcast("Update");
            foreach (Pending p in mobjInvokes.ToList())
            {
                if (p.mobjOwner.mbDestroyed || (p.mobjRoutine != null && !p.mobjOwner.gameObject.activeInHierarchy))
                    mobjInvokes.Remove(p);
                else if (Time.time + 0.0001f < p.mfDue)
                    continue;
                else if (p.mobjRoutine != null)
                {
                    if (!Step(p))
                        mobjInvokes.Remove(p);
                }
                else
                {
                    mobjInvokes.Remove(p);
                    Send(p.mobjOwner, p.mstrMethod);
                }
            }
            mobjKeys.Clear();
            if (mobjLoad != null)
                Load();
        }

        internal static void LoadLevel(object _objScene)
        {
            mobjLoad = _objScene;
        }

        private static void Load()
        {
            int _iIndex = mobjLoad is int i ? i : mobjScenes.FindIndex(s => s.Key == (string)mobjLoad);
            if (_iIndex < 0 || _iIndex >= mobjScenes.Count)
            {
                Debug.Log("Scene '" + mobjLoad + "' couldn't be loaded because it is not in the build settings");
                mobjLoad = null;
                return;
            }
            mobjLoad = null;
            List<GameObject> _objGone = Scene.Where(o => !o.transform.root.gameObject.mbKeep).ToList();
            foreach (MonoBehaviour b in _objGone.SelectMany(o => o.mobjComponents).OfType<MonoBehaviour>().ToList())
                Kill(b, false);
            foreach (GameObject o in _objGone)
            {
                foreach (Component c in o.mobjComponents)
                    Kill(c, true);
                o.mbDestroyed = true;
                Scene.Remove(o);
            }
            mobjInvokes.RemoveAll(p => p.mobjOwner.mbDestroyed);
            Application.loadedLevel = _iIndex;
            Application.loadedLevelName = mobjScenes[_iIndex].Key;
            Time.mfLevelLoadTime = Time.time;
            int _iFirst = Scene.Count;
            mbBuilding = true;
            mobjScenes[_iIndex].Value();
            mbBuilding = false;
            foreach (GameObject o in Scene.Skip(_iFirst).ToList())
                Refresh(o, false);
        }

        /// <summary>Sends Awake, OnEnable and OnDisable as the object's active state now asks.</summary>
        internal static void Refresh(GameObject _obj, bool _bTree)
        {
            foreach (GameObject o in _bTree ? Tree(_obj).ToList() : new List<GameObject> { _obj })
            {
                foreach (MonoBehaviour b in o.mobjComponents.OfType<MonoBehaviour>().ToList())
                {
                    if (o.mbAsset || b.mbDestroyed)
                        continue;
                    if (!b.mbAwoken && o.activeInHierarchy)
                    {
                        b.mbAwoken = true;
                        Send(b, "Awake");
                    }
                    bool _bLive = b.mbAwoken && o.activeInHierarchy && b.enabled && !b.mbDestroyed;
                    if (_bLive != b.mbLive)
                    {
                        b.mbLive = _bLive;
                        Send(b, _bLive ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        /// <summary>First call: OnDisable. With _bDestroy: OnDestroy, and the component is gone.</summary>
        internal static void Kill(Component _objComponent, bool _bDestroy)
        {
            MonoBehaviour b = _objComponent as MonoBehaviour;
            if (b != null && b.mbLive)
            {
                b.mbLive = false;
                Send(b, "OnDisable");
            }
            if (!_bDestroy)
                return;
            if (b != null && b.mbAwoken && !b.mbDestroyed)
                Send(b, "OnDestroy");
            _objComponent.mbDestroyed = true;
        }

        /// <summary>Moves a coroutine on to its next yield; false once it has ended.</summary>
        internal static bool Step(Pending _objPending)
        {
            try
            {
                if (!_objPending.mobjRoutine.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            WaitForSeconds w = _objPending.mobjRoutine.Current as WaitForSeconds;
            // Any yield other than WaitForSeconds, such as null, resumes on the next frame, as
            // yield return null does in Unity.
            _objPending.mfDue = Time.time + (w != null ? w.mfSeconds : 0.0001f);
            return true;
        }

        internal static IEnumerable<GameObject> Tree(GameObject _obj)
        {
            yield return _obj;
            foreach (Transform c in _obj.transform.mobjChildren.ToList())
                foreach (GameObject o in Tree(c.gameObject))
                    yield return o;
        }

        internal static List<MonoBehaviour> Live()
        {
            return Scene.SelectMany(o => o.mobjComponents).OfType<MonoBehaviour>().Where(b => b.mbLive).ToList();
        }

        internal static void Broadcast(string _strMessage)
        {
            foreach (MonoBehaviour b in Live())
                if (b.mbLive && b.mbStarted)
                    Send(b, _strMessage);
        }

        /// <summary>Calls the script's method of that name and parameter count, whatever its access.</summary>
        public static void Send(Component _objTarget, string _strMessage, params object[] _objArgs)
        {
            Type t = _objTarget.GetType();
            string _strKey = t.FullName + "." + _strMessage + "/" + _objArgs.Length;
            if (!mobjMethods.TryGetValue(_strKey, out MethodInfo m))
            {
                for (Type x = t; m == null && x != null && x != typeof(MonoBehaviour); x = x.BaseType)
                    m = x.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(mi => mi.Name == _strMessage && mi.GetParameters().Length == _objArgs.Length);
                mobjMethods[_strKey] = m;
            }
            if (m == null)
                return;
            try
            {
                m.Invoke(_objTarget, _objArgs);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        /// <summary>Prints an exception as Unity's console does, and goes on.</summary>
        public static void Report(Exception _objException)
        {
            string _strWhere = (_objException.StackTrace ?? string.Empty).Split('\n')[0].Trim();
            Console.WriteLine("Exception: " + _objException.GetType().Name + ": " + _objException.Message + " " + _strWhere);
        }

        internal static GameObject Copy(GameObject _objOriginal)
        {
            Dictionary<Object, Object> _objMap = new Dictionary<Object, Object>();
            GameObject _objCopy = CopyTree(_objOriginal, null, _objMap);
            // This copies every field not marked [NonSerialized], including private and
            // non-serializable ones, whereas Unity's Instantiate copies only serialized fields
            // (public or [SerializeField]). As in Unity, references into the cloned tree are
            // redirected to their copies.
            foreach (KeyValuePair<Object, Object> pair in _objMap)
                if (pair.Key is Component && !(pair.Key is Transform))
                    for (Type t = pair.Key.GetType(); t != typeof(object); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                            if (!f.IsDefined(typeof(NonSerializedAttribute)))
                                f.SetValue(pair.Value, Map(f.GetValue(pair.Key), _objMap));
            _objCopy.name = _objOriginal.name + "(Clone)";
            if (!mbBuilding)
                Refresh(_objCopy, true);
            return _objCopy;
        }

        private static GameObject CopyTree(GameObject _obj, Transform _objParent, Dictionary<Object, Object> _objMap)
        {
            GameObject _objCopy = new GameObject(_obj.name) { tag = _obj.tag, mbActiveSelf = _obj.mbActiveSelf };
            _objCopy.transform.SetParent(_objParent, false);
            _objCopy.transform.localPosition = _obj.transform.localPosition;
            _objCopy.transform.localRotation = _obj.transform.localRotation;
            _objCopy.transform.localScale = _obj.transform.localScale;
            _objMap[_obj] = _objCopy;
            _objMap[_obj.transform] = _objCopy.transform;
            foreach (Component c in _obj.mobjComponents.Where(c => !(c is Transform)))
                _objMap[c] = _objCopy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform c in _obj.transform.mobjChildren)
                CopyTree(c.gameObject, _objCopy.transform, _objMap);
            return _objCopy;
        }

        private static object Map(object _objValue, Dictionary<Object, Object> _objMap)
        {
            if (_objValue is Object o)
                return _objMap.TryGetValue(o, out Object m) ? m : o;
            Array a = _objValue as Array;
            if (a == null || !typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                return _objValue;
            Array _objCopy = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++)
                _objCopy.SetValue(Map(a.GetValue(i), _objMap), i);
            return _objCopy;
        }
    }
}
