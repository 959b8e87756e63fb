// Small working replacement of the asset-store package iTween, with only the members that the scripts
// call: RotateTo turns an object to the given angles, RotateFrom from them back to where it stood, over
// "time" seconds; the axes not given stay.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, target.transform.eulerAngles, Angles(target.transform.eulerAngles, args), args);

    public static void RotateFrom(GameObject target, Hashtable args)
    {
        var end = target.transform.eulerAngles;
        target.transform.eulerAngles = Angles(end, args);
        Launch(target, target.transform.eulerAngles, end, args);
    }

    static Vector3 Angles(Vector3 angles, Hashtable args)
    {
        if (args.ContainsKey("x")) angles.x = (float)args["x"];
        if (args.ContainsKey("y")) angles.y = (float)args["y"];
        if (args.ContainsKey("z")) angles.z = (float)args["z"];
        return angles;
    }

    static void Launch(GameObject target, Vector3 from, Vector3 to, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = from;
        tween.to = to;
        tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = elapsed >= time ? 1f : elapsed / time;
        transform.eulerAngles = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
        if (k == 1f) Destroy(this);
    }
}
