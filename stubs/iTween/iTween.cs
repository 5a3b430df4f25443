// Stand-in for iTween: MoveTo moves an object to "position" over "time" seconds with the
// "easetype", then sends "oncomplete" to "oncompletetarget".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeInBack,
        easeOutBack,
        linear
    }

    private Vector3 from;
    private Vector3 to;
    private float duration;
    private float elapsed;
    private bool isLocal;
    private EaseType ease;
    private string onComplete;
    private GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd trailing argument is dropped silently here, while iTween logs an error and
        // returns null when the count is odd.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween running = target.GetComponent<iTween>();
        if (running != null)
        {
            running.enabled = false;
            Destroy(running);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        // A missing easetype gives linear here, while iTween's default ease is easeOutExpo.
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / duration);
        Vector3 position = from + (to - from) * Ease(t);
        if (isLocal)
        {
            transform.localPosition = position;
        }
        else
        {
            transform.position = position;
        }
        if (t >= 1)
        {
            Destroy(this);
            if (onComplete != null)
            {
                onCompleteTarget.SendMessage(onComplete);
            }
        }
    }

    private float Ease(float t)
    {
        const float s = 1.70158f;
        switch (ease)
        {
            case EaseType.easeInQuad:
                return t * t;
            case EaseType.easeInBack:
                return t * t * ((s + 1) * t - s);
            case EaseType.easeOutBack:
                t -= 1;
                return t * t * ((s + 1) * t + s) + 1;
            default:
                return t;
        }
    }
}
