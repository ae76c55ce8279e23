// Stand-in for the iTween animation asset: MoveTo and ScaleTo move or scale the object linearly to
// the target over "time" (1 s if not given) after "delay", in game time unless "ignoretimescale",
// then call the "oncomplete" method on the object. Keys are read in any case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Hashtable mobjArgs;
    private bool mbScale;
    private Vector3 mvFrom;
    private Vector3 mvTo;
    private float mfElapsed;
    private bool mbRunning;

    public static Hashtable Hash(params object[] _objArgs)
    {
        Hashtable _objHash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < _objArgs.Length; i += 2)
            _objHash[_objArgs[i]] = _objArgs[i + 1];
        return _objHash;
    }

    public static void MoveTo(GameObject _objTarget, Hashtable _objArgs)
    {
        Launch(_objTarget, _objArgs, false);
    }

    public static void ScaleTo(GameObject _objTarget, Hashtable _objArgs)
    {
        Launch(_objTarget, _objArgs, true);
    }

    private static void Launch(GameObject _objTarget, Hashtable _objArgs, bool _bScale)
    {
        iTween _objTween = _objTarget.AddComponent<iTween>();
        _objTween.mobjArgs = _objArgs;
        _objTween.mbScale = _bScale;
    }

    private float Number(string _strKey, float _fDefault)
    {
        return mobjArgs.ContainsKey(_strKey) ? Convert.ToSingle(mobjArgs[_strKey]) : _fDefault;
    }

    private bool IsLocal { get { return mobjArgs.ContainsKey("islocal") && (bool)mobjArgs["islocal"]; } }

    private Vector3 Current
    {
        get { return mbScale ? transform.localScale : (IsLocal ? transform.localPosition : transform.position); }
        set
        {
            if (mbScale)
                transform.localScale = value;
            else if (IsLocal)
                transform.localPosition = value;
            else
                transform.position = value;
        }
    }

    private void Update()
    {
        bool _bUnscaled = mobjArgs.ContainsKey("ignoretimescale") && (bool)mobjArgs["ignoretimescale"];
        mfElapsed += _bUnscaled ? Host.mfFrameTime : Time.deltaTime;
        float _fDelay = Number("delay", 0f);
        if (mfElapsed < _fDelay)
            return;
        if (!mbRunning)
        {
            mbRunning = true;
            mvFrom = Current;
            mvTo = mobjArgs.ContainsKey("position") ? (Vector3)mobjArgs["position"]
                : new Vector3(Number("x", mvFrom.x), Number("y", mvFrom.y), Number("z", mvFrom.z));
        }
        float _fTime = Number("time", 1f);
        float _fDone = _fTime <= 0f ? 1f : Math.Min(1f, (mfElapsed - _fDelay) / _fTime);
        // Every tween here is linear, while iTween's default ease type is easeOutExpo, so movement
        // starts slower and ends faster than in the game.
        Current = Vector3.Lerp(mvFrom, mvTo, _fDone);
        if (_fDone < 1f)
            return;
        Destroy(this);
        if (mobjArgs.ContainsKey("oncomplete"))
            foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>())
                Host.Send(b, (string)mobjArgs["oncomplete"]);
    }

    /// <summary>A tween ends with its object's deactivation.</summary>
    private void OnDisable()
    {
        Destroy(this);
    }
}
